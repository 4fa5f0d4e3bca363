/*
 * Collects the filters and paging of a quote query as an IPageable request, plus small wrapper
 * types for its list filters. Every setter compares before assigning, but only CtpyNoDTO, on
 * FCModelBase, calls OnPropertyChanged; the others just store. Scalar filters are nullable, so an
 * unset one stays null. Each list filter holds wrapper objects with one value each rather than
 * bare values.
 */
namespace ZALRIREN.Framework.Models
{
    public class QueryQuoteReq: IPageable
    {
        #region ----变量属性----

        /// <summary>
        /// PageNo and PageSize are nullable ints; nothing here sets defaults or limits, so an unset
        /// page stays null.
        /// </summary>
        private int? _pageNo;
        public int? PageNo
        {
            get
            {
                return _pageNo;
            }
            set
            {
                // Since nothing is notified, the equality check here only skips a redundant store.
                if (_pageNo != value)
                {
                    _pageNo = value;
                }
            }
        }

        private int? _pageSize;
        public int? PageSize
        {
            get
            {
                return _pageSize;
            }
            set
            {
                if (_pageSize != value)
                {
                    _pageSize = value;
                }
            }
        }

        private long? _userId;
        public long? UserId
        {
            get
            {
                return _userId;
            }
            set
            {
                if (_userId != value)
                {
                    _userId = value;
                }
            }
        }

        /// <summary>
        /// OrderExecuteNo, QuoteConfirmNo, DealNo, OrderNo and SecurityCode are free-text filters
        /// with no trimming or format check in these setters.
        /// </summary>
        private string _orderExecuteNo;
        public string OrderExecuteNo
        {
            get
            {
                return _orderExecuteNo;
            }
            set
            {
                if (_orderExecuteNo != value)
                {
                    _orderExecuteNo = value;
                }
            }
        }

        /// <summary>
        /// _quoteId is a private auto-property, unlike the plain fields around it; the public
        /// QuoteId wrapper treats both kinds the same.
        /// </summary>
        private long? _quoteId
        {
            get;
            set;
        }
        public long? QuoteId
        {
            get
            {
                return _quoteId;
            }
            set
            {
                if (_quoteId != value)
                {
                    _quoteId = value;
                }
            }
        }

        private string _quoteConfirmNo;
        public string QuoteConfirmNo
        {
            get
            {
                return _quoteConfirmNo;
            }
            set
            {
                if (_quoteConfirmNo != value)
                {
                    _quoteConfirmNo = value;
                }
            }
        }

        private string _dealNo;
        public string DealNo
        {
            get
            {
                return _dealNo;
            }
            set
            {
                if (_dealNo != value)
                {
                    _dealNo = value;
                }
            }
        }

        private string _orderNo;
        public string OrderNo
        {
            get
            {
                return _orderNo;
            }
            set
            {
                if (_orderNo != value)
                {
                    _orderNo = value;
                }
            }
        }

        /// <summary>
        /// PortfolioId is int? while UserId and QuoteId are long?, so a portfolio id above
        /// int.MaxValue cannot be held.
        /// </summary>
        private int? _portfolioId;
        public int? PortfolioId
        {
            get
            {
                return _portfolioId;
            }
            set
            {
                if (_portfolioId != value)
                {
                    _portfolioId = value;
                }
            }
        }

        private string _securityCode;
        public string SecurityCode
        {
            get
            {
                return _securityCode;
            }
            set
            {
                if (_securityCode != value)
                {
                    _securityCode = value;
                }
            }
        }

