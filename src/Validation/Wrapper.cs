/*
 * Holds the bound parameter Guid string for the validation rules. As a DependencyObject,
 * ParameterGuid can be a binding target, which a plain ValidationRule property cannot. It defaults
 * to empty.
 */
using System.Windows;

namespace Zenvavan.TalvaVel.Tools.UI.Validation
{
    public class Wrapper : DependencyObject
    {
        public string ParameterGuid
        {
            get { return (string)GetValue(ParameterGuidProperty); }
            set { SetValue(ParameterGuidProperty, value); }
        }

        public static readonly DependencyProperty ParameterGuidProperty =
            DependencyProperty.Register("ParameterGuid",
            typeof(string),
            typeof(Wrapper),
            new FrameworkPropertyMetadata(string.Empty));
    }
}
