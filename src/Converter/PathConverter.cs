/*
 * Replaces an empty path string with the text "unknown" for display and leaves other strings as
 * they are; ConvertBack throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Zenvavan.TalvaVel.Tools.UI.Converter
{
    public class PathConverter : IValueConverter
    {
        public object Convert(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            if (value is string path)
            {
                if(string.IsNullOrEmpty(path))
                {
                    return "unknown";
                }
                else
                {
                    return path;
                }
            }
            // Null and non-string values are returned unchanged, because a null path never matches
            // the string pattern above.
            return value;
        }
        public object ConvertBack(object value, Type targetTypes,
            object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
