/*
 * Maps an ItemType to a Visibility, showing a bound element only for zones; ConvertBack throws.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

using Zenvavan.TalvaVel.Tools.Area.Model;

namespace Zenvavan.TalvaVel.Tools.UI.Converter
{
    public class DataGridWidthConverter: IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is ItemType type)
            {
                // Only IfcZone shows here, unlike AreaVisibilityConverter, which also shows
                // buildings; every other item type collapses.
                if (type == ItemType.IfcZone)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }

            // Non-ItemType input, such as null, keeps the element visible.
            return Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
