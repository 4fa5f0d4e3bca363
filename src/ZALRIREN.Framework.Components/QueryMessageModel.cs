/*
 * Carrier types for query results and for a set of on/off flags. The two message classes only wrap
 * lists of CacheItem entries that hold QueryQuote or QueryOrder values, with no logic of their
 * own. QuoteSendViewControlEnable keeps five booleans. Each raises OnPropertyChanged with its own
 * name only when its value actually changes, so bound views refresh on real toggles.
 */
using System.Collections.Generic;
using ZALRIREN.Framework.Core.Cache;
using ZALRIREN.Framework.Models;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 查询报价消息Model
    /// </summary>
    public class QueryQuoteInfoMessage
    {
        /// <summary>
        /// Never initialized here, so the list is null until a sender assigns one, and readers
        /// should check before iterating.
        /// </summary>
        public List<CacheItem<QueryQuote>> QueryQuoteInfoList { get; set; }
    }
    /// <summary>
    /// 查询订单消息Model
    /// </summary>
    public class QueryOrderMessage
    {
        /// <summary>
        /// Like the quote list, this stays null until it is set.
        /// </summary>
        public List<CacheItem<QueryOrder>> QueryOrderInfoList { get; set; }
    }

    public class QuoteSendViewControlEnable:ModelBase
    {
        private bool _ownerTrader;

        public bool OwnerTrader
        {
            get { return _ownerTrader; }
            set {
                // All five flags start false, so setting false on a new instance raises no
                // notification.
                if (_ownerTrader != value)
                {
                    _ownerTrader = value;
                    OnPropertyChanged("OwnerTrader");
                }
            }
        }

        private bool _tradeAccount;

        public bool TradeAccount
        {
            get { return _tradeAccount; }
            set {
                if (_tradeAccount != value)
                {
                    _tradeAccount = value;
                    OnPropertyChanged("TradeAccount");
                }
            }
        }
        private bool _tradeRival;

        public bool TradeRival
        {
            get { return _tradeRival; }
            set
            {
                if (_tradeRival != value)
                {
                    _tradeRival = value;
                    OnPropertyChanged("TradeRival");
                }
            }
        }
        private bool _rivalTrader;

        public bool RivalTrader
        {
            get { return _rivalTrader; }
            set
            {
                if (_rivalTrader != value)
                {
                    _rivalTrader = value;
                    OnPropertyChanged("RivalTrader");
                }
            }
        }
        private bool _parvalueTotal;

        public bool ParvalueTotal
        {
            get { return _parvalueTotal; }
            set {
                if (_parvalueTotal != value)
                {
                    _parvalueTotal = value;
                    OnPropertyChanged("ParvalueTotal");
                }
            }
        }

    }
}
