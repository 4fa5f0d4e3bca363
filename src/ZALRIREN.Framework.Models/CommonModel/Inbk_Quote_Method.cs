/*
 * Value wrapper around a single int property inbk_quote_method; its default is 0.
 */
namespace ZALRIREN.Framework.Models.CommonModel
{
    public struct Inbk_Quote_Method
    {
        public int inbk_quote_method { get; set; }
    } 
}
