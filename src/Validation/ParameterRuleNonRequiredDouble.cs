/*
 * Accepts an empty value or text that parses as a double under the invariant culture, and rejects
 * anything else with a localized message.
 */
using Zenvavan.TalvaVel.Tools.Localization;
using System.Globalization;
using System.Windows.Controls;

namespace Zenvavan.TalvaVel.Tools.UI.Validation
{
    public class ParameterRuleNonRequiredDouble : ValidationRule
    {
        public ParameterRuleNonRequiredDouble()
        {
            ValidatesOnTargetUpdated = true;
        }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // A value that is not a string becomes null here, so it counts as empty and passes.
            var inputString = value as string;
            // NumberStyles.Any allows group separators, signs and exponents, so "1,234.5" parses
            // as 1234.5 whatever the user's culture.
            if (!string.IsNullOrEmpty(inputString) && double.TryParse(inputString, NumberStyles.Any, CultureInfo.InvariantCulture, out double v))
            {
                return new ValidationResult(true, null);
            }
            else if (string.IsNullOrEmpty(inputString))
            {
                return new ValidationResult(true, null);
            }
            return new ValidationResult(false, MyAppResource.checkValueDouble);
        }
    }
}
