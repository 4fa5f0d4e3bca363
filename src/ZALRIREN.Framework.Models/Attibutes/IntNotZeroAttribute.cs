/*
 * Validation attribute that accepts a value only when its ToString text parses as a whole number
 * other than zero. The error text is built from the display name and input kind given to the
 * constructor, and the name argument is ignored.
 */
using System.ComponentModel.DataAnnotations;

namespace ZALRIREN.Framework.Models.Attibutes
{
    /// <summary>
    /// 验证整型不为0
    /// </summary>
    public class IntNotZeroAttribute : ValidationAttribute
    { 
        private InpuType _inputType;
        public string DescriptName { get; set; }
        private bool _isNull;
        private FormatErrorMessageType _formatErrorMessageType;

        /// <summary>
        /// 验证整型不为0
        /// </summary>
        /// <param name="name"></param>
        /// <param name="inputType"></param>
        /// <param name="formatErrorMessageType">错误信息模式</param>
        public IntNotZeroAttribute(string name, InpuType inputType,
            FormatErrorMessageType formatErrorMessageType = FormatErrorMessageType.Edit)
        {
            this.DescriptName = name;
            this._inputType = inputType;
            this._formatErrorMessageType = formatErrorMessageType;
        }
         

        /// <summary>
        /// 判断是否验证通过，或者为空
        /// </summary>
        /// <param name="value">需验证的值</param>
        /// <returns>是否验证通过</returns>
        public override bool IsValid(object value)
        {
            _isNull = false;
            long valLongOrInt;
            // Parsing as long covers both int and long inputs. A fractional value such as 1.5,
            // text beyond the long range, and null all fail to parse and are rejected.
            if (value == null || !long.TryParse(value.ToString(), out valLongOrInt))
            {
                _isNull = true;
            }
            else if (valLongOrInt != 0)
            {
                return true;
            }
            return false;
        }

        public override string FormatErrorMessage(string name)
        { 
            if (_formatErrorMessageType == FormatErrorMessageType.Edit)
            {
                // With input kind 填写 and name 数量 this yields 请填写数量.
                return string.Format(@"请{0}{1}", _inputType, DescriptName);
            }
            else
            {
                // The non-edit wording gives 数量必填 for 填写 and 数量必选 for any other kind.
                string inputName = _inputType == InpuType.填写 ? "必填" : "必选";
                return DescriptName + inputName;
            }
        }

    }
}
