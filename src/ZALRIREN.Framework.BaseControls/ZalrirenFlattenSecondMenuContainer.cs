/*
 * Wraps second-level menu content and ties it to its ZalrirenFlattenMenu: a right-button release
 * closes the menu, and entering it unfixes the current item.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ZALRIREN.Framework.BaseControls
{
    /// <summary>
    /// For Clicking Root Menu
    /// </summary>
    internal class ZalrirenFlattenSecondMenuContainer : ContentControl
    {
        /// <summary>
        /// Set explicitly, not found by a tree walk; star buttons and third-level buttons read the
        /// menu from here.
        /// </summary>
        public static readonly DependencyProperty ParentMenuProperty =
            DependencyProperty.Register("ParentMenu", typeof(ZalrirenFlattenMenu), typeof(ZalrirenFlattenSecondMenuContainer), new PropertyMetadata(null));

        public ZalrirenFlattenMenu ParentMenu
        {
            get => (ZalrirenFlattenMenu)GetValue(ParentMenuProperty);
            set => SetValue(ParentMenuProperty, value);
        }

        protected override void OnPreviewMouseRightButtonUp(MouseButtonEventArgs e)
        {
            ParentMenu?.SetCurrentValue(ZalrirenFlattenMenu.IsOpenProperty, false);
            // Marking the preview event handled stops the right-button release from reaching inner
            // elements.
            e.Handled = true;
        }

        protected override void OnMouseEnter(MouseEventArgs e)
        {
            ParentMenu.UnfixCurrentItem();
        }
    }
}
