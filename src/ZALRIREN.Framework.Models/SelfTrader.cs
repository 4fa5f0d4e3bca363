/*
 * Holds a trader's nullable user id and user name.
 */
namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 本方交易员
    /// </summary>
    public class SelfTrader
    {
        public int? user_id { get; set; }

        public string user_name { get; set; }
    }
}
