namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 字典明细信息模型
    /// </summary>
    public class DicItem
    {
        /// <summary>
        /// 字典明细业务键
        /// </summary>
        public string dic_item { get; set; }
	
        /// <summary>
        /// 字典标识
        /// </summary>
        public string dic_type { get; set; }
	
        /// <summary>
        /// 字典明细英文名称
        /// </summary>
        public string dic_itemename { get; set; }
	
        /// <summary>
        /// 字典明细名称
        /// </summary>
        public string dic_itemname { get; set; }
	
        /// <summary>
        /// 字典类型英文名称
        /// </summary>
        public string dic_typeename { get; set; }
	
        /// <summary>
        /// 字典类型名称
        /// </summary>
        public string dic_typename { get; set; }
	
        /// <summary>
        /// 可视标志
        /// </summary>
        public string visible_flag { get; set; }
	
        /// <summary>
        /// 记录版本号
        /// </summary>
        public int record_version { get; set; }
	
}
}
