/*
 * A button for third-level entries that closes the owning ZalrirenFlattenMenu before running the
 * normal click, and carries an IsStared flag for templates.
 */
using ZALRIREN.Framework.BaseControls.Media;
using System;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;

namespace ZALRIREN.Framework.BaseControls
{
    public class ZalrirenFlattenThirdMenuItemButton : Button
    {
        public static readonly DependencyProperty IsStaredProperty =
            DependencyProperty.Register("IsStared", typeof(bool), typeof(ZalrirenFlattenThirdMenuItemButton), new PropertyMetadata(false));
        public bool IsStared
        {
            get { return (bool)GetValue(IsStaredProperty); }
            set { SetValue(IsStaredProperty, value); }
        }

        static ZalrirenFlattenThirdMenuItemButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalrirenFlattenThirdMenuItemButton), new FrameworkPropertyMetadata(typeof(ZalrirenFlattenThirdMenuItemButton)));
        }
        protected override void OnClick()
        {
            // The menu is found through the ParentMenu of the nearest
            // ZalrirenFlattenSecondMenuContainer ancestor; with no such ancestor or with
            // ParentMenu unset, the click throws and base.OnClick never runs.
            var parent = VisualUtil.FindVisualParent<ZalrirenFlattenSecondMenuContainer>(this)?.ParentMenu;
            if (parent == null)
            {
                throw new Exception("ZalrirenFlattenSecondMenuContainer not found in the visual tree of ZalrirenFlattenMenu or ParentMenu of it is not set");
            }
            // Closing first means the menu's IsOpen handler clears the selection before any Click
            // handlers or Command run.
            parent.SetCurrentValue(ZalrirenFlattenMenu.IsOpenProperty, false);
            base.OnClick();
        }
    }
}
