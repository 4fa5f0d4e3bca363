/*
 * A toggle button used for the pager bar's buttons, adding one flag, IsPlaceHolder. The bar sets
 * it on slots 1 and 5 when they stand for skipped pages. Nothing here acts on the flag; only
 * styles or bindings can.
 */
using System.Windows;

namespace ZALRIREN.Framework.BaseControls
{
    public class ZalrirenPagerButton : ZalrirenToggleButton
    {
        static ZalrirenPagerButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalrirenPagerButton), new FrameworkPropertyMetadata(typeof(ZalrirenPagerButton)));
        }

        #region DependencyProperties

        public static readonly DependencyProperty IsPlaceHolderProperty =
            DependencyProperty.Register(
                nameof(IsPlaceHolder),
                typeof(bool),
                typeof(ZalrirenPagerButton),
                new PropertyMetadata(false));

        #endregion

        public bool IsPlaceHolder
        {
            get => (bool)GetValue(IsPlaceHolderProperty);
            set => SetValue(IsPlaceHolderProperty, value);
        }
    }
}
