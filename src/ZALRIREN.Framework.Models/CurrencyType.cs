namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// Each value is the same text as its constant name. A match with == is ordinal and
    /// case-sensitive, so "usd" does not equal USD. Const values are compiled into every caller, so
    /// changing one means rebuilding the callers.
    /// </summary>
    public struct CurrencyType
    {
        /// <summary>
        /// 澳元
        /// </summary>
        public const string AUD = "AUD";

        /// <summary>
        /// 白俄罗斯卢布
        /// </summary>
        public const string BTL = "BTL";

        /// <summary>
        /// 加拿大元
        /// </summary>
        public const string CAD = "CAD";

        /// <summary>
        /// 人民币
        /// </summary>
        public const string CNY = "CNY";

        /// <summary>
        /// EUR元
        /// </summary>
        public const string EUR = "EUR";

        /// <summary>
        /// GBP元
        /// </summary>
        public const string GBP = "GBP";

        /// <summary>
        /// 港币
        /// </summary>
        public const string HKD = "HKD";

        /// <summary>
        /// 印度卢比
        /// </summary>
        public const string INR = "INR";

        /// <summary>
        /// 日元
        /// </summary>
        public const string JPY = "JPY";

        /// <summary>
        /// 韩元
        /// </summary>
        public const string KRW = "KRW";

        /// <summary>
        /// 俄罗斯卢布
        /// </summary>
        public const string RUB = "RUB";

        /// <summary>
        /// 新加坡元
        /// </summary>
        public const string SGD = "SGD";

        /// <summary>
        /// 美元
        /// </summary>
        public const string USD = "USD";

        /// <summary>
        /// 越南盾
        /// </summary>
        public const string VND = "VND";
    }
}
