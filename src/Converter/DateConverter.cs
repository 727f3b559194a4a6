/*
 * Writes a newly picked date as text into the matching parameter of the registered
 * Vm_projectParameters and returns that text; in every other case it returns the first bound
 * value.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using Zenvavan.TalvaVel.Tools.Model.Parameter;
using Zenvavan.TalvaVel.Tools.Setting.ViewModel;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Messaging;

namespace Zenvavan.TalvaVel.Tools.UI.Converter
{
    public class DateConverter : IMultiValueConverter
    {
        public object Convert(object[] value, Type targetType,
            object parameter, CultureInfo culture)
        {
            // Expects the bound values in this order: current text, picked date, parameter Guid;
            // value[2] is read only once a DateTime and a registered view model are present.
            if (value[1] != null)
            {
                if (value[1] is DateTime newDate && SimpleIoc.Default.IsRegistered<Vm_projectParameters>())
                {
                    if (value[2] is Guid guid)
                    {
                        var result = SimpleIoc.Default.GetInstance<Vm_projectParameters>().Parameters.FirstOrDefault(e => e.Guid == guid);
                        if (result != null)
                        {
                            // The slash in the format is the current culture's date separator, so
                            // a period-separated culture gives dd.MM.yyyy, which Replace turns
                            // into dd/MM/yyyy.
                            result.Value = newDate.ToString("dd/MM/yyyy").Replace(".", "/");
                            return result.Value;
                        }
                    }
                }
            }

            return value[0];
        }

        public object[] ConvertBack(object value, Type[] targetTypes,
            object parameter, CultureInfo culture)
        {
            // Returns a one-element array holding the text, or an empty string for any other
            // value.
            return value is string ? new string[] { (string)value } : new string[] { string.Empty };
        }
    }
}
