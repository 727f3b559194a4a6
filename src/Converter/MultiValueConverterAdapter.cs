using System;
using System.Globalization;
using System.Windows.Data;

namespace Zenvavan.TalvaVel.Tools.UI.Converter
{
    /// <summary>
    /// Lets an IValueConverter serve a MultiBinding whose second binding is the converter's
    /// parameter (see ConverterBindableParameter).
    /// </summary>
    public class MultiValueConverterAdapter : IMultiValueConverter
    {
        public IValueConverter Converter { get; set; }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
            => Converter.Convert(values[0], targetType, values[1], culture);

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
            => new[] { Converter.ConvertBack(value, targetTypes[0], null, culture) };
    }
}
