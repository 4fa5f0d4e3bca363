/*
 * WPF value converter that turns a filter string into the space-separated extensions
 * UploaderFilter finds in it, for display; any non-string value, including null, is returned
 * unchanged.
 */
using System;
using System.Windows.Controls;

namespace ZALRIREN.Framework.Components
{
    public class FilterStrToFilterFormatStrCvt : ZALRIREN.Framework.BaseControls.Converters.ValueCvt<FilterStrToFilterFormatStrCvt>
    {
        public override object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var filter = value as string;
            if (null != filter)
            {
                return new MultiFileDragger.UploaderFilter(filter).GetSupportFormatStr();
            }
            return value;
        }
    }
}