        /// <summary>
        /// MarketNo is a single nullable int filter, separate from the list filters below.
        /// </summary>
        private int? _marketNo;
        public int? MarketNo
        {
            get
            {
                return _marketNo;
            }
            set
            {
                if (_marketNo != value)
                {
                    _marketNo = value;
                }
            }
        }
        /// <summary>
        /// For the list filters, != compares references. Assigning another list with the same items
        /// still replaces the stored one, and adding items to the stored list goes through no
        /// setter at all.
        /// </summary>
        private System.Collections.Generic.List<EntrustDirectionDTO> _entrustDirection;
        public System.Collections.Generic.List<EntrustDirectionDTO> EntrustDirection
        {
            get { return _entrustDirection; }
            set
            {
                if (_entrustDirection != value)
                {
                    _entrustDirection = value;
                }
             }
        }
        /// <summary>
        /// Each list filter keeps the caller's list instance, so later changes the caller makes to
        /// that list show through this request.
        /// </summary>
        private System.Collections.Generic.List<QuoteSideDTO> _quiteSideList;
        public System.Collections.Generic.List<QuoteSideDTO> QuiteSideList
        {
            get { return _quiteSideList; }
            set
            {
                if (_quiteSideList != value)
                {
                    _quiteSideList = value;
                }
            }
        }
        private System.Collections.Generic.List<InbkQuoteMethodDTO> _inbkQuoteMethodList;
        public System.Collections.Generic.List<InbkQuoteMethodDTO> InbkQuoteMethodList
        {
            get { return _inbkQuoteMethodList; }
            set
            {
                if (_inbkQuoteMethodList != value)
                {
                    _inbkQuoteMethodList = value;
                }
            }
        }
        private System.Collections.Generic.List<CtpyNoDTO> _ctpyNoList;
        public System.Collections.Generic.List<CtpyNoDTO> CtpyNoList
        {
            get { return _ctpyNoList; }
            set
            {
                if (_ctpyNoList != value)
                {
                    _ctpyNoList = value;
                }
            }
        }
        /// <summary>
        /// RivalTraderCodeList items carry strings, while the other list wrappers carry nullable
        /// ints.
        /// </summary>
        private System.Collections.Generic.List<RivalTraderCodeDTO> _rivalTraderCodeList;
        public System.Collections.Generic.List<RivalTraderCodeDTO> RivalTraderCodeList
        {
            get { return _rivalTraderCodeList; }
            set
            {
                if (_rivalTraderCodeList != value)
                {
                    _rivalTraderCodeList = value;
                }
            }
        }
        /// <summary>
        /// OrderExecuteStatusList likewise stores whatever list instance is assigned, including
        /// null.
        /// </summary>
        private System.Collections.Generic.List<OrderExecuteStatusDTO> _orderExecuteStatusList;
        public System.Collections.Generic.List<OrderExecuteStatusDTO> OrderExecuteStatusList
        {
            get { return _orderExecuteStatusList; }
            set
            {
                if (_orderExecuteStatusList != value)
                {
                    _orderExecuteStatusList = value;
                }
            }
        }
        #endregion
    }
    /// <summary>
    /// Wraps one entrust direction number so the filter list holds objects, each with a nullable
    /// EntrustDirection.
    /// </summary>
    public class EntrustDirectionDTO
    {
        private int? _entrustDirection;
        public int? EntrustDirection
        {
            get
            {
                return _entrustDirection;
            }
            set
            {
                // Nullable compare: null to a number counts as a change, null to null does not.
                if (_entrustDirection != value)
                {
                    _entrustDirection = value;
                }
            }
        }
    }
    /// <summary>
    /// Same wrapper shape for a quote side; a null QuoteSide is allowed in the list.
    /// </summary>
    public class QuoteSideDTO
    {
        private int? _quoteSide;
        public int? QuoteSide
        {
            get
            {
                return _quoteSide;
            }
            set
            {
                if (_quoteSide != value)
                {
                    _quoteSide = value;
                }
            }
        }
    }
    /// <summary>
    /// Wrapper for one InbkQuoteMethod number with the same compare-then-store setter.
    /// </summary>
    public class InbkQuoteMethodDTO
    {
        private int? _inbkQuoteMethod;
        public int? InbkQuoteMethod
        {
            get
            {
                return _inbkQuoteMethod;
            }
            set
            {
                if (_inbkQuoteMethod != value)
                {
                    _inbkQuoteMethod = value;
                }
            }
        }
    }
    /// <summary>
    /// Holds one RivalTraderCode as text; string comparison is by content.
    /// </summary>
    public class RivalTraderCodeDTO
    {
        private string _rivalTraderCode;
        public string RivalTraderCode
        {
            get
            {
                return _rivalTraderCode;
            }
            set
            {
                if (_rivalTraderCode != value)
                {
                    _rivalTraderCode = value;
                }
            }
        }
    }
    /// <summary>
    /// Wrapper for one order execute status number.
    /// </summary>
    public class OrderExecuteStatusDTO
    {
        private int? _orderExecuteStatus;
        public int? OrderExecuteStatus
        {
            get
            {
                return _orderExecuteStatus;
            }
            set
            {
                if (_orderExecuteStatus != value)
                {
                    _orderExecuteStatus = value;
                }
            }
        }
    }
    /// <summary>
    /// Unlike the other wrappers, this one derives from FCModelBase and calls
    /// OnPropertyChanged("CtpyNo") when the value changes.
    /// </summary>
    public class CtpyNoDTO : FCModelBase
    {
        
         private string _ctpyNo;
         public string CtpyNo
         {
             get
             {
                 return _ctpyNo;
             }
             set
             {
                 // Assigning equal text skips both the store and the notification.
                 if (_ctpyNo != value)
                 {
                     _ctpyNo = value;
                     OnPropertyChanged("CtpyNo");
                 }
             }
         }
    }
}
