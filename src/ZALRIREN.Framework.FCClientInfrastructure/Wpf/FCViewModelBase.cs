using System.Threading;
using System.Windows;
using System.Windows.Media;
using Alnonex.Framework.Api;
using ZALRIREN.Framework.Models;

namespace ZALRIREN.Framework.FCClientInfrastructure.Wpf
{
    /// <summary>
    /// 视图模型基类：属性通知、日志、视图加载与忙碌状态
    /// </summary>
    public class FCViewModelBase : ViewModelBase
    {
        /// <summary>
        /// A count, not a flag: with two runs started and one finished it is 1, and IsBusy stays
        /// true until the last ends.
        /// </summary>
        private int _busyCount;

        /// <summary>
        /// A static constructor runs once, before the first instance exists, so the handler is in
        /// place before any view model can become a DataContext.
        /// </summary>
        static FCViewModelBase()
        {
            // Every Loaded event of a view reaches OnLoaded of the view model that the view holds
            // as its DataContext.
            EventManager.RegisterClassHandler(typeof(FrameworkElement), FrameworkElement.LoadedEvent, new RoutedEventHandler(OnElementLoaded));
        }

        public FCViewModelBase(ILoggerContext loggerContext)
        {
            LoggerContext = loggerContext;
        }

        /// <summary>
        /// 日志上下文
        /// </summary>
        public ILoggerContext LoggerContext { get; }

        /// <summary>
        /// Set by subclasses once their first load has run.
        /// </summary>
        public bool IsLoaded { get; set; }

        /// <summary>
        /// True while work started through LoadingViewModelEx is running.
        /// </summary>
        public bool IsBusy => _busyCount > 0;

        /// <summary>
        /// Runs each time the bound view raises Loaded; subclasses use IsLoaded to act on the
        /// first one only.
        /// </summary>
        protected virtual void OnLoaded()
        {
        }

        internal void BeginBusy()
        {
            // Interlocked keeps the count exact if Begin and End come from different threads.
            Interlocked.Increment(ref _busyCount);
            // Raised on every call, even from 1 to 2, when IsBusy itself does not change.
            OnPropertyChanged(nameof(IsBusy));
        }

        internal void EndBusy()
        {
            // Must pair with an earlier BeginBusy; an unmatched call takes the count below zero,
            // and later runs then fail to show as busy.
            Interlocked.Decrement(ref _busyCount);
            OnPropertyChanged(nameof(IsBusy));
        }

        private static void OnElementLoaded(object sender, RoutedEventArgs e)
        {
            // Only the element that holds the view model is its view, not the children that
            // inherit the DataContext from it.
            var element = (FrameworkElement)sender;
            // An element without a visual parent counts as the view too, because the ?. yields
            // null, which differs from the view model.
            if (element.DataContext is FCViewModelBase viewModel &&
                (VisualTreeHelper.GetParent(element) as FrameworkElement)?.DataContext != viewModel)
            {
                viewModel.OnLoaded();
            }
        }
    }
}
