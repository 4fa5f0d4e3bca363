/*
 * Value wrapper around a single int property order_status; its default is 0.
 */
namespace ZALRIREN.Framework.Models.CommonModel
{
    public struct Order_Status
    {
        public int order_status { get; set; }
    }
}
