namespace ZALRIREN.Framework.Components
{
    using ZALRIREN.Framework.BaseControls;
    using System.Windows;
    using System.Windows.Controls;
    using ZALRIREN.Framework.Models;

    /// <summary>
    /// The search source follows SelectedTradeRivalOrigin and switches between two providers that
    /// all instances share.
    /// </summary>
    public class ZalrirenLabelTradeRival : ZalrirenLabelSearchBox
    {
        public int SelectedTradeRivalOrigin {
            get { return (int)GetValue(SelectedTradeRivalOriginProperty); }
            set { SetValue(SelectedTradeRivalOriginProperty, value); }
        }

        /// <summary>
        /// Binds two-way by default, so a binding without a Mode still writes the origin back. The
        /// default of 0 picks the out provider once the template is applied.
        /// </summary>
        public static readonly DependencyProperty SelectedTradeRivalOriginProperty =
           DependencyProperty.Register("SelectedTradeRivalOrigin", typeof(int), typeof(ZalrirenLabelTradeRival), new FrameworkPropertyMetadata(0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, SelectedTradeRivalOriginChanged));
        /// <summary>
        /// Both providers are static and shared by every instance of this control.
        /// </summary>
        static ZALRIREN.Framework.BaseControls.ISourceProvider outSourceProvider;
        static ZALRIREN.Framework.BaseControls.ISourceProvider innerSourceProvider;
        static ZalrirenLabelTradeRival()
        {
            outSourceProvider = new OutTradeRivalSourceProvider();
            innerSourceProvider = new InnerTradeRivalSourceProvider();
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalrirenLabelTradeRival), new FrameworkPropertyMetadata(typeof(ZalrirenLabelTradeRival)));
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The template part can only be found once the template has been applied, so the first
            // source is set here and not in the constructor.
            ModifySourceType(this,this.SelectedTradeRivalOrigin);
        }

        private static void SelectedTradeRivalOriginChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // A change that arrives before the template exists finds no template part, so
            // OnApplyTemplate repeats the switch with the current value.
            var control = d as ZalrirenLabelTradeRival;
            if (control != null)
            {
                control.ModifySourceType(control, (int)e.NewValue);
            }
        }
        /// <summary>
        /// The selection is cleared before the source is swapped, so an item found in one source
        /// never stays selected under the other. 0 selects the external source and 1 the internal
        /// source; any other value clears the selection and leaves the provider as it was. If the
        /// template part is missing, nothing changes. The first source, set when the template is
        /// applied, keeps the selection, so a box shown late keeps the order's value.
        /// </summary>
        void ModifySourceType(ZalrirenLabelTradeRival control, int tradeRivalOriginEnumValue)
        {
            var valueControl = control.Template?.FindName("PartName_Value", control) as ZalrirenSearchBox;
            if (valueControl != null)
            {
                if (SourceProvider != null)
                {
                    valueControl.SelectedItem = null;
                }
                if (tradeRivalOriginEnumValue == 0)
                {
                    // SetValue writes a local value, which takes precedence over any style setter
                    // for SourceProvider.
                    this.SetValue(SourceProviderProperty, outSourceProvider);
                }
                else if (tradeRivalOriginEnumValue == 1)
                {
                    this.SetValue(SourceProviderProperty, innerSourceProvider);
                }
            }
        }
    }
}
