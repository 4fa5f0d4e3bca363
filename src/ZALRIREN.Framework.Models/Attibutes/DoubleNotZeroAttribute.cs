/*
 * Validation attribute that accepts a value only when its ToString text parses as a double whose
 * magnitude is above a small tolerance. Its error text comes from the display name and input kind
 * set in the constructor, in one of two wordings.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace ZALRIREN.Framework.Models.Attibutes
{
    /// <summary>
    /// 验证double不为0
    /// </summary>
    public class DoubleNotZeroAttribute : ValidationAttribute
    { 
        private InpuType _inputType;
        public string DescriptName { get; set; }
        private bool _isNull;
        private FormatErrorMessageType _formatErrorMessageType;

        /// <summary>
        /// 
        /// </summary>
        /// <param name="name"></param>
        /// <param name="inputType"></param>
        /// <param name="formatErrorMessageType">错误信息模式</param>
        public DoubleNotZeroAttribute(string name, InpuType inputType,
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
            double valDouble;
            // Null or unparsable text fails. Below, any magnitude up to 1e-7 counts as zero, so
            // 0.00000005 fails and 0.001 passes. NaN also fails because its comparison is false.
            if (value == null || !double.TryParse(value.ToString(), out valDouble))
            {
                _isNull = true;
            }
            else if (Math.Abs(valDouble-0)>0.0000001)
            {
                return true;
            } 
            return false;
           
        }

        public override string FormatErrorMessage(string name)
        { 
            if (_formatErrorMessageType == FormatErrorMessageType.Edit)
            {
                // With input kind 填写 and name 价格 this yields 请填写价格.
                return string.Format(@"请{0}{1}", _inputType, DescriptName);
            }
            else
            {
                // The non-edit wording gives 价格必填 for 填写 and 价格必选 for any other kind.
                string inputName = _inputType == InpuType.填写 ? "必填" : "必选";
                return DescriptName + inputName;
            }
        }

    }
}
