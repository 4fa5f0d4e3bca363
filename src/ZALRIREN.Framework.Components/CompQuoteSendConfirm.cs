/*
 * Hosts the quote-send confirmation view. The control's default style is keyed to its own type.
 * InitDataContext applies the template, keeps the two contexts, builds a
 * CompQuoteSendConfirmViewModel around this control and sets it as DataContext. The file also
 * defines event args that carry a selected QueryOrder.
 */
using ZALRIREN.Framework.DataCenter;
using ZALRIREN.Framework.FCClientInfrastructure.Wpf;
using ZALRIREN.Framework.Models;
using Alnonex.Framework.Api;
using Alnonex.Framework.Utility;
using System;
using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Framework.Components
{
    public class CompQuoteSendConfirm : UserControl
    {
        private CompQuoteSendConfirmViewModel _viewModel;
        private IDataCenterContext _dataCenterContext;
        private ILoggerContext _loggerContext;
        static CompQuoteSendConfirm()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CompQuoteSendConfirm), new FrameworkPropertyMetadata(typeof(CompQuoteSendConfirm)));
        }

        public void InitDataContext(IDataCenterContext dataCenterContext, ILoggerContext loggerContext, CompQuoteParameter compQuoteParameter)
        {
            // The template is applied before the view model is built, so its named parts exist
            // when the view model receives the control.
            this.ApplyTemplate();
            _dataCenterContext = dataCenterContext;
            _loggerContext = loggerContext;
            _viewModel = new CompQuoteSendConfirmViewModel(this, dataCenterContext, loggerContext, compQuoteParameter);
            this.DataContext = _viewModel;
        }
    }

    public class SelectedOrderChangedEventArgs : EventArgs
    {
        public SelectedOrderChangedEventArgs(QueryOrder selectedOrder)
        {
            this.SelectedOrder = selectedOrder;
        }

        /// <summary>
        /// The setter is private, so the selected order is fixed once the args are created.
        /// </summary>
        public QueryOrder SelectedOrder { get; private set; }
    }
}
