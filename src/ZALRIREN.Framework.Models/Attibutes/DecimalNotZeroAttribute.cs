/*
 * Validation attribute that accepts a value only when its ToString text parses as a decimal other
 * than zero. It builds its error text from the display name and input kind given to the
 * constructor, not from the property name the framework passes in.
 */
using System.ComponentModel.DataAnnotations;

namespace ZALRIREN.Framework.Models.Attibutes
{
    /// <summary>
    /// 验证decimal不为0
    /// </summary>
    public class DecimalNotZeroAttribute : ValidationAttribute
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
        public DecimalNotZeroAttribute(string name, InpuType inputType,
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
            decimal valDecimal;
            // Because the value is parsed from its ToString text, null, text such as "abc" and
            // "0.00" all end in false, while 5 or "-1.2" pass.
            if (value == null || !decimal.TryParse(value.ToString(), out valDecimal))
            {
                _isNull = true;
            }
            else if (valDecimal != 0)
            {
                return true;
            } 
            return false;
           
        }

        public override string FormatErrorMessage(string name)
        { 
            if (_formatErrorMessageType == FormatErrorMessageType.Edit)
            {
                // An enum formats as its member name, so input kind 填写 with name 金额 gives 请填写金额.
                return string.Format(@"请{0}{1}", _inputType, DescriptName);
            }
            else
            {
                // In the other mode the same inputs give 金额必填, and any input kind other than 填写
                // gives 必选 instead.
                string inputName = _inputType == InpuType.填写 ? "必填" : "必选";
                return DescriptName + inputName;
            }
        }

    }
}
