/*
 * Carries the data for cancelling order executions: CancelQuoteReq wraps a list of CancelQuoteItem
 * entries, each naming an execution Id, a portfolio and a remark, and CancelQuote holds the
 * per-execution outcome with error code and text. The request types have no base class and raise
 * no change notifications; their setters only skip assigning an equal value. CancelQuote instead
 * calls OnPropertyChanged from ErrorModelBase whenever one of its properties actually changes.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.ComponentModel.DataAnnotations;

namespace ZALRIREN.Framework.Models
{
    public class CancelQuoteReq
    {
        /// <summary>
        /// Null until assigned; the getter returns the stored list itself, so a caller that adds
        /// items through it changes this request's contents.
        /// </summary>
        private List<CancelQuoteItem> _orderExecuteCancelCommandList;
        public List<CancelQuoteItem> OrderExecuteCancelCommandList
        {
            get { return _orderExecuteCancelCommandList; }
            set
            {
                // List != compares references, so assigning another list with identical items
                // still replaces the stored one.
                if (_orderExecuteCancelCommandList != value)
                {
                    _orderExecuteCancelCommandList = value;
                }
            }
        }
    }

    public class CancelQuoteItem
    {
        /// <summary>
        /// Nullable, so an item can leave the execution Id unset; compare
        /// CancelQuote.OrderExecuteId, which is a plain long and defaults to 0.
        /// </summary>
        private Int64? _orderExecuteId;
        /// <summary>
        /// 报价Id
        /// </summary>
        public Int64? OrderExecuteId
        {
            get { return _orderExecuteId; }
            set
            {
                if (_orderExecuteId != value)
                {
                    _orderExecuteId = value;
                }
            }
        }
        private Int32? _portfolioId;
        /// <summary>
        /// 投资组合编号
        /// </summary>
        public Int32? PortfolioId
        {
            get { return _portfolioId; }
            set
            {
                if (_portfolioId != value)
                {
                    _portfolioId = value;
                }
            }
        }
        private string _remark;
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get { return _remark; }
            set
            {
                if (_remark != value)
                {
                    _remark = value;
                }
            }
        }
    }

    public class CancelQuote : ErrorModelBase
    {
        private string _errorCode;
        public string ErrorCode
        {
            get { return _errorCode; }
            set
            {
                if (_errorCode != value)
                {
                    _errorCode = value;
                    OnPropertyChanged("ErrorCode");
                }
            }
        }

        private string _errorInfo;
        public string ErrorInfo
        {
            get { return _errorInfo; }
            set
            {
                if (_errorInfo != value)
                {
                    _errorInfo = value;
                    OnPropertyChanged("ErrorInfo");
                }
            }
        }
        /// <summary>
        /// Non-nullable: a result that never had an Id assigned reports 0 rather than null.
        /// </summary>
        private long _orderExecuteId;
        public long OrderExecuteId
        {
            get { return _orderExecuteId; }
            set
            {
                if (_orderExecuteId != value)
                {
                    _orderExecuteId = value;
                    OnPropertyChanged("OrderExecuteId");
                }
            }
        }

        private string _orderExecuteNo;
        public string OrderExecuteNo
        {
            get { return _orderExecuteNo; }
            set
            {
                if (_orderExecuteNo != value)
                {
                    _orderExecuteNo = value;
                    OnPropertyChanged("OrderExecuteNo");
                }
            }
        }

        /// <summary>
        /// Kept separate from OrderExecuteId; like it, defaults to 0 and notifies only when a
        /// different value is set.
        /// </summary>
        private long _oriOrderExecuteId;
        public long OriOrderExecuteId
        {
            get { return _oriOrderExecuteId; }
            set
            {
                if (_oriOrderExecuteId != value)
                {
                    _oriOrderExecuteId = value;
                    OnPropertyChanged("OriOrderExecuteId");
                }
            }
        }
    }
}
