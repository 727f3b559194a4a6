/*
 * Offers the area plans of other schemes that stand on levels where the target scheme has no plan.
 * It then creates one target-scheme plan for each distinct level among the checked ones.
 * Initialize fills the list. When the window is built without a group, the constructor pulls the
 * documents by message and calls Initialize with a null group, so the target scheme comes from the
 * active view.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Autodesk.Revit.DB;
using GalaSoft.MvvmLight.Command;
using Zenvavan.Operation;
using Zenvavan.Service;
using Zenvavan.TalvaVel.Tools.Area.Model;
using Zenvavan.TalvaVel.Tools.Cmd;
using Zenvavan.TalvaVel.Tools.ViewModel;
using static Zenvavan.CachedDocs;

namespace Zenvavan.TalvaVel.Tools.Area.ViewModel
{
    /// <summary>
    /// Adds plans in the target scheme (the group's, else the active view's) for the levels that
    /// other schemes' plans stand on and the target lacks.
    /// </summary>
    public class Vm_addAreaPlanAnotherSchema : Vm_closable
    {
        private Documents docs;

        public Vm_addAreaPlanAnotherSchema()
        {
            Add = new RelayCommand(() =>
            {
                Utility.Transact(docs.Doc, "Add area plans", () =>
                {
                    // Two checked plans on the same level, for example from two other schemes,
                    // give one level after grouping by Id, so only one new plan is made per level.
                    foreach (var level in Plans.Where(p => p.IsChecked).Select(p => ((ViewPlan)docs.Doc.GetElement(p.Id)).GenLevel).GroupBy(l => l.Id).Select(g => g.First()))
                        new Operator().RunOperation(new CreateAreaPlan(docs.Doc, TargetScheme.Id, level.Id, level.Name), out _);
                });
                Close = true;
            });
            // Opened from the ribbon, the window pulls its documents from whoever answers.
            Documents pulled = null;
            MessengerInstance.Send(new Action<Documents>(d => pulled = d));
            if (pulled != null)
                Initialize(pulled, null);
        }

        public AreaScheme TargetScheme { get; private set; }
        public ObservableCollection<CheckItem> Plans { get; } = new ObservableCollection<CheckItem>();
        public RelayCommand Add { get; }

        public void Initialize(Documents docs, BaseGroup baseGroup)
        {
            this.docs = docs;
            // The group's scheme is used when there is a group. Without one, the active view's
            // scheme is used if that view is a plan; otherwise TargetScheme is null.
            TargetScheme = (baseGroup != null ? docs.Doc.GetElement(baseGroup.AreaSchemeId) : (docs.Doc.ActiveView as ViewPlan)?.AreaScheme) as AreaScheme;
            RaisePropertyChanged(nameof(TargetScheme));
            Plans.Clear();
            // With no target scheme the list stays empty, so Add finds nothing checked to act on.
            if (TargetScheme == null)
                return;
            new Operator().RunOperation(new GetAreaPlans(docs.Doc), out var plans);
            var own = plans.Where(p => p.AreaScheme.Id.Equals(TargetScheme.Id)).Select(p => p.GenLevel.Id).ToList();
            foreach (var plan in plans.Where(p => !p.AreaScheme.Id.Equals(TargetScheme.Id) && !own.Contains(p.GenLevel.Id)).OrderBy(p => p.Origin.Z))
                Plans.Add(new CheckItem(plan.Id, plan.Name, plan.AreaScheme.Name));
        }
    }
}
