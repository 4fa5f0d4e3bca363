/*
 * A HeaderedItemsControl for third-level groups whose generated containers are
 * ZalrirenFlattenThirdMenuItem, each styled by its own default style key.
 */
using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Framework.BaseControls
{
    public class ZalrirenFlattenThirdMenu : HeaderedItemsControl
    {
        static ZalrirenFlattenThirdMenu()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalrirenFlattenThirdMenu), new FrameworkPropertyMetadata(typeof(ZalrirenFlattenThirdMenu)));
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new ZalrirenFlattenThirdMenuItem();
        }
    }
}
