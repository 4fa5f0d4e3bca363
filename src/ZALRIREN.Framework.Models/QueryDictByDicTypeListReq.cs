namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 根据字典类型查询请求类
    /// </summary>
    public  class QueryDictByDicTypeListReq
    {
        /// <summary>
        /// 字典标识
        /// </summary>
        public string dic_type_list { get; set; }
        
    }
}
