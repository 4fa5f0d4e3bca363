using System.Collections.Generic;
using System.Xml.Serialization;

namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 启动时使用的内存表实体类
    /// </summary>
    [XmlRoot("CacheTables")]
    public class CacheTables
    {
        /// <summary>
        /// 内存表实体
        /// </summary>
        [XmlElement(ElementName = "Table")]
        public List<TableModel> Tables { get; set; }
    }

    /// <summary>
    /// 启动时使用的内存表实体类
    /// </summary>
    public class TableModel
    {
        /// <summary>
        /// 缓存字段中文名称
        /// </summary>
        [XmlAttribute(AttributeName = "Name")]
        public string ChineseName { get; set; }

        /// <summary>
        /// 缓存字段表名称
        /// </summary>
        [XmlElement(ElementName = "TableName")]
        public string TableName { get; set; }

        /// <summary>
        /// 缓存字段类名称
        /// </summary>
        [XmlElement(ElementName = "Class")]
        public string Class { get; set; }

        /// <summary>
        /// 缓存字段表程序集名称
        /// </summary>
        [XmlElement(ElementName = "Assembly")]
        public string Assembly { get; set; }

        /// <summary>
        /// 内存表的生成方式，1初始化后即生成，2按需加载那么只生成DataSet中的数据
        /// </summary>
        [XmlElement(ElementName = "ExpirationMode")]
        public int ExpirationMode { get; set; }

        /// <summary>
        /// 内存表的超时自动刷新机能，默认为0，即如果是按需生成的内存表数据默认不刷新
        /// </summary>
        [XmlElement(ElementName = "ExpirationTimeout")]
        public int ExpirationTimeout { get; set; }

        /// <summary>
        /// 预加载转数据库方式启动的阈值，阈值超过这个值时使用预加载，小于这个值时使用数据库方式以增加系统占用内存效率
        /// </summary>
        [XmlElement(ElementName = "ThresholdValue")]
        public int ThresholdValue { get; set; }

        /// <summary>
        /// 配置哈希表的键不区分大小写，0是区分大小写，1是不区分
        /// </summary>
        [XmlElement(ElementName = "IgnoreCase")]
        public int IgnoreCase { get; set; }

        /// <summary>
        /// 实体类所在层
        /// </summary>
        public string HostAssembly { get; set; }
    }
}
