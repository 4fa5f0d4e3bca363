/*
 * Validation attribute whose only test is that the value is not null, so empty strings and zero
 * pass. Its message is built from a display name and input kind in the same two wordings as the
 * other rules here.
 */
using System.ComponentModel.DataAnnotations;

namespace ZALRIREN.Framework.Models.Attibutes
{
    /// <summary>
    /// 验证中文名称不为空
    /// </summary>
    public class NotNullAttribute : ValidationAttribute
    { 
        private InpuType _inputType;

        public string DescriptName { get; set; }

        private FormatErrorMessageType _formatErrorMessageType;
        /// <summary>
        /// 验证不为空
        /// </summary>
        /// <param name="name"></param> 
        public NotNullAttribute(string name, InpuType inputType = InpuType.填写, FormatErrorMessageType formatErrorMessageType = FormatErrorMessageType.Edit)
        {
            this.DescriptName = name;
            this._inputType = inputType;
            this._formatErrorMessageType = formatErrorMessageType;
        }

        /// <summary>
        /// 判断是否验证通过
        /// </summary>
        /// <param name="value">需验证的值</param>
        /// <returns>是否验证通过</returns>
        public override bool IsValid(object value)
        {
            // Unlike the built-in required rule, an empty or whitespace-only string counts as
            // present here.
            return (value != null);
        }

        public override string FormatErrorMessage(string name)
        {
            if (_formatErrorMessageType == FormatErrorMessageType.Edit)
            {
                // With the defaults and name 名称 this yields 请填写名称, and the other mode yields 名称必填.
                return string.Format(@"请{0}{1}", _inputType, DescriptName);
            }
            else
            {
                string inputName = _inputType == InpuType.填写 ? "必填" : "必选";
                return DescriptName + inputName;
            }
        }
    }
}
