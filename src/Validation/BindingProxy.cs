using System.Windows;

namespace Zenvavan.TalvaVel.Tools.UI.Validation
{
    /// <summary>
    /// Carries a row's data into a resource, so a rule's Wrapper, which is outside the visual
    /// tree, can bind to it.
    /// </summary>
    public class BindingProxy : Freezable
    {
        public static readonly DependencyProperty DataProperty =
            DependencyProperty.Register(nameof(Data), typeof(object), typeof(BindingProxy));

        public object Data
        {
            get => GetValue(DataProperty);
            set => SetValue(DataProperty, value);
        }

        protected override Freezable CreateInstanceCore() => new BindingProxy();
    }
}
