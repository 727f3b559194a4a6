/*
 * Validates a bound value the same way as the required rule, but it accepts empty input and never
 * writes to the view model's error list. Validate resolves the view model from SimpleIoc and finds
 * the parameter by Wrapper.ParameterGuid. For single-valued parameters, required or not, it runs
 * the area ID uniqueness check in CheckIdNumber. It then accepts text that is null, empty, or
 * parses for Integer, Number and Length. Other types pass, except OldFloorElevation on the area
 * view model, which must be empty or numeric.
 */
using Autodesk.Revit.DB;

using Zenvavan.TalvaVel.Tools.Localization;
using Zenvavan.TalvaVel.Tools.Model.Parameter;
using Zenvavan.TalvaVel.Tools.Setting.ViewModel;

using GalaSoft.MvvmLight.Ioc;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Zenvavan.TalvaVel.Tools.UI.Validation
{
    public class ParameterRuleNonRequired : ValidationRule
    {
        public ParameterRuleNonRequired()
        {
            // Also runs the rule on source-to-target updates, so a loaded value is checked at
            // once.
            this.ValidatesOnTargetUpdated = true;
        }
        public Wrapper Wrapper { get; set; }
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            try
            {
                // A null value or any other type becomes null content, which every branch below
                // accepts because empty text is valid here.
                if (value is string content) { }
                else if (value is Model.Parameter.Category category)
                {
                    content = category.Name;
                }
                else
                {
                    content = null;
                }
                string guid = Wrapper.ParameterGuid;

                Model.Parameter.Parameter p = null;
                Vm_parameters vm = null;


                if (SimpleIoc.Default.IsRegistered<Vm_projectParameters>())
                {
                    vm = SimpleIoc.Default.GetInstance<Vm_projectParameters>();
                }
                else if (SimpleIoc.Default.IsRegistered<Vm_areaParameters>())
                {
                    vm = SimpleIoc.Default.GetInstance<Vm_areaParameters>();
                }
                else if (SimpleIoc.Default.IsRegistered<Vm_viewParameters>())
                {
                    vm = SimpleIoc.Default.GetInstance<Vm_viewParameters>();
                }
                // An unknown or empty Guid string, or the IsDifferentValues flag, leads to the
                // final else and a pass.
                p = vm.Parameters.FirstOrDefault(e => e.Guid.ToString().ToUpper() == guid.ToUpper());

                if (p != null && !p.IsDifferentValues)
                {
                    // A duplicate ID is returned as a failure here without any errors.Validate
                    // call, so the error list is not updated.
                    var checkIdNumber = this.CheckIdNumber(vm, p, content);
                    if (checkIdNumber != null)
                    {
                        return checkIdNumber;
                    }
                    switch (p.ParameterType)
                    {
                        case ParameterType.Integer:
                            int i = 0;
                            // The normalization matches the required rule. Empty text passes
                            // before any parse, "12,0" becomes "12.0" and passes, and "12,5"
                            // fails.
                            var text1 = content?
                                .Replace(System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberGroupSeparator, string.Empty)
                                .Replace(" ", string.Empty)
                                .Replace(',', '.');
                            bool isInt = string.IsNullOrEmpty(text1) || int.TryParse(text1, NumberStyles.Any,
                                   CultureInfo.InvariantCulture, out i);
                            return isInt == true ? new ValidationResult(true, null) : new ValidationResult(false, MyAppResource.checkValueInt);
                        case ParameterType.Number:
                            double d = 0;
                            var text2 = content?
                                .Replace(System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberGroupSeparator, string.Empty)
                                .Replace(" ", string.Empty)
                                .Replace(',', '.');

                            // The IsNullOrEmpty check short-circuits, so TryParse runs only on
                            // non-empty text. For example, "2,5" becomes "2.5" and passes.
                            bool isDouble = string.IsNullOrEmpty(text2) || double.TryParse(text2, NumberStyles.Any,
                                   CultureInfo.InvariantCulture, out d);
                            return isDouble == true ? new ValidationResult(true, null) : new ValidationResult(false, MyAppResource.checkValueDouble);
                        case ParameterType.Length:
                            double l = 0;
                            var text3 = content?
                                .Replace(System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberGroupSeparator, string.Empty)
                                .Replace(" ", string.Empty)
                                .Replace(',', '.');
                            bool isL = string.IsNullOrEmpty(text3) || double.TryParse(text3, NumberStyles.Any,
                                   CultureInfo.InvariantCulture, out l);
                            return isL == true
                                ? new ValidationResult(true, null)
                                : new ValidationResult(false, MyAppResource.checkValueDouble);
                        case ParameterType.Text:
                        // Text and any unlisted type accept anything, except OldFloorElevation on
                        // the area view model, which gets the empty-or-number check.
                        default:
                            if (vm is Vm_areaParameters)
                            {
                                if (p.Guid == ListOfParameters.Get.OldFloorElevation.Guid)
                                {
                                    double h = 0;
                                    var text4 = content?
                                        .Replace(System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberGroupSeparator, string.Empty)
                                        .Replace(" ", string.Empty)
                                        .Replace(',', '.');
                                    bool isH = string.IsNullOrEmpty(text4) || double.TryParse(text4, NumberStyles.Any,
                                           CultureInfo.InvariantCulture, out h);
                                    return isH == true
                                        ? new ValidationResult(true, null)
                                        : new ValidationResult(false, MyAppResource.checkValueDouble);
                                }
                                else
                                {
                                    return new ValidationResult(true, null);
                                }
                            }
                            else
                            {
                                return new ValidationResult(true, null);
                            }
                    }
                }
                else
                {
                    return new ValidationResult(true, null);
                }
            }
            catch (Exception e)
            {
                // An exception is shown to the user and the value is accepted, so a failure inside
                // validation never blocks input.
                MessageBox.Show(e.GetBaseException() + e.Message + e.StackTrace);
                return new ValidationResult(true, null);
            }
        }
        /// <summary>
        /// Fails when the text, read as an integer with the current culture, equals the IdNumber of
        /// another area in the area view model's view. Otherwise it returns null, and the type
        /// checks run. Only the IdNumber parameter on the area view model is checked.
        /// </summary>
        private ValidationResult CheckIdNumber(Vm_parameters vm, Model.Parameter.Parameter tp, string st)
        {
            if (vm is Vm_areaParameters ap && tp.Guid == ListOfParameters.Get.IdNumber.Guid)
            {
                if (ap.View != null)
                {
                    // Gathers area elements visible in the view, then removes those listed in
                    // AreaIds, so the value is compared only against the remaining areas.
                    var areas = new FilteredElementCollector(ap.Docs.Doc, ap.View.Id).OfClass(typeof(SpatialElement))
                    .OfCategory(BuiltInCategory.OST_Areas).ToElements();
                    var otherAreas = new List<Element>();
                    foreach (var area in areas)
                    {
                        if (!ap.AreaIds.Contains(area.Id))
                        {
                            otherAreas.Add(area);
                        }
                    }
                    // Empty or non-integer text skips the search, so a blank ID stays valid under
                    // this rule.
                    if (int.TryParse(st, out int num))
                    {
                        var el = otherAreas.FirstOrDefault(e
                          => Service.Utility.GetParameter2(e, tp.Guid) is Autodesk.Revit.DB.Parameter p2 && p2.AsInteger() == num);
                        if (el != null)
                        {
                            return new ValidationResult(false, string.Format("Значение должно быть уникальным в на этаже \"{0}\"", vm.View.Name));
                        }
                    }
                }
            }
            return null;
        }

    }


}
