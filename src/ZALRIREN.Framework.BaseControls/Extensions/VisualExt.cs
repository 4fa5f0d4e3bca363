/*
 * Declares two attached brush properties, SelectedBack and SelectedFore, that any element can
 * carry so its template can bind its selected-state colours to them. Both default to null, so an
 * element that sets neither gives its template null brushes.
 */
using System.Windows;
using System.Windows.Media;

namespace ZALRIREN.Framework.BaseControls.Extensions
{
    /// <summary>
    /// Colours that a control's template uses for its selected state.
    /// </summary>
    public static class VisualExt
    {
        /// <summary>
        /// Registered without the Inherits option, so the value is read from the element itself and
        /// not from its ancestors.
        /// </summary>
        public static readonly DependencyProperty SelectedBackProperty =
            DependencyProperty.RegisterAttached("SelectedBack", typeof(Brush), typeof(VisualExt), new PropertyMetadata(null));

        public static readonly DependencyProperty SelectedForeProperty =
            DependencyProperty.RegisterAttached("SelectedFore", typeof(Brush), typeof(VisualExt), new PropertyMetadata(null));

        /// <summary>
        /// This Get and Set pair is what lets XAML read and write the attached property; the cast
        /// holds because the registration types the property as Brush.
        /// </summary>
        public static Brush GetSelectedBack(DependencyObject obj)
        {
            return (Brush)obj.GetValue(SelectedBackProperty);
        }

        public static void SetSelectedBack(DependencyObject obj, Brush value)
        {
            obj.SetValue(SelectedBackProperty, value);
        }

        public static Brush GetSelectedFore(DependencyObject obj)
        {
            return (Brush)obj.GetValue(SelectedForeProperty);
        }

        public static void SetSelectedFore(DependencyObject obj, Brush value)
        {
            obj.SetValue(SelectedForeProperty, value);
        }
    }
}
