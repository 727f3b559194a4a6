/*
 * Shows an element only when the bound ItemType is IfcBuilding and collapses it for any other item
 * type; ConvertBack throws.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

using Zenvavan.TalvaVel.Tools.Area.Model;

namespace Zenvavan.TalvaVel.Tools.UI.Converter
{
    public class DeleteBuildingVisibilityConverter: IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is ItemType type)
            {
                if (type == ItemType.IfcBuilding)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }

            // Unlike most of the ItemType converters here, a non-ItemType or null value collapses
            // the element, so it stays hidden until a building is bound.
            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
