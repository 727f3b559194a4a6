/*
 * Maps a parameter Guid to a WPF Visibility: the Guids of the end-date, start-date and scale
 * entries in ListOfParameters.Get collapse, and any other Guid shows. Conversion is one-way, and
 * ConvertBack throws.
 */
using Zenvavan.TalvaVel.Tools.Model.Parameter;

using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Zenvavan.TalvaVel.Tools.UI.Converter
{
    public class ParameterViz_NoDateNoScale_Conveter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is Guid guid)
            {
                if (guid == ListOfParameters.Get.DateEnd.Guid || (guid == ListOfParameters.Get.DateStart.Guid) || (guid == ListOfParameters.Get.Scale.Guid))
                {
                    return Visibility.Collapsed;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
            else
            {
                // A null or non-Guid value, including a Guid held as a string, is not parsed and
                // stays visible.
                return Visibility.Visible;
            }
        }

        public object ConvertBack(object value, Type targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
