/*
 * Shows an element only when the bound ProjectType's name equals the string converter parameter;
 * ConvertBack throws.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

using Zenvavan.TalvaVel.Tools.Model;

namespace Zenvavan.TalvaVel.Tools.UI.Converter
{
  public class ProjectVisConverter : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      var param = parameter as string;
      if (value is ProjectType type)
      {
        if (param != null)
        {
          // Compares the enum's ToString text to the parameter exactly, including case.
          if (type.ToString() == param)
          {
            return Visibility.Visible;
          }
          else
          {
            return Visibility.Collapsed;
          }
        }
      }
      // A missing parameter or a non-ProjectType value leaves the element visible.
      return Visibility.Visible;
    }

    public object ConvertBack(object value, Type targetTypes, object parameter, CultureInfo culture)
    {
      throw new NotImplementedException();
    }
  }
}
