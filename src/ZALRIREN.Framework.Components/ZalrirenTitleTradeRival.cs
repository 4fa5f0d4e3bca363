/*
 * Labelled composite that switches an embedded search box between external and internal
 * counterparty sources. SelectedTradeRivalOrigin (0 for external, 1 for internal) binds two-way by
 * default and drives ModifySourceType from its change callback. OnApplyTemplate also calls
 * ModifySourceType, because the callback has no effect while TradeRivalSearchBox is still null.
 * Both providers are static, so every instance shares the same two provider objects.
 */
using ZALRIREN.Framework.BaseControls;
using System.Windows;

namespace ZALRIREN.Framework.Components
{
	public class ZalrirenTitleTradeRival : ZalrirenLabelComponent
	{
        /// <summary>
        /// The default of 0 means a fresh control uses the external provider once OnApplyTemplate
        /// runs.
        /// </summary>
        public static readonly DependencyProperty SelectedTradeRivalOriginProperty = DependencyProperty.Register("SelectedTradeRivalOrigin", typeof(int), typeof(ZalrirenTitleTradeRival), new FrameworkPropertyMetadata(0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, SelectedTradeRivalOriginChanged));

        private static void SelectedTradeRivalOriginChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var newValue = (int)e.NewValue;


            if(d is ZalrirenTitleTradeRival targetControl)
            {
                targetControl.ModifySourceType(targetControl, newValue);
            }

        }

        /// <summary>
        /// Clears the current selection before swapping providers so an item from the other source
        /// doesn't stay selected. A value other than 0 or 1 still clears the selection but keeps
        /// the current provider. A null search box makes the call do nothing.
        /// </summary>
        private void ModifySourceType(ZalrirenTitleTradeRival control, int tradeRivalOriginEnumValue)
        {
            if(TradeRivalSearchBox != null)
            {
                TradeRivalSearchBox.SelectedItem = null;

                //外部客户
                if(tradeRivalOriginEnumValue == 0)
                {
                    TradeRivalSearchBox.SourceProvider = outSourceProvider;
                }
                //获取内部客户数据
                else if (tradeRivalOriginEnumValue == 1)
                {
                    TradeRivalSearchBox.SourceProvider = innerSourceProvider;
                }
            }
        }

        public static readonly DependencyProperty TradeRivalSearchBoxProperty =
            DependencyProperty.Register("TradeRivalSearchBox", typeof(ZalrirenSearchBox), typeof(ZalrirenTitleTradeRival), new PropertyMetadata(null, OnTradeRivalSearchBoxChanged));
        private static void OnTradeRivalSearchBoxChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {

        }

        static ZalrirenTitleTradeRival()
		{
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalrirenTitleTradeRival), new FrameworkPropertyMetadata(typeof(ZalrirenTitleTradeRival)));
            outSourceProvider = new OutTradeRivalSourceProvider();
            innerSourceProvider = new InnerTradeRivalSourceProvider();
        }

        /// <summary>
        /// Created once in the static constructor. Switching origin reassigns these same shared
        /// objects to the search box instead of creating new ones.
        /// </summary>
        private static ISourceProvider outSourceProvider;
        private static ISourceProvider innerSourceProvider;

        public ZalrirenTitleTradeRival()
		{
			SetCurrentValue(CodeTextProperty,"交易对手");
			SetCurrentValue(IsRequiredProperty,true);
            SetCurrentValue(IsTabStopProperty, false);
        }


		public ZalrirenSearchBox TradeRivalSearchBox
		{
			get { return (ZalrirenSearchBox)GetValue(TradeRivalSearchBoxProperty); }
			set { SetValue(TradeRivalSearchBoxProperty, value); }
		}

        public int SelectedTradeRivalOrigin
        {
            get => (int)GetValue(SelectedTradeRivalOriginProperty);
            set => SetValue(SelectedTradeRivalOriginProperty, value);
        }

        /// <summary>
        /// Re-applies the current origin after templating, covering a value that was set before
        /// TradeRivalSearchBox was available. This call also clears the search box's selection.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            ModifySourceType(this, this.SelectedTradeRivalOrigin);
        }
    }
}
