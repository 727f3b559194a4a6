/*
 * Inverts a bound bool in one direction only, since ConvertBack throws, so it suits one-way
 * bindings.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Zenvavan.TalvaVel.Tools.UI.Converter
{
    public class BoolNegateConverter : IValueConverter
    {
        public object Convert(object value, Type targetType,
            object parameter, CultureInfo culture)
        {

            if (value is bool bValue)
            {
                if (bValue)
                {
                    return false;
                }
                else
                {
                    return true;
                }                
            }

            // A null or non-bool value gives true, the same result as a false input.
            return true;
        }
        public object ConvertBack(object value, Type targetTypes,
            object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
