namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 付息频率
    /// </summary>
    public struct PaymentFrequency
    {
        /// <summary>
        /// The value is the number of payments per year (PerQuarter is 4). AtMaturity is 0, so it
        /// must not be used as a divisor.
        /// </summary>
        public const int AtMaturity = 0; //到期一次
        public const int PerYear = 1; //每年付息
        public const int PerHalfYear = 2; //每半年付息
        public const int PerQuarter = 4; //每季付息
        public const int PerMonth = 12; //每月付息
    }
}
