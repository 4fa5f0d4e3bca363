namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 账户分类,用于记录财务数据
    /// </summary>
    public struct AccountClass
    {
        /// <summary>
        /// 公允价值计量且其变动计入当期损益的金融资产
        /// </summary>
        public const int FVPL = 1;

        /// <summary>
        /// 摊余成本
        /// </summary>
        public const int AMC = 2;

        /// <summary>
        /// 公允价值计量且其变动计入其他综合收益的金融资产
        /// </summary>
        public const int FVOCI = 3;
    }
}
