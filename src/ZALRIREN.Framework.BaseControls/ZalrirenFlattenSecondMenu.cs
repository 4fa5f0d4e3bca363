/*
 * An ItemsControl for a second-level menu with its own default style key and an IsStarMenuItem
 * flag, false by default, that templates can bind to.
 */
using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Framework.BaseControls
{
    public class ZalrirenFlattenSecondMenu : ItemsControl
    {
        /// <summary>
        /// Separate from the property of the same name on ZalrirenFlattenMenuItem; nothing here
        /// links the two.
        /// </summary>
        public static readonly DependencyProperty IsStarMenuItemProperty =
            DependencyProperty.Register("IsStarMenuItem", typeof(bool), typeof(ZalrirenFlattenSecondMenu), new PropertyMetadata(false));
        public bool IsStarMenuItem
        {
            get => (bool)GetValue(IsStarMenuItemProperty);
            set => SetValue(IsStarMenuItemProperty, value);
        }
        static ZalrirenFlattenSecondMenu()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalrirenFlattenSecondMenu), new FrameworkPropertyMetadata(typeof(ZalrirenFlattenSecondMenu)));
        }
    }
}
