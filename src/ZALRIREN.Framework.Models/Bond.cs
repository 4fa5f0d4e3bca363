namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 债券基础要素（QueryBondBaseFtorInfo 的应答）
    /// </summary>
    public class Bond
    {
        /// <summary>
        /// 行权类型，多个以逗号分隔
        /// </summary>
        public string exerciseTypeList { get; set; }
    }
}
