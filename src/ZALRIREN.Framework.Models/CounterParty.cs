/*
 * Plain counterparty record with a number and a name, and no notification.
 */
namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 交易对手（外部机构）
    /// </summary>
    public class CounterParty
    {
        public string ctpy_no { get; set; }

        public string ctpy_name { get; set; }
    }
}
