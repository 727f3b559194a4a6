/*
 * Shows an element only when the bound CategoryType matches one of two category names given as the
 * converter parameter; ConvertBack throws.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

using Zenvavan.TalvaVel.Tools.Model.Parameter;

namespace Zenvavan.TalvaVel.Tools.UI.Converter
{
  public class CatParamVisConverter : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      var param = parameter as string;
      if (value is CategoryType type)
      {
        if (param != null)
        {
          // The parameter needs a hyphen, as in "Boolean-Date", giving two names compared against
          // the enum's ToString text; parts after the second are ignored.
          var categories = param.Split('-');
          if (type.ToString() == categories[0] || type.ToString() == categories[1])
          {
            return Visibility.Visible;
          }
          else
          {
            return Visibility.Collapsed;
          }
        }
      }
      // Without a string parameter or a CategoryType value, the element stays visible.
      return Visibility.Visible;
    }

    public object ConvertBack(object value, Type targetTypes, object parameter, CultureInfo culture)
    {
      throw new NotImplementedException();
    }
  }
}
