/*
 * Converts between a text flag and a bool in both directions: Convert reads a string, and
 * ConvertBack writes "1" or "0".
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Zenvavan.TalvaVel.Tools.UI.Converter
{
    public class BoolToIntConverter : IValueConverter
    {
        public object Convert(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            if (value is string text)
            {
                // Only the exact text "0" gives false; "1", an empty string or any other text
                // gives true.
                if (text == "0")
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            // Values that are not strings, including null, pass through unchanged, as they do in
            // ConvertBack for non-bool values.
            return value;
        }
        public object ConvertBack(object value, Type targetTypes,
            object parameter, CultureInfo culture)
        {
            if (value is bool isEnabled)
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
