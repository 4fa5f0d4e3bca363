using System;

namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 订单字段的显示名：修改订单时比较、列出改动的交易要素
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class FieldDisplayAttribute : Attribute
    {
        /// <summary>
        /// FieldDisplay is fixed here. ConvertDictName and NumberConvertMethod are optional named
        /// arguments and stay null when omitted.
        /// </summary>
        public FieldDisplayAttribute(string fieldDisplay)
        {
            FieldDisplay = fieldDisplay;
        }

        /// <summary>
        /// 交易要素名称
        /// </summary>
        public string FieldDisplay { get; private set; }

        /// <summary>
        /// 显示值所取的 BizDict 字典属性名
        /// </summary>
        public string ConvertDictName { get; set; }

        /// <summary>
        /// 显示值所用的 ObjectExtensions 格式化方法名
        /// </summary>
        public string NumberConvertMethod { get; set; }
    }
}
