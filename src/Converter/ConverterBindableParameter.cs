/*
 * Markup extension that combines a value binding and a parameter binding into one MultiBinding,
 * with a MultiValueConverterAdapter holding Converter as its converter.
 */
using System;
using System.Windows.Data;
using System.Windows.Markup;

namespace Zenvavan.TalvaVel.Tools.UI.Converter
{
    public class ConverterBindableParameter : MarkupExtension
    {
        public Binding Binding { get; set; }
        public IValueConverter Converter { get; set; }
        public Binding ConverterParameterBinding { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // The Bindings order fixes the order of values the adapter receives: Binding first,
            // ConverterParameterBinding second.
            var multiBinding = new MultiBinding()
            {
                Bindings = { Binding, ConverterParameterBinding }
            };
            multiBinding.Converter = new MultiValueConverterAdapter()
            {
                Converter = this.Converter
            };

            return multiBinding.ProvideValue(serviceProvider);
        }
    }
}
