/*
 * Builds a space-separated summary of a distribution order for the clipboard, and closes a confirm
 * dialog with an OK or Cancel result. The copy command builds CopyString on its first run only and
 * keeps it. Later copies reuse that text, even after OrderDistriInfo is replaced. The confirm and
 * cancel commands both act on the dialog passed to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;

using ZALRIREN.Framework.BaseControls;
using Alnonex.Framework.Utility;
using ZALRIREN.Framework.Models;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// View model for the distribution order confirm dialog; it copies a one-line summary and sets
    /// the dialog result to OK or Cancel, as the dialog's own buttons do.
    /// </summary>
    public class OrderDistriCommitInfoViewModel : ViewModelBase
    {
        /// <summary>
        /// OnConfirmCommand and OnCancelCommand call members on this field directly, so a dialog
        /// must be supplied before either command runs.
        /// </summary>
        ZalrirenDialog _zalrirenDialog;

        public OrderDistriCommitInfoViewModel(OrderDistriOrder orderDistriInfo, ZalrirenDialog dialog)
        {
            this.OrderDistriInfo = orderDistriInfo;
            _zalrirenDialog = dialog;
        }

        public string CopyString { get; private set; }

        /// <summary>
        /// 处理复制内容。
        /// </summary>
        public void SetCopyString()
        {
            // Assumes EntrustDirection holds a value and that the value is a key of the direction
            // dictionary.
            string direction = BizDict.OrderDistriEntrustDirectionDict[OrderDistriInfo.EntrustDirection.Value];
            string code = OrderDistriInfo.SecurityCode;
            string name = OrderDistriInfo.SecurityName;
            string distributionPrice = OrderDistriInfo.OrderDistribution.distributionPrice.ToYuanWithUnit();
            string maturityYield = OrderDistriInfo.OrderDistribution.MaturityYield.ToPercentWithUnit();
            string exerciseYield = OrderDistriInfo.OrderDistribution.ExerciseYield.ToPercentWithUnit();
            string parvalueTotal = OrderDistriInfo.OrderDistribution.ParvalueTotal.ToTenThousandYuanWithUnit();

            List<string> strList = new List<string>();

            strList.Add(GetStringValue(direction));
            strList.Add(GetStringValue(code));
            strList.Add(GetStringValue(name));
            strList.Add(GetStringValue(distributionPrice));
            strList.Add(GetStringValue(maturityYield));
            strList.Add(GetStringValue(exerciseYield));
            strList.Add(GetStringValue(parvalueTotal));

            // Drops the nulls from GetStringValue and the "---" placeholder, so missing fields
            // leave no gaps. For example, if the exercise yield formats as "---", six parts remain
            // and are joined with single spaces.
            strList = strList.Where(p => p != null && p != "---").ToList();
            // If every part is dropped, CopyString keeps its previous value instead of becoming
            // empty.
            if (strList.Any())
            {
                this.CopyString = string.Join(" ", strList);
            }
        }
        
        private string GetStringValue(string text)
        {
            // Blank or whitespace-only text becomes null, so the filter in SetCopyString removes
            // it.
            if (string.IsNullOrWhiteSpace(text)) { return null; }
            return text;
        }

        OrderDistriOrder orderDistriInfo;
        public OrderDistriOrder OrderDistriInfo
        {
            get
            {
                return orderDistriInfo;
            }
            set
            {
                // The casts to object make this a reference comparison. The change notice fires
                // only when a different instance is assigned, whatever equality the type defines.
                if ((object)this.orderDistriInfo != (object)value)
                {
                    orderDistriInfo = value;
                    this.OnPropertyChanged("OrderDistriInfo");
                }
            }
        }

        ICommand _copyCommand;
        public ICommand CopyCommand
        {
            get
            {
                // Creates the command on first access and returns the same instance after that.
                return _copyCommand ?? (_copyCommand = new RelayCommand(this.OnCopyCommand));
            }
        }

        private void OnCopyCommand()
        {
            // Builds the summary only while none is cached.
            if (String.IsNullOrEmpty(CopyString))
            {
                SetCopyString();
            }
            Clipboard.SetText(CopyString);
            ZalrirenToast.Show(null, "复制成功");
        }

        ICommand _confirmCommand;
        public ICommand ConfirmCommand
        {
            get
            {
                return _confirmCommand ?? (_confirmCommand = new RelayCommand(this.OnConfirmCommand));
            }
        }

        private void OnConfirmCommand()
        {
            // The result is set before Close so that the caller reads OK after the dialog closes.
            _zalrirenDialog.Result = Results.OK;
            _zalrirenDialog.Close();
        }

        ICommand _cancelCommand;
        public ICommand CancelCommand
        {
            get
            {
                return _cancelCommand ?? (_cancelCommand = new RelayCommand(this.OnCancelCommand));
            }
        }

        private void OnCancelCommand()
        {
            // As with confirm, the result is set before Close, so the caller reads Cancel once the
            // dialog has closed.
            _zalrirenDialog.Result = Results.Cancel;
            _zalrirenDialog.Close();
        }

    }
}
