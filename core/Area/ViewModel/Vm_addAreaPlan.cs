/*
 * Lists the levels that have no area plan in one group's area scheme, lets the user check them,
 * and creates one plan per checked level. Initialize must run first, because it stores the
 * documents and the group that the Add command reads later. A rename request is passed on by
 * message, with the chosen level, for another window to handle.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Autodesk.Revit.DB;
using GalaSoft.MvvmLight.Command;
using Zenvavan.Operation;
using Zenvavan.Service;
using Zenvavan.TalvaVel.Tools.Area.Model;
using Zenvavan.TalvaVel.Tools.Cmd;
using Zenvavan.TalvaVel.Tools.Model;
using Zenvavan.TalvaVel.Tools.ViewModel;
using static Zenvavan.CachedDocs;

namespace Zenvavan.TalvaVel.Tools.Area.ViewModel
{
    /// <summary>Adds area plans of the group's scheme for levels that have none.</summary>
    public class Vm_addAreaPlan : Vm_closable
    {
        private Documents docs;
        private BaseGroup group;

        public Vm_addAreaPlan()
        {
            Add = new RelayCommand(() =>
            {
                // All plans are created inside one "Add area plans" transaction call. Each
                // CreateAreaPlan names its plan after the level.
                Utility.Transact(docs.Doc, "Add area plans", () =>
                {
                    foreach (var level in Levels.Where(l => l.IsChecked))
                        new Operator().RunOperation(new CreateAreaPlan(docs.Doc, group.AreaSchemeId, level.Id, level.Name), out _);
                });
                Close = true;
            });
            RenameLevel = new RelayCommand<LevelItem>(level => MessengerInstance.Send(level, WindowType.RenameLevel));
        }

        public ObservableCollection<LevelItem> Levels { get; } = new ObservableCollection<LevelItem>();
        public RelayCommand Add { get; }
        public RelayCommand<LevelItem> RenameLevel { get; }

        public void Initialize(Documents docs, BaseGroup baseGroup)
        {
            this.docs = docs;
            group = baseGroup;
            new Operator().RunOperation(new GetAreaPlans(docs.Doc), out var plans);
            // These are the levels that already carry a plan of this scheme. Plans of other
            // schemes don't count, so a level that has only another scheme's plan is still
            // offered.
            var used = plans.Where(p => p.AreaScheme.Id.Equals(group.AreaSchemeId)).Select(p => p.GenLevel.Id).ToList();
            Levels.Clear();
            foreach (var level in new FilteredElementCollector(docs.Doc).OfClass(typeof(Level)).Cast<Level>()
                         .Where(l => !used.Contains(l.Id)).OrderBy(l => l.Elevation))
                Levels.Add(new LevelItem(level));
        }
    }
}
