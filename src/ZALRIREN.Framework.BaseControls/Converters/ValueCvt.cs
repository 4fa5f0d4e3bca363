using System;
using System.Globalization;
using System.Windows.Data;

namespace ZALRIREN.Framework.BaseControls.Converters
{
    /// <summary>
    /// Base of one-way converters, typed by the converter itself.
    /// </summary>
    public abstract class ValueCvt<T> : IValueConverter where T : ValueCvt<T>
    {
        /// <summary>
        /// Derived converters implement only this direction. The constraint ties T to the
        /// converter's own type.
        /// </summary>
        public abstract object Convert(object value, Type targetType, object parameter, CultureInfo culture);

        /// <summary>
        /// The converters only convert one way; a value coming back leaves the source unchanged.
        /// </summary>
        public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
