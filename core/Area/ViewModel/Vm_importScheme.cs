/*
 * Lists the Areas colour fill schemes that belong to the group's area scheme. Once one is
 * selected, Apply sets it on every plan of the group in one transaction. Apply stays disabled
 * until a selection is made.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Autodesk.Revit.DB;
using GalaSoft.MvvmLight.Command;
using Zenvavan.Service;
using Zenvavan.TalvaVel.Tools.Area.Model;
using Zenvavan.TalvaVel.Tools.ViewModel;
using static Zenvavan.CachedDocs;

namespace Zenvavan.TalvaVel.Tools.Area.ViewModel
{
    /// <summary>Puts a chosen Areas colour fill scheme of the group's area scheme on every plan of the group.</summary>
    public class Vm_importScheme : Vm_closable
    {
        private Documents docs;
        private BaseGroup group;
        private CheckItem selected;

        public Vm_importScheme()
        {
            Apply = new RelayCommand(() =>
            {
                var areas = new ElementId(BuiltInCategory.OST_Areas);
                Utility.Transact(docs.Doc, "Import colour scheme", () =>
                {
                    foreach (var item in group.Items)
                        ((View)docs.Doc.GetElement(item.Id)).SetColorFillSchemeId(areas, Selected.Id);
                });
                Close = true;
            }, () => Selected != null);
        }

        public ObservableCollection<CheckItem> Schemes { get; } = new ObservableCollection<CheckItem>();
        public RelayCommand Apply { get; }

        public CheckItem Selected
        {
            get => selected;
            set
            {
                Set(ref selected, value);
                // Apply's enabled state depends on Selected, so it is checked again on each
                // change.
                Apply.RaiseCanExecuteChanged();
            }
        }

        public void Initialize(Documents docs, BaseGroup baseGroup)
        {
            this.docs = docs;
            group = baseGroup;
            var areas = new ElementId(BuiltInCategory.OST_Areas);
            Schemes.Clear();
            foreach (var fill in new FilteredElementCollector(docs.Doc).OfClass(typeof(ColorFillScheme)).Cast<ColorFillScheme>()
                         .Where(f => f.CategoryId.Equals(areas) && f.AreaSchemeId.Equals(group.AreaSchemeId)))
                Schemes.Add(new CheckItem(fill.Id, fill.Name));
        }
    }
}
