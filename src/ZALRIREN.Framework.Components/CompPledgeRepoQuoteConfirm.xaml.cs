/*
 * Hosts the pledge repo quote confirmation view as a templated control whose default style is
 * looked up by its own type. Callers must call InitDataContext before the view can bind. That call
 * builds the template, keeps the data-center and logger contexts, creates a view model over this
 * control and the quote parameter, and binds it.
 */
using ZALRIREN.Framework.DataCenter;
using Alnonex.Framework.Api;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 质押式报价确认
    /// </summary>
    public class CompPledgeRepoQuoteConfirm : UserControl
    {
        static CompPledgeRepoQuoteConfirm()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CompPledgeRepoQuoteConfirm), new FrameworkPropertyMetadata(typeof(CompPledgeRepoQuoteConfirm)));
        }

        #region 内部成员
        private CompPledgeRepoQuoteConfirmViewModel _viewModel;

        private IDataCenterContext _dataCenterContext;
        private ILoggerContext _loggerContext;


        #endregion

        #region 初始化
        /// <summary>
        /// 初始化页面数据 
        /// </summary>
        /// <param name="dataCenterContext"></param>
        /// <param name="loggerContext"></param>
        /// <param name="compQuoteParameter"></param>
        public void InitDataContext(IDataCenterContext dataCenterContext, ILoggerContext loggerContext, CompQuoteParameter compQuoteParameter)
        {
            // Applying the template first builds the visual tree before the view model, which is
            // handed this control, is created.
            this.ApplyTemplate();

            _dataCenterContext = dataCenterContext;
            _loggerContext = loggerContext;

            _viewModel = new CompPledgeRepoQuoteConfirmViewModel(this, dataCenterContext, loggerContext, compQuoteParameter);

            // Each call replaces DataContext, so calling again rebinds the view to a fresh view
            // model.
            this.DataContext = _viewModel;
        }

        #endregion



    }
}
