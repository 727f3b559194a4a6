/*
 * Returns a bool that is false only when the bound Guid is the Guid of
 * ListOfParameters.Get.CacheNameFloor and the bound parameter sequence holds more than one item;
 * ConvertBack throws.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using System.Windows.Data;

using Zenvavan.TalvaVel.Tools.Model.Parameter;

namespace Zenvavan.TalvaVel.Tools.UI.Converter
{
    public class NameTipParameterConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values[0] is Guid guid &&
                values[1] is IEnumerable<Parameter> parameters)
            {
                // Count() enumerates the whole sequence, and zero or one parameters give true even
                // for that Guid.
                if (guid == ListOfParameters.Get.CacheNameFloor.Guid &&
                    parameters.Count() > 1)
                {
                    return false;
                }

                return true;
            }

            // Values of any other types, null included, also give true.
            return true;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
