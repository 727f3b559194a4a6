/*
 * Lists the area schemes that no existing schedule is tied to. For each checked scheme it creates
 * an Areas schedule named after that scheme, all in one transaction. Initialize must run before
 * Add, which reads the stored documents.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Autodesk.Revit.DB;
using GalaSoft.MvvmLight.Command;
using Zenvavan.Service;
using Zenvavan.TalvaVel.Tools.Area.Model;
using Zenvavan.TalvaVel.Tools.Model;
using Zenvavan.TalvaVel.Tools.ViewModel;
using static Zenvavan.CachedDocs;

namespace Zenvavan.TalvaVel.Tools.Area.ViewModel
{
    /// <summary>Adds an area schedule, named after it, for each checked area scheme that has none.</summary>
    public class Vm_addSchedule : Vm_closable
    {
        private Documents docs;

        public Vm_addSchedule()
        {
            Add = new RelayCommand(() =>
            {
                Utility.Transact(docs.Doc, "Add schedules", () =>
                {
                    foreach (var scheme in Schemes.Where(s => s.IsChecked))
                        ViewSchedule.CreateSchedule(docs.Doc, new ElementId(BuiltInCategory.OST_Areas), scheme.Id).Name = scheme.Name;
                });
                Close = true;
            });
        }

        public ObservableCollection<CheckItem> Schemes { get; } = new ObservableCollection<CheckItem>();
        public RelayCommand Add { get; }

        public void Initialize(Documents docs, DataArea data)
        {
            this.docs = docs;
            // These are the area scheme Ids found on every existing schedule. A scheme whose Id
            // appears here is not offered.
            var scheduled = new FilteredElementCollector(docs.Doc).OfClass(typeof(ViewSchedule)).Cast<ViewSchedule>()
                .Select(s => s.Definition.AreaSchemeId).ToList();
            Schemes.Clear();
            foreach (var scheme in new FilteredElementCollector(docs.Doc).OfClass(typeof(AreaScheme)).Where(s => !scheduled.Contains(s.Id)))
                Schemes.Add(new CheckItem(scheme.Id, scheme.Name));
        }
    }
}
