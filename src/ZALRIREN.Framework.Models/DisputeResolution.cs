namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 纠纷解决方式
    /// </summary>
    public struct DisputeResolution
    {
        /// <summary>
        /// 仲裁
        /// </summary>
        public const int Arbitration = 0;
        /// <summary>
        /// 诉讼
        /// </summary>
        public const int Litigation = 1;
    }
}
