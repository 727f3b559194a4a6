using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Autodesk.Revit.DB;
using GalaSoft.MvvmLight;
using Zenvavan.Service;

namespace Zenvavan.TalvaVel.Tools.Model.Parameter
{
    public enum ParameterType { Text, Integer, Number, Length }

    /// <summary>One shared parameter as a settings window shows it, its value as text.</summary>
    public class Parameter : ObservableObject
    {
        private string value;

        public Parameter(Guid guid, string name, ParameterType parameterType, bool required)
        {
            Guid = guid;
            Name = name;
            ParameterType = parameterType;
            Required = required;
        }

        public Guid Guid { get; }
        public string Name { get; }
        public ParameterType ParameterType { get; }
        public bool Required { get; }

        /// <summary>True while the edited elements hold different values and none was typed.</summary>
        public bool IsDifferentValues { get; set; }

        public string Value
        {
            get => value;
            set
            {
                if (this.value == value) return;
                this.value = value;
                IsDifferentValues = false;
                RaisePropertyChanged();
            }
        }

        /// <summary>Fresh rows of the list with the elements' values; mixed values are marked and left empty.</summary>
        public static List<Parameter> Read(IEnumerable<Parameter> list, ICollection<Element> elements)
            => list.Select(template =>
            {
                var p = new Parameter(template.Guid, template.Name, template.ParameterType, template.Required);
                var values = elements.Select(p.ReadFrom).Distinct().ToList();
                p.Value = values.Count == 1 ? values[0] : null;
                p.IsDifferentValues = values.Count > 1;
                return p;
            }).ToList();

        /// <summary>Writes every value that is not an untouched mixed one to each element.</summary>
        public static void Write(IEnumerable<Parameter> parameters, IEnumerable<Element> elements)
        {
            foreach (var element in elements)
                foreach (var p in parameters.Where(p => !p.IsDifferentValues))
                    p.WriteTo(element);
        }

        /// <summary>The element's value of this parameter as text, or null when it has none.</summary>
        public string ReadFrom(Element element)
        {
            var p = Utility.GetParameter2(element, Guid);
            if (p == null || !p.HasValue) return null;
            switch (p.StorageType)
            {
                case StorageType.Integer: return p.AsInteger().ToString(CultureInfo.InvariantCulture);
                case StorageType.Double: return p.AsDouble().ToString(CultureInfo.InvariantCulture);
                default: return p.AsString();
            }
        }

        /// <summary>Writes the value to the element; empty text clears a text parameter only.</summary>
        public void WriteTo(Element element)
        {
            var p = Utility.GetParameter2(element, Guid);
            if (p == null) return;
            var text = value?.Replace(CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator, string.Empty)
                .Replace(" ", string.Empty).Replace(',', '.');
            switch (p.StorageType)
            {
                case StorageType.Integer:
                    if (int.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out int i)) p.Set(i);
                    break;
                case StorageType.Double:
                    if (double.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out double d)) p.Set(d);
                    break;
                default:
                    p.Set(value ?? string.Empty);
                    break;
            }
        }
    }
}
