using System;
using System.Globalization;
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

        /// <summary>A fresh row of this parameter, without a value.</summary>
        public Parameter Copy() => new Parameter(Guid, Name, ParameterType, Required);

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
