/*
 * Value wrapper around a single int property settle_date_rule; its default is 0.
 */
namespace ZALRIREN.Framework.Models.CommonModel
{
    public struct Settle_Date_Rule
    {
        public int settle_date_rule { get; set; }
    }
}
