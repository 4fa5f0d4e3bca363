/*
 * Value wrapper around a single int property portfolio_id; its default is 0.
 */
namespace ZALRIREN.Framework.Models.CommonModel
{
    public struct Portfolio_Id
    {
        public int portfolio_id { get; set; }
    }
}
