/*
 * Hides an element for the Boolean and Date categories and shows it for every other CategoryType;
 * ConvertBack throws.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

using Zenvavan.TalvaVel.Tools.Model.Parameter;

namespace Zenvavan.TalvaVel.Tools.UI.Converter
{
  public class CatCodeVisConverter : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      if (value is CategoryType type)
      {
        if (type == CategoryType.Boolean || type == CategoryType.Date)
        {
          return Visibility.Collapsed;
        }
        else
        {
          return Visibility.Visible;
        }
      }

      // A value that is not a CategoryType, such as null, leaves the element visible.
      return Visibility.Visible;
    }

    public object ConvertBack(object value, Type targetTypes, object parameter, CultureInfo culture)
    {
      throw new NotImplementedException();
    }
  }
}
