using ZALRIREN.Framework.BaseControls.Media;
using System.Windows;

namespace ZALRIREN.Framework.BaseControls
{
    /// <summary>
    /// 收藏按钮, 用于确保下拉菜单中点击时不关闭
    /// </summary>
    internal class ZalrirenFlattenMenuStarButton : ZalrirenIconToggleButton
    {
        static ZalrirenFlattenMenuStarButton()
        {
            // Two-way binding by default lets the star state flow back to the bound data without a
            // binding mode in the template.
            IsCheckedProperty.OverrideMetadata(typeof(ZalrirenFlattenMenuStarButton),
                new FrameworkPropertyMetadata(default(bool),
                    FrameworkPropertyMetadataOptions.BindsTwoWayByDefault |
                    FrameworkPropertyMetadataOptions.Journal,
                    IsCheckedPropertyChangedCallback));
        }

        private static void IsCheckedPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as ZalrirenFlattenMenuStarButton)?.OnIsCheckedChanged();
        }

        /// <summary>
        /// Resolved by walking the visual tree on each access, so the button must be loaded inside
        /// a ZalrirenFlattenSecondMenuContainer.
        /// </summary>
        internal ZalrirenFlattenSecondMenuContainer ParentContainer => VisualUtil.FindVisualParent<ZalrirenFlattenSecondMenuContainer>(this);

        //Set local value will break two way binding, 
        //use SetCurrentValue and override PropertyMetadata instead
        private void OnIsCheckedChanged()
        {
            // Runs for changes coming from the bound data as well as from clicks; the menu's
            // duplicate check keeps a favourite from being added twice.
            ParentContainer.ParentMenu.OnStarChanged(DataContext as IFlattenMenuItem, IsChecked);
        }
    }
}
