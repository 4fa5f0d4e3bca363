/*
 * A WPF control that takes a quoted product's code, name and market through a bindable ProductInfo
 * property and passes each new value to a view model it creates for itself. The constructor
 * installs that view model as DataContext, and the change callback looks it up there. If a caller
 * replaces the DataContext, changes are no longer forwarded.
 */
using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Framework.Components
{
    public class CompBidOffer : Control
    {
        private CompBidOfferViewModel _viewModel;
        #region ProductInfo 属性

        public static readonly DependencyProperty ProductInfoProperty = DependencyProperty.Register(
            "ProductInfo", typeof(QuoteProductInfo), typeof(CompBidOffer), new PropertyMetadata(null, OnProductInfoChanged));

        public QuoteProductInfo ProductInfo
        {
            get { return (QuoteProductInfo)GetValue(ProductInfoProperty); }
            set { SetValue(ProductInfoProperty, value); }
        }

        /// <summary>
        /// Runs only when the value actually changes. The default is null, so a control whose
        /// ProductInfo is never set never notifies its view model.
        /// </summary>
        private static void OnProductInfoChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var view = d as CompBidOffer;
            if (view == null)
            {
                return;
            }

            var viewModel = view.DataContext as CompBidOfferViewModel;
            if (viewModel == null)
            {
                return;
            }

            // NewValue may be null when the property is cleared, and the view model receives that
            // null unchanged.
            viewModel.OnProductInfoChanged(e.NewValue as QuoteProductInfo);
        }

        #endregion ProductInfo 属性

        static CompBidOffer()
        {
            // Points the default style key at this type, so the control takes the style defined
            // for CompBidOffer instead of the one for Control.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(CompBidOffer), new FrameworkPropertyMetadata(typeof(CompBidOffer)));
        }

        public CompBidOffer()
        {
            _viewModel = new CompBidOfferViewModel();
            DataContext = _viewModel;
        }
    }

    /// <summary>
    /// 商品信息
    /// </summary>
    public class QuoteProductInfo
    {
        /// <summary>
        /// 代码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 合约名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 市场代码
        /// </summary>
        public string Market { get; set; }
    }
}
