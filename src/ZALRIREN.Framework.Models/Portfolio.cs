/*
 * Plain portfolio record with a nullable id, a code and a display name, and no notification.
 */
namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 投资组合
    /// </summary>
    public class Portfolio
    {
        public int? portfolio_id { get; set; }

        public string portfolio_code { get; set; }

        public string portfolio_name { get; set; }
    }
}
