/*
 * Value wrapper around a single int property entrust_direction; its default is 0.
 */
namespace ZALRIREN.Framework.Models.CommonModel
{
    public struct Entrust_Direction
    {
        public int entrust_direction { get; set; }
    }
}
