/*
 * Search box titled with the own-side label. Its ExecuteSourceProvider receives this control and
 * can read PortfolioId from it through IPortfolioIdProvider.
 */
using ZALRIREN.Framework.BaseControls;
using System.Windows;

namespace ZALRIREN.Framework.Components
{


    public class ZalrirenTitleExecuteSearchBox : ZalrirenTitleSearchBox, IPortfolioIdProvider
    {
        public static readonly DependencyProperty PortfolioIdProperty = DependencyProperty.Register("PortfolioId", typeof(string), typeof(ZalrirenTitleExecuteSearchBox), new PropertyMetadata(null));

        public string PortfolioId
        {
            get => (string)GetValue(PortfolioIdProperty);
            set => SetValue(PortfolioIdProperty, value);
        }

        public ZalrirenTitleExecuteSearchBox()
		{
			SetCurrentValue(TitlePartProperty,"本方");
            var sourceProvider = new ExecuteSourceProvider(this);
            SourceProvider = sourceProvider;
        }

        /// <summary>
        /// Reads PortfolioId through Dispatcher.Invoke so that it is read on the UI thread even
        /// when called from a worker thread. The caller blocks until the UI thread runs the
        /// delegate.
        /// </summary>
        public string GetPortfolioId()
        {
            string targetPortfolioId = null;
            Dispatcher.Invoke(() =>
            {
                targetPortfolioId = PortfolioId;
            });
            return targetPortfolioId;
        }
    }
}
