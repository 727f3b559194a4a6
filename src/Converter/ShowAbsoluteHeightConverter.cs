/*
 * Shows an element only when the bound Guid equals the Guid of
 * ListOfParameters.Get.CacheAltitude0Level; ConvertBack throws.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Zenvavan.TalvaVel.Tools.Model.Parameter;

namespace Zenvavan.TalvaVel.Tools.UI.Converter
{
    public class ShowAbsoluteHeightConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is Guid guid)
            {
                // The Guid is read again from ListOfParameters.Get on each conversion.
                if (ListOfParameters.Get.CacheAltitude0Level.Guid == guid)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }

            // A non-Guid or null value collapses the element.
            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
