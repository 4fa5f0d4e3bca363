/*
 * Lookless control that exposes a Title string and takes its visuals from a default style keyed to
 * its own type. Each instance starts with 6 units of margin above and below.
 */
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.Models;
using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Framework.Components
{
    public class ZalrirenTitleLine : Control
    {
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(ZalrirenTitleLine), new PropertyMetadata(null));

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }


        public ZalrirenTitleLine()
        {
            SetCurrentValue(MarginProperty, new Thickness(0, 6, 0, 6));
        }
        /// <summary>
        /// Overriding DefaultStyleKey makes WPF look up the implicit style for this type instead of
        /// for Control. Without a matching style in the theme the control has no template to
        /// render.
        /// </summary>
        static ZalrirenTitleLine()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalrirenTitleLine),
                new FrameworkPropertyMetadata(typeof(ZalrirenTitleLine)));
        }
    }
}
