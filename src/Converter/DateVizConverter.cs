/*
 * Shows an element only for the Character category and collapses it for every other CategoryType;
 * ConvertBack throws.
 */
using System;
using System.Globalization;
using System.Windows;

using System.Windows.Data;

using Zenvavan.TalvaVel.Tools.Model.Parameter;

namespace Zenvavan.TalvaVel.Tools.UI.Converter
{
  public class DateVizConverter : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      if (value is CategoryType type)
      {
        if (type == CategoryType.Character)
        {
          return Visibility.Visible;
        }
        else
        {
          return Visibility.Collapsed;
        }
      }

      // Input that is not a CategoryType, such as null, keeps the element visible.
      return Visibility.Visible;
    }

    public object ConvertBack(object value, Type targetTypes, object parameter, CultureInfo culture)
    {
      throw new NotImplementedException();
    }
  }
}
