/*
 * Value wrapper around a single string property ctpy_no; its default is null.
 */
namespace ZALRIREN.Framework.Models.CommonModel
{
    public struct Ctpy_No
    {
        public string ctpy_no { get; set; }
    }
}
