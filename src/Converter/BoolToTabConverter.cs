/*
 * Turns a bool into a KeyboardNavigationMode, so a true value takes a container out of Tab
 * navigation; ConvertBack throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Zenvavan.TalvaVel.Tools.UI.Converter
{
    public class BoolToTabConverter : IValueConverter
    {
        public object Convert(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            if (value is bool isEnabled)
            {
                if (isEnabled)
                {
                    // None stops keyboard navigation inside the container, while Once lets Tab
                    // enter it a single time.
                    return System.Windows.Input.KeyboardNavigationMode.None;
                }
                else
                {
                    return System.Windows.Input.KeyboardNavigationMode.Once;
                }
            }

            // Non-bool input, null included, falls back to Once, the same as false.
            return System.Windows.Input.KeyboardNavigationMode.Once;
        }
        public object ConvertBack(object value, Type targetTypes,
            object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
