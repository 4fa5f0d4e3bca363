/*
 * Templated search control for choosing a counterparty. It keeps CtpyNo and MarketNo as dependency
 * properties, forwards each change to a public event, and answers ICtpyNoProvider requests for
 * CtpyNo from any thread. The constructor gives each instance a RivalTraderSourceProvider built
 * around itself and stores it in RivalSourceProvider, which the template can bind to.
 */
using ZALRIREN.Framework.BaseControls;
using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 对手交易搜索框
    /// </summary>
    public class ZalrirenRivalTraderSearchBox:Control,ICtpyNoProvider
    {
        /// <summary>
        /// The registered default is null; a default object placed in metadata would be shared by
        /// every instance, so the constructor sets one per instance instead.
        /// </summary>
        public static readonly DependencyProperty RivalSourceProviderProperty 
            = DependencyProperty.Register("RivalSourceProvider",typeof(ISourceProvider),typeof(ZalrirenRivalTraderSearchBox),new PropertyMetadata(null));
        
        /// <summary>
        /// Raised from the static property callback with that callback's sender and arguments, so
        /// handlers read OldValue and NewValue from the event args.
        /// </summary>
        public event PropertyChangedCallback AfterMarketNoChangedEvent;
        static ZalrirenRivalTraderSearchBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalrirenRivalTraderSearchBox), new FrameworkPropertyMetadata(typeof(ZalrirenRivalTraderSearchBox)));
        }
        public ZalrirenRivalTraderSearchBox()
        {
            // The provider gets this box as its argument, so each search box has a provider of its
            // own.
            RivalSourceProvider = new RivalTraderSourceProvider(this);
        }

        public ISourceProvider RivalSourceProvider {
            get { return (ISourceProvider)this.GetValue(RivalSourceProviderProperty); }
            set { this.SetValue(RivalSourceProviderProperty, value); }
        }

        public string CtpyNo
        {
            get { return (string)GetValue(CtpyNoProperty); }
            set { SetValue(CtpyNoProperty, value); }
        }
        public static readonly DependencyProperty CtpyNoProperty = DependencyProperty.Register("CtpyNo", typeof(string), typeof(ZalrirenRivalTraderSearchBox),
            new PropertyMetadata(string.Empty, AfterCtpyNoChanged));
        public int MarketNo
        {
            get { return (int)GetValue(MarketNoProperty); }
            set { SetValue(MarketNoProperty, value); }
        }
        /// <summary>
        /// MarketNo starts at 0 and CtpyNo at an empty string; WPF runs the change callbacks only
        /// when the effective value actually changes, not on a repeated set of the same value.
        /// </summary>
        public static readonly DependencyProperty MarketNoProperty = DependencyProperty.Register("MarketNo", typeof(int), typeof(ZalrirenRivalTraderSearchBox), new PropertyMetadata(0, AfterMarketNoChanged));


        /// <summary>
        /// Forwards the change to instance subscribers; with none attached the call does nothing.
        /// </summary>
        private static void AfterMarketNoChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var rivalTraderSearchBox = d as ZalrirenRivalTraderSearchBox;
            if (rivalTraderSearchBox.AfterMarketNoChangedEvent != null)
            {
                rivalTraderSearchBox.AfterMarketNoChangedEvent(d, e);
            }
        }

        public event PropertyChangedCallback AfterCtpyNoChangedEvent;
        private static void AfterCtpyNoChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var rivalTraderSearchBox = d as ZalrirenRivalTraderSearchBox;
            if (rivalTraderSearchBox.AfterCtpyNoChangedEvent != null)
            {
                rivalTraderSearchBox.AfterCtpyNoChangedEvent(d, e);
            }
        }

        /// <summary>
        /// Explicit implementation, reachable only through ICtpyNoProvider. Dispatcher.Invoke runs
        /// the read on the control's thread and blocks until it finishes, so background threads can
        /// call this; the captured result variable carries the value back.
        /// </summary>
        string ICtpyNoProvider.GetCtpyNo()
        {
            string result = null;
            Dispatcher.Invoke(() => {
                result = CtpyNo;
            });
            return result;
           
        }
    }
}
