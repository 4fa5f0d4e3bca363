/*
 * Holds the outcome for one item of a batch: its quote confirm number, optional quote Id and error
 * text. Each setter stores the value and calls OnPropertyChanged from ModelBase with the
 * property's name only when the new value differs, so listeners hear nothing when the same value
 * is assigned again.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel.DataAnnotations;
using ZALRIREN.Framework.Models;

namespace ZALRIREN.Framework.Models
{
    public class BatchResult : ModelBase
    {
        private string _quoteConfirmNo;
        /// <summary>
        /// 报价申报编号
        /// </summary>
        public string QuoteConfirmNo
        {
            get { return _quoteConfirmNo; }
            set
            {
                if (_quoteConfirmNo != value)
                {
                    _quoteConfirmNo = value;
                    OnPropertyChanged("QuoteConfirmNo");
                }
            }
        }
        private Int64? _quoteId;
        /// <summary>
        /// 报价Id
        /// </summary>
        public Int64? QuoteId
        {
            get { return _quoteId; }
            set
            {
                // The lifted != on Int64? counts two nulls as equal and null against any number as
                // different, so clearing a set Id raises exactly one notification.
                if (_quoteId != value)
                {
                    _quoteId = value;
                    OnPropertyChanged("QuoteId");
                }
            }
        }

        private string _errorInfo { get; set; }
        /// <summary>
        /// 错误信息
        /// </summary>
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
    }
}
