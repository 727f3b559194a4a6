/*
 * Validates a bound value for a required parameter and reports each outcome to the active view
 * model's error list. Validate first turns the value into text and resolves the view model from
 * SimpleIoc. It then finds the parameter whose Guid matches Wrapper.ParameterGuid. For required
 * single-valued parameters it runs the area ID uniqueness check in CheckIdNumber, then a per-type
 * check in which numeric text is normalized before an invariant-culture parse. Every pass or fail
 * in that branch reaches errors.Validate with the same guid string, while skipped parameters
 * return success without touching the error list.
 */
using Autodesk.Revit.DB;

using Zenvavan.TalvaVel.Tools.Localization;
using Zenvavan.TalvaVel.Tools.Model;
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
    public class ParameterRule : ValidationRule
    {
        public ParameterRule()
        {
            // Makes the rule also run when the source pushes a value into the control, so a value
            // that is invalid on load is flagged and recorded in the error list before any edit.
            this.ValidatesOnTargetUpdated = true;
        }
        /// <summary>
        /// Must hold the Guid in its default hyphenated form, without braces, in either case.
        /// Otherwise no parameter matches and every value passes unchecked.
        /// </summary>
        public Wrapper Wrapper { get; set; }
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            try
            {
                // Strings are used as they are and Category values are judged by their Name.
                // Anything else, including null, becomes null content, which every required branch
                // below rejects.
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
                Vm_errors errors = null;
                Model.Parameter.Parameter p = null;

                Vm_parameters vm = null;

                // The first registered view model wins, checked in the order project, area, view.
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
                // Guid.ToString gives the hyphenated form, and both sides are upper-cased, so the
                // match ignores case.
                p = vm.Parameters.FirstOrDefault(e => e.Guid.ToString().ToUpper() == guid.ToUpper());
                errors = vm.Errors;
                // Optional parameters, unknown Guids and parameters flagged IsDifferentValues skip
                // all checks and pass without an errors.Validate call.
                if (p != null && p.Required && !p.IsDifferentValues)
                {
                    // A duplicate area ID is recorded as a failure too, so Save stays disabled.
                    var checkIdNumber = this.CheckIdNumber(vm, p, content);
                    if (checkIdNumber != null)
                    {
                        errors.Validate(guid, false);
                        return checkIdNumber;
                    }

                    switch (p.ParameterType)
                    {
                        case ParameterType.Integer:
                            int i = 0;
                            // The culture's group separator is removed first, then spaces, then
                            // commas become dots. For example, "1 234,0" becomes "1234.0". In a
                            // culture whose group separator is a comma, that comma is stripped
                            // before the swap, so "1,5" reads as 15.
                            var text1 = content?
                                .Replace(System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberGroupSeparator, string.Empty)
                                .Replace(" ", string.Empty)
                                .Replace(',', '.');
                            // With NumberStyles.Any, an integer parse accepts a decimal point only
                            // when the fraction is zero, so "12,0" passes and "12,5" fails. Null
                            // or empty text also fails.
                            if (int.TryParse(text1, NumberStyles.Any, CultureInfo.InvariantCulture, out i))
                            {
                                errors.Validate(guid, true);

                                return new ValidationResult(true, null);
                            }
                            else
                            {
                                errors.Validate(guid, false);

                                return new ValidationResult(false, MyAppResource.checkValueInt);
                            }

                        case ParameterType.Number:
                            double d = 0;
                            var text2 = content?
                               .Replace(System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberGroupSeparator, string.Empty)
                               .Replace(" ", string.Empty)
                               .Replace(',', '.');

                            // Number and Length share this parse and message. For example, "2,5e3"
                            // becomes "2.5e3" and parses to 2500, because NumberStyles.Any allows
                            // an exponent.
                            if (double.TryParse(text2, NumberStyles.Any, CultureInfo.InvariantCulture, out d))
                            {
                                errors.Validate(guid, true);
                                return new ValidationResult(true, null);
                            }
                            else
                            {
                                errors.Validate(guid, false);

                                return new ValidationResult(false, MyAppResource.checkValueDouble);
                            }

                        case ParameterType.Length:
                            double l = 0;
                            var text3 = content?
                                .Replace(System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberGroupSeparator, string.Empty)
                                .Replace(" ", string.Empty)
                                .Replace(',', '.');
                            if (double.TryParse(text3, NumberStyles.Any, CultureInfo.InvariantCulture, out l))
                            {
                                errors.Validate(guid, true);
                                return new ValidationResult(true, null);
                            }
                            else
                            {
                                errors.Validate(guid, false);

                                return new ValidationResult(false, MyAppResource.checkValueDouble);
                            }
                        default:
                            // For non-numeric types, the area view model still parses
                            // OldFloorElevation as a number. Every other parameter only needs
                            // non-empty text.
                            if (vm is Vm_areaParameters)
                            {
                                if (p.Guid == ListOfParameters.Get.OldFloorElevation.Guid)
                                {
                                    double h = 0;
                                    var text4 = content?
                                        .Replace(System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberGroupSeparator, string.Empty)
                                        .Replace(" ", string.Empty)
                                        .Replace(',', '.');
                                    if (double.TryParse(text4, NumberStyles.Any, CultureInfo.InvariantCulture, out h))
                                    {
                                        errors.Validate(guid, true);
                                        return new ValidationResult(true, null);
                                    }
                                    else
                                    {
                                        errors.Validate(guid, false);

                                        return new ValidationResult(false, MyAppResource.checkValueDouble);
                                    }
                                }
                                else
                                {
                                    if (!string.IsNullOrEmpty(content))
                                    {
                                        errors.Validate(guid, true);

                                        return new ValidationResult(true, null);
                                    }
                                    else
                                    {
                                        errors.Validate(guid, false);

                                        return new ValidationResult(false, MyAppResource.checkValueString);
                                    }
                                }
                            }
                            else
                            {
                                // Outside the area view model, any non-empty text passes, whatever
                                // its type.
                                if (!string.IsNullOrEmpty(content))
                                {
                                    errors.Validate(guid, true);

                                    return new ValidationResult(true, null);
                                }
                                else
                                {
                                    errors.Validate(guid, false);

                                    return new ValidationResult(false, MyAppResource.checkValueString);
                                }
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
                // Any exception is shown to the user in full and the value is then accepted, so an
                // internal failure never blocks input or marks the error list.
                MessageBox.Show(e.GetBaseException() + e.Message + e.StackTrace);
                return new ValidationResult(true, null);
            }
        }
        /// <summary>
        /// Returns a failure when the text, read as a plain integer, equals the IdNumber of another
        /// area in the area view model's view. Otherwise it returns null, and Validate goes on to
        /// the type checks. Only the IdNumber parameter on the area view model is checked.
        /// </summary>
        private ValidationResult CheckIdNumber(Vm_parameters vm, Model.Parameter.Parameter tp, string st)
        {
            if (vm is Vm_areaParameters ap && tp.Guid == ListOfParameters.Get.IdNumber.Guid)
            {
                if (ap.View != null)
                {
                    // The collector yields area elements visible in that view. Those whose ids are
                    // in AreaIds are dropped, leaving only the areas the value is compared
                    // against.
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
                    // This parse uses the current culture without the normalization above, so text
                    // that is not a plain integer skips the uniqueness check. For example,
                    // entering 7 fails when any remaining area in the view has IdNumber 7.
                    if (int.TryParse(st, out int num))
                    {
                        var el = otherAreas.FirstOrDefault(e
                          => Service.Utility.GetParameter2(e, tp.Guid) is Autodesk.Revit.DB.Parameter p2 && p2.AsInteger() == num);
                        if (el != null)
                        {
                            return new ValidationResult(false, $"Значение должно быть уникальным на этаже \"{vm.View.Name}\"");
                        }
                    }
                }
            }
            return null;
        }

    }


}
