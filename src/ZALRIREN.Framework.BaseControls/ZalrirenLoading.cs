/*
 * A control with just a default style key and an IsOpen flag, false by default. Its template
 * decides what is drawn while the flag is set.
 */
using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Framework.BaseControls
{
    /// <summary>
    /// Loading indicator that covers its area while IsOpen is set.
    /// </summary>
    public class ZalrirenLoading : Control
    {
        public static readonly DependencyProperty IsOpenProperty =
            DependencyProperty.Register(nameof(IsOpen), typeof(bool), typeof(ZalrirenLoading), new PropertyMetadata(false));

        static ZalrirenLoading()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalrirenLoading), new FrameworkPropertyMetadata(typeof(ZalrirenLoading)));
        }

        public bool IsOpen
        {
            get { return (bool)GetValue(IsOpenProperty); }
            set { SetValue(IsOpenProperty, value); }
        }
    }
}
