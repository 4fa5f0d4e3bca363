/*
 * A menu item container that selects itself on hover and locks the selection on click by calling
 * its parent ZalrirenFlattenMenu, which unselects the previous item.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ZALRIREN.Framework.BaseControls.Media;

namespace ZALRIREN.Framework.BaseControls
{
    public class ZalrirenFlattenMenuItem : ContentControl
    {
        #region 依赖属性
        /// <summary>
        /// Set to true here on hover or click, and set back to false by Unselect or by the parent
        /// menu when it closes.
        /// </summary>
        public static readonly DependencyProperty IsSelectedProperty =
            DependencyProperty.Register("IsSelected", typeof(bool), typeof(ZalrirenFlattenMenuItem), new PropertyMetadata(false));

        public static readonly DependencyProperty IsStarMenuItemProperty =
            DependencyProperty.Register("IsStarMenuItem", typeof(bool), typeof(ZalrirenFlattenMenuItem), new PropertyMetadata(false));
        #endregion

        /// <summary>
        /// Looked up on every access by walking the visual tree, so the item must sit inside a
        /// ZalrirenFlattenMenu when the mouse handlers run.
        /// </summary>
        internal ZalrirenFlattenMenu ParentMenu => VisualUtil.FindVisualParent<ZalrirenFlattenMenu>(this);

        #region 属性
        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty, value); }
        }

        public bool IsStarMenuItem
        {
            get { return (bool)GetValue(IsStarMenuItemProperty); }
            set { SetValue(IsStarMenuItemProperty, value); }
        }
        #endregion

        static ZalrirenFlattenMenuItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalrirenFlattenMenuItem), new FrameworkPropertyMetadata(typeof(ZalrirenFlattenMenuItem)));
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            Loaded -= OnLoaded;
        }

        /// <summary>
        /// Hover selects only when the parent accepts the change, so a fixed selection stays put;
        /// ParentMenu is resolved on each call and must not be null.
        /// </summary>
        protected override void OnMouseEnter(MouseEventArgs e)
        {
            if (ParentMenu.TryChangeCurrentItem(this))
            {
                IsSelected = true;
            }
        }

        /// <summary>
        /// Called by the parent menu when another item becomes current.
        /// </summary>
        internal void Unselect()
        {
            IsSelected = false;
        }

        /// <summary>
        /// Marks itself selected before FixCurrentItem, which unselects any other current item and
        /// locks this one.
        /// </summary>
        protected override void OnMouseUp(MouseButtonEventArgs e)
        {
            IsSelected = true;
            ParentMenu.FixCurrentItem(this);
        }
    }
}
