namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// settle_date is an eight-digit integer, e.g. 20240131 for 31 Jan 2024.
    /// </summary>
    public class BondAccruedInterestQuery
    {
        /// <summary>
        /// 证券唯一键
        /// </summary>
        /// <value>The security key.</value>
        public SecurityKey securityKey { get; set; }
        /// <summary>
        /// 清算日期(8位整数)	
        /// </summary>
        /// <value>The settle date.</value>
        public int settle_date { get; set; }
       
    }
    
}
