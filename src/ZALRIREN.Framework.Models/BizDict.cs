/*
 * Serves fixed code-to-label lookup tables as public static properties of BizDict, for display and
 * for the dictionary factories. Most tables sit in a private static field that the getter fills
 * with built-in entries whenever it is null or empty, and then hands out as one shared, mutable
 * instance. A setter lets callers swap in their own table. A few tables have no field and build a
 * fresh dictionary on every read, and BondQuoteMethodDict asks the common factory for a filtered
 * view. BizDictFactoryBase finds these properties by name through reflection, so each property
 * name works as a lookup key.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// Most tables use int keys, but CurrencyDict, the two credit-rating tables, BondRateTypeDict,
    /// OptionTypeDict and MarketMakerTypeDict use string keys, so a caller must look those up with
    /// "1", not 1.
    /// </summary>
    public class BizDict
    {
        /// <summary>
        /// Backing store for InterbankTradeTypeDict; it stays null until the first read fills it.
        /// </summary>
        static Dictionary<int, string> _interbankTradeTypeDict;
        public static Dictionary<int, string> InterbankTradeTypeDict
        {
            get
            {
                // The table is rebuilt when it is empty as well as when it is null. Clearing the
                // shared table, or assigning an empty one, therefore makes the next read restore
                // the defaults rather than return nothing. Every lazily filled table below follows
                // the same rule.
                if (_interbankTradeTypeDict == null || !_interbankTradeTypeDict.Any())
                {
                    // The codes skip 2, so looking up 2, or an unset 0, finds no entry: the
                    // indexer throws KeyNotFoundException and TryGetValue returns false.
                    _interbankTradeTypeDict = new Dictionary<int, string>()
                    {
                        {1,"协商成交"},
                        {3,"竞价成交"},
                        {4,"请求成交"},
                        {5,"点击成交"}
                    };
                }
                // Every caller gets the same instance, so an Add or Remove made by one caller is
                // seen by all later readers until the setter replaces the table.
                return BizDict._interbankTradeTypeDict;
            }
            // Accepts any dictionary, including null; null only means the defaults are rebuilt on
            // the next read.
            set { BizDict._interbankTradeTypeDict = value; }
        }
        static Dictionary<int, string> _orderStatusDict;
        public static Dictionary<int, string> OrderStatusDict
        {
            get
            {
                // Fourteen lifecycle codes, 1 to 14, with no 0, so an order whose status field was
                // never set has no label here.
                if (_orderStatusDict == null || !_orderStatusDict.Any())
                {
                    _orderStatusDict = new Dictionary<int, string>()
                    {
                        {1,"草稿"},
                        {2,"已提交"},
                        {3,"已撤销"},
                        {4,"已修改"},
                        {5,"风控拒绝"},
                        {6,"风控通过"},
                        {7,"审批拒绝"},
                        {8,"审批通过"},
                        {9,"分发拒绝"},
                        {10,"待执行"},
                        {11,"执行中"},
                        {12,"已成交"},
                        {13,"已完成"},
                        {14,"已过期"}
                    };
                }
                return BizDict._orderStatusDict;
            }
            set { BizDict._orderStatusDict = value; }
        }

        /// <summary>
        /// This field is separate from _orderStatusDict even though the defaults match entry for
        /// entry. Replacing or editing one table therefore leaves the other unchanged.
        /// </summary>
        static Dictionary<int, string> _orderDisplayStatusDict;
        public static Dictionary<int, string> OrderDisplayStatusDict
        {
            get
            {
                if (_orderDisplayStatusDict == null || !_orderDisplayStatusDict.Any())
                {
                    _orderDisplayStatusDict = new Dictionary<int, string>()
                    {
                        {1,"草稿"},
                        {2,"已提交"},
                        {3,"已撤销"},
                        {4,"已修改"},
                        {5,"风控拒绝"},
                        {6,"风控通过"},
                        {7,"审批拒绝"},
                        {8,"审批通过"},
                        {9,"分发拒绝"},
                        {10,"待执行"},
                        {11,"执行中"},
                        {12,"已成交"},
                        {13,"已完成"},
                        {14,"已过期"}
                    };
                }
                return BizDict._orderDisplayStatusDict;
            }
            set { BizDict._orderDisplayStatusDict = value; }
        }

        static Dictionary<int, string> _marketTypeDict;

        public static Dictionary<int, string> MarketTypeDict
        {
            get
            {
                // The codes are sparse and grouped (1 to 3, 31 to 33, 41 to 44, 101 and 102) and
                // include 0, and they are inserted out of key order (33 before 32, 0 near the
                // end). Sort the keys when an ordered list is needed instead of relying on
                // enumeration order.
                if (_marketTypeDict == null || !_marketTypeDict.Any())
                {
                    _marketTypeDict = new Dictionary<int, string>()
                    {
                        {1,"上交所"},
                        {2,"深交所"},
                        {3,"股转"},
                        {31,"银行间"},
                        {33,"金交所"},
                        {32,"票交所"},
                        {41,"中金所"},
                        {42,"大商所"},
                        {43,"郑商所"},
                        {44,"上期所"},
                        {0,"场外"},
                        {101,"纽约证券交易所"},
                        {102,"纽约商业交易所"}
                    };
                }

                return BizDict._marketTypeDict;
            }
            set { BizDict._marketTypeDict = value; }
        }

        static Dictionary<int, string> _tradePlatformTypeDict;

        public static Dictionary<int, string> TradePlatformTypeDict
        {
            get
            {
                // Key 0 is the no-distinction option, so a default-valued int resolves to a label
                // here instead of missing.
                if (_tradePlatformTypeDict == null || !_tradePlatformTypeDict.Any())
                {
                    _tradePlatformTypeDict = new Dictionary<int, string>()
                    {
                     {0,"不区分"},    
                     {1,"上海竞价"},
                     {2,"上海大宗"},
                     {3,"上海固收"},
                     {4,"深圳竞价"},
                     {5,"深圳大宗"},
                     {6,"上期竞价"},
                     {7,"郑商竞价"},
                     {8,"银行间二级"},
                     {9,"银行间一级"},
                    };
                }
                return BizDict._tradePlatformTypeDict;
            }
            set { BizDict._tradePlatformTypeDict = value; }
        }

        static Dictionary<string, string> _currencyDict;
        public static Dictionary<string, string> CurrencyDict
        {
            get
            {
                // Keys are three-letter currency codes compared by the default string comparer,
                // which is ordinal and case-sensitive, so "usd" does not find "USD".
                if (BizDict._currencyDict == null || !BizDict._currencyDict.Any())
                {
                    BizDict._currencyDict = new Dictionary<string, string>()
                    {
                        {"AUD","澳元"},
                        {"BTL","巴西里亚伊"},
                        {"CAD","加拿大元"},
                        {"CNY","人民币"},
                        {"EUR","欧元"},
                        {"GBP","英镑"},
                        {"HKD","港元"},
                        {"INR","印度卢比"},
                        {"JPY","日元"},
                        {"KRW","韩元"},
                        {"RUB","俄罗斯卢布"},
                        {"SGD","新加坡元"},
                        {"USD","美元"},
                        {"VND","越南盾"}
                    };
                }
                return BizDict._currencyDict;
            }
            set { BizDict._currencyDict = value; }
        }

        static Dictionary<int, string> _entrustDirectionDict;
        public static Dictionary<int, string> EntrustDirectionDict
        {
            get
            {
                // The direction codes here (1, 2) do not overlap those in RepoDirectionDict (3,
                // 4), OrderDistriEntrustDirectionDict (5 to 7) or BondLendingEntrustDirectionDict
                // (8, 9), so a direction code points to exactly one of these tables.
                if (_entrustDirectionDict == null || !_entrustDirectionDict.Any())
                {
                    _entrustDirectionDict = new Dictionary<int, string>()
                    {
                        {1,"买入"},
                        {2,"卖出"}
                    };
                }
                return BizDict._entrustDirectionDict;
            }
            set { BizDict._entrustDirectionDict = value; }
        }

        static Dictionary<int, string> _repoDirectionDict;
        public static Dictionary<int, string> RepoDirectionDict
        {
            get
            {
                // Starts at 3 so repo codes follow the buy and sell codes.
                // PledgeRepoBizDictFactory answers EntrustDirection requests with this table
                // filtered to 3 and 4.
                if (_repoDirectionDict == null || !_repoDirectionDict.Any())
                {
                    _repoDirectionDict = new Dictionary<int, string>()
                    {
                        {3,"正回购"},
                        {4,"逆回购"}
                    };
                }
                return BizDict._repoDirectionDict;
            }
            set { BizDict._repoDirectionDict = value; }
        }

        static Dictionary<int, string> _businTypeDict;
        public static Dictionary<int, string> BusinTypeDict
        {
            get
            {
                if (_businTypeDict == null || !_businTypeDict.Any())
                {
                    // Entries are inserted as 1, 3, 2, so enumerating the table does not give key
                    // order.
                    _businTypeDict = new Dictionary<int, string>()
                    {
                        {1,"现券买卖"},
                        {3,"买断式回购"},
                        {2,"质押式回购"}
                    };
                }
                return BizDict._businTypeDict;
            }
            set { BizDict._businTypeDict = value; }
        }

        static Dictionary<int, string> _accountClassDict;
        public static Dictionary<int, string> AccountClassDict
        {
            get
            {
                if (_accountClassDict == null || !_accountClassDict.Any())
                {
                    // Codes 1 to 3 map to accounting classification abbreviations; there is no 0
                    // entry.
                    _accountClassDict = new Dictionary<int, string>()
                    {
                        {1,"FVPL"},
                        {2,"AMC"},
                        {3,"FVOCI"}
                    };
                }
                return BizDict._accountClassDict;
            }
            set { BizDict._accountClassDict = value; }
        }
        static Dictionary<int, string> _approvalStatusDict;
        public static Dictionary<int, string> ApprovalStatusDict
        {
            get
            {
                // Labels repeat some order-status labels under other codes. Approval code 2
                // matches order status 8 and approval code 3 matches order status 7, while order
                // status 3 means revoked. An approval code must not be passed to OrderStatusDict
                // as is.
                if (_approvalStatusDict == null || !_approvalStatusDict.Any())
                {
                    _approvalStatusDict = new Dictionary<int, string>()
                    {
                        {1,"审批中"},
                        {2,"审批通过"},
                        {3,"审批拒绝"}
                    };
                }

                return BizDict._approvalStatusDict;
            }
            set { BizDict._approvalStatusDict = value; }
        }

        static Dictionary<int, string> _quoteSideDict;

        public static Dictionary<int, string> QuoteSideDict
        {
            get
            {
                // Two codes tell one's own quote from the counterparty's; 0 is absent.
                if (_quoteSideDict == null || !_quoteSideDict.Any())
                {
                    _quoteSideDict = new Dictionary<int, string>()
                    {
                        {1,"本方报价"},
                        {2,"对手方报价"}
                    };
                }
                return BizDict._quoteSideDict;
            }
            set { BizDict._quoteSideDict = value; }
        }

        static Dictionary<int, string> _quoteMethodDict;
        public static Dictionary<int, string> QuoteMethodDict
        {
            get
            {
                // Code 4 is the no-restriction option. BondQuoteMethodDict and the factory's
                // QuoteMethodWithoutUnDiffer case both build trimmed views from this table, so
                // editing it changes what they return.
                if (_quoteMethodDict == null || !_quoteMethodDict.Any())
                {
                    _quoteMethodDict = new Dictionary<int, string>()
                    {
                        {1,"对话报价"},
                        {2,"请求报价"},
                        {3,"匿名点击"},
                        {4,"不限"}
                    };
                }
                return BizDict._quoteMethodDict;
            }
            set { BizDict._quoteMethodDict = value; }
        }

        public static Dictionary<int, string> BondQuoteMethodDict
        {
            // Builds a new table on every read by asking the common factory for the QuoteMethod
            // table, with a list holding 3 passed as the exclusion-filter argument. There is no
            // setter. The as cast yields null if the factory returns anything other than a
            // Dictionary<int, string>.
            get { return CommonBizDictFactory.Instance.CreateBizDict(BizDictEnum.QuoteMethod, null, new List<int> { 3 }) as Dictionary<int, string>; }
        }

        static Dictionary<int, string> _settleTypeDict;
        public static Dictionary<int, string> SettleTypeDict
        {
            get
            {
                if (_settleTypeDict == null || !_settleTypeDict.Any())
                {
                    // Key 0 is the no-distinction option, followed by seven settlement methods, 1
                    // to 7.
                    _settleTypeDict = new Dictionary<int, string>()
                    {
                        {0,"不区分"},
                        {1,"全额DVP"},
                        {2,"净额DVP"},
                        {3,"DVP"},
                        {4,"券券对付"},
                        {5,"券费对付"},
                        {6,"见券付款"},
                        {7,"见款付券"}
                    };
                }
                return BizDict._settleTypeDict;
            }
            set { BizDict._settleTypeDict = value; }
        }
        static Dictionary<int, string> _clearTypeDict;
        public static Dictionary<int, string> ClearTypeDict
        {
            get
            {
                if (_clearTypeDict == null || !_clearTypeDict.Any())
                {
                    // Two clearing codes, 1 and 2; an unset 0 has no label.
                    _clearTypeDict = new Dictionary<int, string>()
                    {
                        {1,"全额清算"},
                        {2,"净额清算"}
                    };
                }
                return BizDict._clearTypeDict;
            }
            set { BizDict._clearTypeDict = value; }
        }

        static Dictionary<int, string> _settleDateRuleDict;
        /// <summary>
        /// 结算日规则
        /// </summary>
        public static Dictionary<int, string> SettleDateRuleDict
        {
            get
            {
                if (_settleDateRuleDict == null || !_settleDateRuleDict.Any())
                {
                    // Each key equals the day offset in its label; for example, key 2 reads "T+2".
                    _settleDateRuleDict = new Dictionary<int, string>()
                    {
                        {0,"T+0"},
                        {1,"T+1"},
                        {2,"T+2"},
                        {3,"T+3"}
                    };
                }
                return BizDict._settleDateRuleDict;
            }
            set { BizDict._settleDateRuleDict = value; }
        }

        /// <summary>
        /// 债券交易中对应结算日规则
        /// </summary>
        public static Dictionary<int, string> BondSettleDateRuleDict
        {
            get
            {
                // Returns a fresh two-entry subset (0 and 1) of the settlement date rules on each
                // call, so a caller's edits never persist and SettleDateRuleDict's setter does not
                // reach it. PledgeRepoBizDictFactory returns this table for SettleDateRule
                // requests.
                return new Dictionary<int, string>
                {
                   { 0,"T+0"},
                    { 1,"T+1"}
                };
            }
        }

        public static Dictionary<int, string> BuyoutTypeDict
        {
            get
            {
                // A new instance on every read, with no setter; 0 is single-bond and 1 is
                // multi-bond.
                return new Dictionary<int, string>
                {
                    {0,"单券"},
                    {1,"多券"}
                };
            }
        }

        public static Dictionary<int, string> RepoMethodDict
        {
            get
            {
                // Holds only key 0 and is rebuilt on every read, so any other repo method code has
                // no label.
                return new Dictionary<int, string>
                {
                    {0,"双边回购"}
                };
            }
        }

        static Dictionary<int, string> _intermediaryDict;
        public static Dictionary<int, string> IntermediaryDict
        {
            get
            {
                if (BizDict._intermediaryDict == null || !BizDict._intermediaryDict.Any())
                {
                    // Key 0 is absent, so an unset intermediary code has no label.
                    BizDict._intermediaryDict = new Dictionary<int, string>()
                    {
                        {1,"TP"},
                        {2,"BGC"},
                        {3,"平安"},
                        {4,"信唐"},
                        {5,"国际"}
                    };
                }
                return BizDict._intermediaryDict;
            }
            set { BizDict._intermediaryDict = value; }
        }



        static Dictionary<string, string> _bondCreditRatingDict;
        public static Dictionary<string, string> BondCreditRatingDict
        {
            get
            {
                if (BizDict._bondCreditRatingDict == null || !BizDict._bondCreditRatingDict.Any())
                {
                    // The default holds a single entry. Because the getter refills only when the
                    // table is empty, a fuller list supplied through the setter stays in place
                    // until it is cleared or set to null.
                    BizDict._bondCreditRatingDict = new Dictionary<string, string>()
                    {
                        {"1","AAA+"},
                    };
                }
                return BizDict._bondCreditRatingDict;
            }
            set { BizDict._bondCreditRatingDict = value; }
        }

        static Dictionary<string, string> _corporateCreditRatingDict;
        public static Dictionary<string, string> CorporateCreditRatingDict
        {
            get
            {
                if (_corporateCreditRatingDict == null || !_corporateCreditRatingDict.Any())
                {
                    // The same label sits under a different key than in BondCreditRatingDict, so
                    // keys from one rating table do not resolve in the other.
                    _corporateCreditRatingDict = new Dictionary<string, string>()
                    {
                        {"22","AAA+"},
                    };
                }
                return BizDict._corporateCreditRatingDict;
            }
            set { BizDict._corporateCreditRatingDict = value; }
        }

        public static Dictionary<int, string> YesOrNoFlagDict
        {
            get
            {

                // Fresh on every read; 1 and 0 let an int flag be shown as yes or no.
                return new Dictionary<int, string>()
                {
                    {1,"是"},
                    {0,"否"}
                };
            }
        }
        static Dictionary<string, string> _bondRateTypeDict;
        public static Dictionary<string, string> BondRateTypeDict
        {
            get
            {
                if (_bondRateTypeDict == null || !_bondRateTypeDict.Any())
                {
                    // Keys are the digit strings "1" to "5", not ints. CreateStrongTypedBizDict
                    // hands string-keyed tables back without converting their keys.
                    _bondRateTypeDict = new Dictionary<string, string>()
                    {
                        {"1","固定利率"},
                        {"2","浮动利率"},
                        {"3","累进利率"},
                        {"4","贴现"},
                        {"5","无序利率"}
                    };
                }
                return BizDict._bondRateTypeDict;
            }
            set { BizDict._bondRateTypeDict = value; }
        }
        static Dictionary<string, string> _optionTypeDict;
        public static Dictionary<string, string> OptionTypeDict
        {
            get
            {
                if (_optionTypeDict == null || !_optionTypeDict.Any())
                {
                    // Here "0" is a real entry meaning none, so an option field stored as "0"
                    // still resolves to a label.
                    _optionTypeDict = new Dictionary<string, string>()
                    {
                        {"0","无"},
                        {"1","赎回权"},
                        {"2","回售权"},
                        {"3","转股权"},
                        {"4","票面利率选择权"}
                    };
                }
                return BizDict._optionTypeDict;
            }
            set { BizDict._optionTypeDict = value; }
        }

        static Dictionary<int, string> _paymentFrequencyDict;

        public static Dictionary<int, string> PaymentFrequencyDict
        {
            get
            {
                if (_paymentFrequencyDict == null || !_paymentFrequencyDict.Any())
                {
                    // Each key equals the number of payments per year its label names: 1 yearly, 2
                    // half-yearly, 4 quarterly, 12 monthly. Key 0 marks payment at maturity.
                    _paymentFrequencyDict = new Dictionary<int, string>()
                    {
                        {0,"到期付息"},
                        {1,"按年付息"},
                        {2,"半年付息"},
                        {4,"按季付息"},
                        {12,"按月付息"}
                    };
                }
                return BizDict._paymentFrequencyDict;
            }
            set { BizDict._paymentFrequencyDict = value; }
        }
        static Dictionary<string, string> _marketMakerTypeDict;
        public static Dictionary<string, string> MarketMakerTypeDict
        {
            get
            {
                if (_marketMakerTypeDict == null || !_marketMakerTypeDict.Any())
                {
                    // String keys "1" to "4"; "1" is the non-market-maker entry.
                    _marketMakerTypeDict = new Dictionary<string, string>()
                    {
                        {"1","非做市商"},
                        {"2","债券市场做市商"},
                        {"3","尝试做市商-综合"},
                        {"4","尝试做市商-专项"}
                    };
                }
                return BizDict._marketMakerTypeDict;
            }
            set { BizDict._marketMakerTypeDict = value; }
        }

        static Dictionary<int, string> _attachmentTypeDict;
        public static Dictionary<int, string> AttachmentTypeDict
        {
            get
            {
                if (_attachmentTypeDict == null || !_attachmentTypeDict.Any())
                {
                    // Five attachment categories, 1 to 5.
                    _attachmentTypeDict = new Dictionary<int, string>()
                    {
                        {1,"财务划款单"},
                        {2,"成交单"},
                        {3,"合同附件"},
                        {4,"其他附件"},
                        {5,"审批单"}
                    };
                }
                return BizDict._attachmentTypeDict;
            }
            set { BizDict._attachmentTypeDict = value; }
        }

        static Dictionary<int, string> _orderDistriEntrustDirectionDict;

        public static Dictionary<int, string> OrderDistriEntrustDirectionDict
        {
            get
            {
                if (_orderDistriEntrustDirectionDict == null || !_orderDistriEntrustDirectionDict.Any())
                {
                    // Codes 5 to 7 continue the direction numbering after the repo codes 3 and 4,
                    // so they never clash with EntrustDirectionDict or RepoDirectionDict.
                    _orderDistriEntrustDirectionDict = new Dictionary<int, string>()
                    {
                        {5,"分销买入"},
                        {6,"承销买入"},
                        {7,"分销卖出"}
                    };
                }
                return BizDict._orderDistriEntrustDirectionDict;
            }
            set { BizDict._orderDistriEntrustDirectionDict = value; }
        }

        static Dictionary<int, string> _bondLendingEntrustDirectionDict;
        public static Dictionary<int, string> BondLendingEntrustDirectionDict
        {
            get
            {
                if (BizDict._bondLendingEntrustDirectionDict == null || !BizDict._bondLendingEntrustDirectionDict.Any())
                {
                    // Codes 8 and 9 continue the direction numbering after the distribution codes.
                    BizDict._bondLendingEntrustDirectionDict = new Dictionary<int, string>()
                    {
                        {8,"融入"},
                        {9,"融出"}
                    };
                }
                return BizDict._bondLendingEntrustDirectionDict;
            }
            set { BizDict._bondLendingEntrustDirectionDict = value; }
        }

        /// <summary>
        /// 纠纷解决方式字典
        /// </summary>
        static Dictionary<int, string> _disputeResolutionDict;

        public static Dictionary<int, string> DisputeResolutionDict
        {
            get
            {
                if (_disputeResolutionDict == null || !_disputeResolutionDict.Any())
                {
                    // Starts at 0, unlike most int tables here, so a default 0 resolves to a
                    // label.
                    _disputeResolutionDict = new Dictionary<int, string>()
                    {
                        { 0,"仲裁"},
                        { 1,"诉讼"}
                    };
                }
                return BizDict._disputeResolutionDict;
            }
            set { BizDict._disputeResolutionDict = value; }
        }

        /// <summary>
        /// 佣金返还方式字典
        /// </summary>
        static Dictionary<int, string> _poudageReturnWayDictDict;

        public static Dictionary<int, string> PoudageReturnWayDict
        {
            get
            {
                if (_poudageReturnWayDictDict == null || !_poudageReturnWayDictDict.Any())
                {
                    // Three return-way codes, 1 to 3, with no 0.
                    _poudageReturnWayDictDict = new Dictionary<int, string>()
                    {
                        {1,"不返"},
                        {2,"折返"},
                        {3,"另返"}
                    };
                }
                return BizDict._poudageReturnWayDictDict;
            }
            set { BizDict._poudageReturnWayDictDict = value; }
        }
        /// <summary>
        /// 委托执行状态
        /// </summary>
        static Dictionary<int, string> _orderExecuteStatusDict;

        public static Dictionary<int, string> OrderExecuteStatusDict
        {
            get
            {
                if (_orderExecuteStatusDict == null || !_orderExecuteStatusDict.Any())
                {
                    // Execution statuses have their own numbering. The label meaning revoked is 6
                    // here but 3 in OrderStatusDict, and the label meaning filled is 10 here but
                    // 12 there, so codes must not be carried between the two tables.
                    _orderExecuteStatusDict = new Dictionary<int, string>()
                  {
                      {1,"发送中"},
                      {2,"已发送"},
                      {3,"修改中"},
                      {4,"已修改"},
                      {5,"撤销中"},
                      {6,"已撤销"},
                      {7,"待匹配"},
                      {8,"待成交"},
                      {9,"成交中"},
                      {10,"已成交"},
                      {11,"拒绝中"},
                      {12,"已拒绝"},
                      {13,"废单"},
                      {14,"过期"}
                  };
                }
                return BizDict._orderExecuteStatusDict;
            }

            set { BizDict._orderExecuteStatusDict = value; }
        }

        //目标类型
        static Dictionary<int, string> _targetTypeDict;
        public static Dictionary<int, string> TargetTypeDict
        {
            get
            {

                if (BizDict._targetTypeDict == null || !BizDict._targetTypeDict.Any())
                {
                    // PledgeRepoBizDictFactory returns this whole table for TargetType requests.
                    BizDict._targetTypeDict = new Dictionary<int, string>()
                    {
                        { 1,"绝对金额"},
                        { 2,"绝对数量"}
                    };
                }
                return BizDict._targetTypeDict;
            }
            set { BizDict._targetTypeDict = value; }
        }

        static Dictionary<int, string> _priceModeDict;
        //定价方式
        public static Dictionary<int, string> PriceModeDict
        {
            get
            {

                if (BizDict._priceModeDict == null || !BizDict._priceModeDict.Any())
                {
                    // PledgeRepoBizDictFactory returns this whole table for PriceMode requests.
                    BizDict._priceModeDict = new Dictionary<int, string>()
                    {
                        {1,"全天市价"},
                        {2,"优于限价"}
                    };
                }
                return BizDict._priceModeDict;
            }
            set { BizDict._priceModeDict = value; }
        }

        static Dictionary<int, string> _pledgeBasketDict;
        public static Dictionary<int, string> PledgeBasketDict
        {
            get
            {

                if (BizDict._pledgeBasketDict == null || !BizDict._pledgeBasketDict.Any())
                {
                    // The default holds a single entry under key 1.
                    BizDict._pledgeBasketDict = new Dictionary<int, string>()
                    {
                        { 1,"A001 利率债"}
                    };
                }
                return BizDict._pledgeBasketDict;
            }
            set { BizDict._pledgeBasketDict = value; }
        }

        static Dictionary<int, string> _exchangeTradeModeDict;

        public static Dictionary<int, string> ExchangeTradeModeDict
        {
            get
            {
                if (_exchangeTradeModeDict == null || !_exchangeTradeModeDict.Any())
                {
                    // The default holds a single entry under key 1; the setter can supply more.
                    _exchangeTradeModeDict = new Dictionary<int, string>()
                    {
                        {1,"匹配成交"}
                    };
                }

                return BizDict._exchangeTradeModeDict;
            }
            set { BizDict._exchangeTradeModeDict = value; }
        }
    }
}
