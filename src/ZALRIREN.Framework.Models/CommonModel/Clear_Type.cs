/*
 * Value wrapper around a single int property clear_type; its default is 0.
 */
namespace ZALRIREN.Framework.Models.CommonModel
{
    public struct Clear_Type
    {
        public int clear_type { get; set; }
    }
}
