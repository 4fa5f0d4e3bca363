/*
 * Value wrapper around a single int property user_id; its default is 0.
 */
namespace ZALRIREN.Framework.Models.CommonModel
{
    public struct User_Id
    {
        public int user_id { get; set; }
    }
}
