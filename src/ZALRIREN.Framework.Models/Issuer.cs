/*
 * Holds one institution name in a plain record without notification.
 */
namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 发行人
    /// </summary>
    public class Issuer
    {
        public string InstName { get; set; }
    }
}
