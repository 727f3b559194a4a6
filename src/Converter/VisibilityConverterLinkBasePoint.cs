/*
 * Shows an element only when the bound Vm_groupProperty.PointType is Coordinate; any other point
 * type collapses it, and ConvertBack throws.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

using Zenvavan.TalvaVel.Tools.Area.ViewModel;

namespace Zenvavan.TalvaVel.Tools.UI.Converter
{
    public class VisibilityConverterLinkBasePoint : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is Vm_groupProperty.PointType type)
            {
                if (type == Vm_groupProperty.PointType.Coordinate)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }

            // Values that are not a PointType, null included, also collapse the element.
            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
