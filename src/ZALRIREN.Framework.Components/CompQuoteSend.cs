/*
 * Hosts quote entry in a UserControl whose default style is looked up by its own type.
 * InitDataContext chooses CompQuoteModifyViewModel for modifying a quote and
 * CompQuoteSendViewModel otherwise, then makes the chosen view model the DataContext.
 */
using ZALRIREN.Framework.DataCenter;
using Alnonex.Framework.Api;
using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Framework.Components
{
    public class CompQuoteSend : UserControl
    {
        static CompQuoteSend()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CompQuoteSend), new FrameworkPropertyMetadata(typeof(CompQuoteSend)));
        }

        CompQuoteSendViewModelBase _viewModel;
        IDataCenterContext _dataCenterContext;
        ILoggerContext _loggerContext;
        public void InitDataContext(IDataCenterContext dataCenterContext, ILoggerContext loggerContext, CompQuoteParameter compQuoteParameter)
        {
            // The template is applied before any view model is built, so it is already in place
            // when the view model receives this control.
            this.ApplyTemplate();
            _dataCenterContext = dataCenterContext;
            _loggerContext = loggerContext;
            switch (compQuoteParameter.BusinessType)
            {
                // 新建报价
                case QuoteBusinessType.Create:
                    _viewModel = new CompQuoteSendViewModel(this, dataCenterContext, loggerContext, compQuoteParameter);
                    break;
                // 报价单修改
                case QuoteBusinessType.Modify:
                    _viewModel= new CompQuoteModifyViewModel(this, dataCenterContext, loggerContext, compQuoteParameter);
                    break;
                // Any other business type falls back to the create view model.
                default:
                    _viewModel = new CompQuoteSendViewModel(this, dataCenterContext, loggerContext, compQuoteParameter);
                    break;
            }
            
            this.DataContext = _viewModel;
        }
    }
}
