/*
 * Edits the current area plan's parameters and, for each level, the name of that level's area plan
 * in the same scheme. Initialize fills Levels only when the current view is an area plan.
 * SaveValues writes the parameters, creates a plan for each named level that has none, and renames
 * plans whose name was changed. Rename sends the chosen level under the ImportViewAdd token.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Autodesk.Revit.DB;
using GalaSoft.MvvmLight.Command;
using Zenvavan.Operation;
using Zenvavan.TalvaVel.Tools.Cmd;
using Zenvavan.TalvaVel.Tools.Model;
using Zenvavan.TalvaVel.Tools.Model.Parameter;
using static Zenvavan.CachedDocs;
using Level = Zenvavan.TalvaVel.Tools.Setting.Model.Level;

namespace Zenvavan.TalvaVel.Tools.Setting.ViewModel
{
    /// <summary>View settings: the area plan's parameters and the plan of each level in its scheme.</summary>
    public class Vm_viewParameters : Vm_parameters
    {
        public Vm_viewParameters()
        {
            Rename = new RelayCommand<Level>(level => MessengerInstance.Send(level, WindowType.ImportViewAdd));
        }

        public ObservableCollection<Level> Levels { get; } = new ObservableCollection<Level>();
        public RelayCommand<Level> Rename { get; }

        public override void Initialize(Documents docs)
        {
            Docs = docs;
            View = null;
            MessengerInstance.Send(new Action<ElementId>(id => View = docs.Doc.GetElement(id) as View));
            RaisePropertyChanged(string.Empty);
            Levels.Clear();
            // When the view is not an area plan, Levels stays empty and no parameters are loaded.
            if (!(View is ViewPlan view) || view.AreaScheme == null)
                return;
            Load(ListOfParameters.Get.View, new Element[] { view });
            new Operator().RunOperation(new GetAreaPlans(docs.Doc), out var plans);
            // Only plans of the view's own scheme match, so a level whose plan is in another
            // scheme shows with an empty name.
            var inScheme = plans.Where(p => p.AreaScheme.Id.Equals(view.AreaScheme.Id)).ToList();
            // Levels are listed by elevation. When a level has several plans in the scheme,
            // FirstOrDefault picks the first one.
            foreach (var level in new FilteredElementCollector(docs.Doc).OfClass(typeof(Autodesk.Revit.DB.Level))
                         .Cast<Autodesk.Revit.DB.Level>().OrderBy(l => l.Elevation))
                Levels.Add(new Level(level, inScheme.FirstOrDefault(p => p.GenLevel?.Id.Equals(level.Id) == true)));
        }

        protected override void SaveValues()
        {
            Write(new Element[] { View });
            // The cast relies on Initialize having found an area plan with a scheme.
            var scheme = ((ViewPlan)View).AreaScheme.Id;
            // Levels with an empty name are skipped, so clearing a name neither deletes nor
            // renames that level's plan.
            foreach (var level in Levels.Where(l => !string.IsNullOrEmpty(l.NameAreaPlan)))
            {
                // A level without a plan gets a new one with the typed name. An existing plan is
                // renamed only when its name differs.
                if (level.Plan == null)
                    new Operator().RunOperation(new CreateAreaPlan(Docs.Doc, scheme, level.LevelId, level.NameAreaPlan), out _);
                else if (level.Plan.Name != level.NameAreaPlan)
                    level.Plan.Name = level.NameAreaPlan;
            }
        }
    }
}
