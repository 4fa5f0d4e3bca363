namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 回购方式
    /// </summary>
    public struct RepoMethod
    {
        /// <summary>
        /// 双边回购
        /// </summary>
        public const int BilateralRepo = 0;
    }
}
