/*
 * Extends the built-in required rule without overriding its check, so the base RequiredAttribute
 * still decides what counts as missing. Only the error wording is replaced, built from a display
 * name and an input kind that defaults to 填写.
 */
using System.ComponentModel.DataAnnotations;

namespace ZALRIREN.Framework.Models.Attibutes
{
    public class FCRequiredAttribute : RequiredAttribute
    {
        private InpuType _inputType;
        private FormatErrorMessageType _formatErrorMessageType;

        public string DescriptName { get; set; }

        /// <summary>
        /// 验证不为空
        /// </summary> 
        /// <param name="name"></param>
        public FCRequiredAttribute(string name, InpuType inputType = InpuType.填写,
            FormatErrorMessageType formatErrorMessageType = FormatErrorMessageType.Edit)
        {
            this.DescriptName = name;
            this._inputType = inputType;
            this._formatErrorMessageType = formatErrorMessageType;
        }

        public override string FormatErrorMessage(string name)
        {
            // With the defaults and name 名称 this gives 请填写名称, and the non-edit mode gives 名称必填.
            if (_formatErrorMessageType == FormatErrorMessageType.Edit)
            {
                return string.Format(@"请{0}{1}",
                    _inputType, DescriptName);
            }
            else
            {
                string inputName = _inputType == InpuType.填写 ? "必填" : "必选";
                return DescriptName + inputName;
            }
        }
    }
}
