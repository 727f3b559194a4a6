/*
 * Shows an element only when the bound ItemType is IfcSpace and collapses it for every other item
 * type; ConvertBack throws.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

using Zenvavan.TalvaVel.Tools.Area.Model;

namespace Zenvavan.TalvaVel.Tools.UI.Converter
{
    public class ScheduleVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is ItemType type)
            {
                if (type == ItemType.IfcSpace)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }

            // Input that is not an ItemType, such as null, leaves the element visible rather than
            // collapsed.
            return Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
