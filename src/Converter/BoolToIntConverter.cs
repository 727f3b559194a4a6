using System;
using System.Globalization;
using System.Windows.Data;

namespace Zenvavan.TalvaVel.Tools.UI.Converter
{
    /// <summary>
    /// Bridges a "0"/"1" string value and a checkbox bool, and passes any other type through
    /// unchanged in both directions.
    /// </summary>
    public class BoolToIntConverter : IValueConverter
    {
        public object Convert(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            var param = value as string;
            if (value is string)
            {
                // Only the exact text "0" is false; "", "no" or any other string reads as true.
                if (param == "0")
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            return value;
        }
        public object ConvertBack(object value, Type targetTypes,
            object parameter, CultureInfo culture)
        {
            // A round trip changes a non-"0" string such as "2" into "1".
            var isEnabled = value is bool ? (bool)value : false;
            if (value is bool)
            {
                if (isEnabled)
                {
                    return "1";
                }
                else
                {
                    return "0";
                }
            }
            return value;
        }
    }
}
