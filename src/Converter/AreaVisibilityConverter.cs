/*
 * Maps an ItemType to a Visibility so that a bound element shows only for zones and buildings;
 * ConvertBack is not supported and throws.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

using Zenvavan.TalvaVel.Tools.Area.Model;

namespace Zenvavan.TalvaVel.Tools.UI.Converter
{
    public class AreaVisibilityConverter: IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is ItemType type)
            {
                // Zones and buildings are the only item types that show; every other item type
                // collapses, which also frees its layout space.
                if (type == ItemType.IfcZone || type == ItemType.IfcBuilding)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }

            // A value that is not an ItemType, such as null, leaves the element visible.
            return Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
