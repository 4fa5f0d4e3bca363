/*
 * A value type wrapping one int market number, copied on every assignment.
 */
namespace ZALRIREN.Framework.Models
{
    public struct Market_No
    {
        public int market_no { get; set; }
    }
}
