/*
 * Two int codes: SingleSecurity is 0 and MultiSecurity is 1.
 */
namespace ZALRIREN.Framework.Models
{
    public struct BuyoutType
    {
        public const int SingleSecurity = 0; //单一券回购
        public const int MultiSecurity = 1; //多券回购
    }
}
