using System;
using System.Globalization;
using System.Windows.Data;

namespace Zenvavan.TalvaVel.Tools.UI.Converter
{
    /// <summary>
    /// Shows "unknown" for a null or empty path string; other strings and non-string values pass
    /// through.
    /// </summary>
    public class PathConverter : IValueConverter
    {
        public object Convert(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            var isEnabled = value as string;
            if (value is string)
            {
                if(string.IsNullOrEmpty(isEnabled))
                {
                    return "unknown";
                }
                else
                {
                    return isEnabled;
                }
            }
            return value;
        }
        public object ConvertBack(object value, Type targetTypes,
            object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
