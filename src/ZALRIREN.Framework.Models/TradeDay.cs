using System;

namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 交易日历中的一天（QueryTradeDaysReq 的应答）
    /// </summary>
    public class TradeDay
    {
        /// <summary>
        /// Date and CalendarDate are set independently; nothing here keeps them in step.
        /// </summary>
        public DateTime Date { get; set; }

        /// <summary>
        /// 日历日期
        /// </summary>
        public string CalendarDate { get; set; }

        /// <summary>
        /// 是否为交易日
        /// </summary>
        public bool IsTradeDay { get; set; }
    }
}
