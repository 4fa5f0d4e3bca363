/*
 * A content container for one third-level entry; it only points its default style lookup at its
 * own type.
 */
using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Framework.BaseControls
{
    public class ZalrirenFlattenThirdMenuItem : ContentControl
    {
        static ZalrirenFlattenThirdMenuItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalrirenFlattenThirdMenuItem), new FrameworkPropertyMetadata(typeof(ZalrirenFlattenThirdMenuItem)));
        }
    }
}
