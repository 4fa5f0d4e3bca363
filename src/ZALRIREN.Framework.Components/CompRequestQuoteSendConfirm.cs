/*
 * Hosts the request-quote confirmation view. The control's default style is keyed to its own type.
 * InitDataContext applies the template, keeps the contexts, creates a
 * CompRequestQuoteSendConfirmViewModel around this control and binds it as DataContext.
 */
using ZALRIREN.Framework.DataCenter;
using ZALRIREN.Framework.FCClientInfrastructure.Wpf;
using ZALRIREN.Framework.Models;
using Alnonex.Framework.Api;
using Alnonex.Framework.Utility;
using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Framework.Components
{
    public class CompRequestQuoteSendConfirm : UserControl
    {
        private CompRequestQuoteSendConfirmViewModel _viewModel;
        private IDataCenterContext _dataCenterContext;
        private ILoggerContext _loggerContext;
        static CompRequestQuoteSendConfirm()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CompRequestQuoteSendConfirm), new FrameworkPropertyMetadata(typeof(CompRequestQuoteSendConfirm)));
        }

        public void InitDataContext(IDataCenterContext dataCenterContext, ILoggerContext loggerContext, CompQuoteParameter compQuoteParameter)
        {
            // The template is applied first so its parts exist before the view model is handed the
            // control.
            this.ApplyTemplate();
            _dataCenterContext = dataCenterContext;
            _loggerContext = loggerContext;
            _viewModel = new CompRequestQuoteSendConfirmViewModel(this, dataCenterContext, loggerContext, compQuoteParameter);
            this.DataContext = _viewModel;
        }
    }
}
