/*
 * Holds a security code and a nullable market number together.
 */
namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 证券键：代码加市场
    /// </summary>
    public class SecurityKey
    {
        public string security_code { get; set; }

        public int? market_no { get; set; }
    }
}
