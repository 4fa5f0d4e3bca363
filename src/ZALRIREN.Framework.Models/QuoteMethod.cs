/*
 * Int quote method codes 1 to 4. Their Description labels can only be read through field
 * reflection. Click and UnDiffer also carry Browsable(false) for code that filters on it.
 */
using System.ComponentModel;

namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 报价方式
    /// </summary>
    public struct QuoteMethod
    {
        [Description("对话报价")]
        public const int Negotiation = 1;
        [Description("请求报价")]
        public const int Request = 2;
        [Description("匿名点击")]
        [System.ComponentModel.Browsable(false)]
        public const int Click = 3;
        [Description("不限")]
        [System.ComponentModel.Browsable(false)]
        public const int UnDiffer = 4;
    }
}
