using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace ZALRIREN.Framework.BaseControls.Converters
{
    /// <summary>
    /// Base of one-way converters, typed by the converter itself so that XAML can use it as a
    /// markup extension that hands out one shared instance.
    /// </summary>
    public abstract class ValueCvt<T> : MarkupExtension, IValueConverter where T : ValueCvt<T>, new()
    {
        private static T _instance;

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return _instance ?? (_instance = new T());
        }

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
