/*
 * Shows an element only when the bound Guid equals the Guid of
 * ListOfParameters.Get.CacheNameFloor, which NameTipParameterConverter also checks; ConvertBack
 * throws.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Zenvavan.TalvaVel.Tools.Model.Parameter;

namespace Zenvavan.TalvaVel.Tools.UI.Converter
{
    public class ShowNameFloorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is Guid guid)
            {
                // The Guid is read from ListOfParameters.Get on each conversion.
                if (ListOfParameters.Get.CacheNameFloor.Guid == guid)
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
