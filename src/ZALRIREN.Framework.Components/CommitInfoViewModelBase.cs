/*
 * Base for confirmation dialogs that show an order before it is committed. Subclasses build the
 * copy text through SetCopyString. The OK and Cancel commands write the dialog's Result and close
 * it, so the caller reads Result after ShowDialog returns. Each command is created on first access
 * and then cached.
 */
using Alnonex.Framework.Utility;
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.Models;
using System.Windows;
using System.Windows.Input;

namespace ZALRIREN.Framework.Components
{
    public abstract class CommitInfoViewModelBase<T> : ViewModelBase where T : Order
    {
        private ZalrirenDialog _zalrirenDialog;
        /// <summary>
        /// The dialog passed here is the one the confirm and cancel commands close, so it must be
        /// non-null before either command runs.
        /// </summary>
        public CommitInfoViewModelBase(T order, ZalrirenDialog dialog)
        {
            Order = order;
            _zalrirenDialog = dialog;
        }

        /// <summary>
        /// 复制信息
        /// </summary>
        public string CopyString { get; protected set; }

        private T _order;
        public T Order
        {
            get { return _order; }
            set
            {
                if (_order != value)
                {
                    _order = value;
                    OnPropertyChanged(nameof(Order));
                }
            }
        }

        private ICommand _copyCommand;
        /// <summary>
        /// 复制
        /// </summary>
        public ICommand CopyCommand => _copyCommand
            ?? (_copyCommand = new RelayCommand(OnCopyCommand));

        private void OnCopyCommand()
        {
            // The text is built lazily on the first copy. Once CopyString is non-empty, later
            // copies reuse it without calling SetCopyString again.
            if (string.IsNullOrEmpty(CopyString) == true)
            {
                SetCopyString();
            }
            try
            {
                Clipboard.SetDataObject(CopyString);
            }
            catch (System.Runtime.InteropServices.COMException)
            {
                // The clipboard can be held briefly by another process and throw COMException. One
                // retry is made after 10 ms, and a second failure is swallowed.
                System.Threading.Thread.Sleep(10);
                try
                {
                    Clipboard.SetDataObject(CopyString);
                }
                catch (System.Runtime.InteropServices.COMException)
                {
                    // ignored
                }
            }
            // The success toast appears even when both clipboard attempts failed.
            ZalrirenToast.Show(null, "复制成功", Images.Success);
        }

        private ICommand _confirmCommand;
        /// <summary>
        /// 确定 指令
        /// </summary>
        public ICommand ConfirmCommand => _confirmCommand
            ?? (_confirmCommand = new RelayCommand(OnConfirmCommand));

        private void OnConfirmCommand()
        {
            _zalrirenDialog.Result = Results.OK;
            _zalrirenDialog.Close();
        }

        private ICommand _cancelCommand;
        /// <summary>
        /// 取消命令
        /// </summary>
        public ICommand CancelCommand => _cancelCommand
            ?? (_cancelCommand = new RelayCommand(OnCancelCommand));

        private void OnCancelCommand()
        {
            _zalrirenDialog.Result = Results.Cancel;
            _zalrirenDialog.Close();
        }
        /// <summary>
        /// 设置复制字符串
        /// </summary>
        public abstract void SetCopyString();
    }
}
