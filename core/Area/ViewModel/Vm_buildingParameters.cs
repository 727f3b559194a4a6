/*
 * Shows and edits a fixed set of building parameters on the area plans of one group. The abstract
 * base takes the parameter set from the subclass's List. Initialize reads the values from the
 * group's plan elements, and Save writes them back to the same elements, so Initialize must run
 * first. The two subclasses differ only in which parameter list they supply. The body view model
 * wraps whichever IBuildingParameters it is given and closes after saving.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Autodesk.Revit.DB;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Zenvavan.Service;
using Zenvavan.TalvaVel.Tools.Area.Model;
using Zenvavan.TalvaVel.Tools.Model;
using Zenvavan.TalvaVel.Tools.Model.Parameter;
using Zenvavan.TalvaVel.Tools.ViewModel;
using static Zenvavan.CachedDocs;
using Parameter = Zenvavan.TalvaVel.Tools.Model.Parameter.Parameter;

namespace Zenvavan.TalvaVel.Tools.Area.ViewModel
{
    /// <summary>The building parameters of one project type, on the plans of a group.</summary>
    public interface IBuildingParameters : ICleanup
    {
        ObservableCollection<Parameter> Parameters { get; }
        void Initialize(Documents docs, DataArea data, BaseGroup group);
        void Save();
    }

    public abstract class Vm_buildingParameters : ViewModelBase, IBuildingParameters
    {
        private List<Element> plans = new List<Element>();
        private Documents docs;

        public ObservableCollection<Parameter> Parameters { get; } = new ObservableCollection<Parameter>();

        protected abstract IEnumerable<Parameter> List { get; }

        public void Initialize(Documents docs, DataArea data, BaseGroup group)
        {
            this.docs = docs;
            // Items whose Id no longer resolves to an element are dropped, so a deleted plan is
            // neither read nor written.
            plans = group.Items.Select(i => docs.Doc.GetElement(i.Id)).Where(e => e != null).ToList();
            Parameters.Clear();
            Parameter.Read(List, plans).ForEach(Parameters.Add);
        }

        /// <summary>
        /// Writes the edited Parameters to the plans captured in Initialize, in one transaction.
        /// </summary>
        public void Save() => Utility.Transact(docs.Doc, "Building properties", () => Parameter.Write(Parameters, plans));
    }

    /// <summary>Israel and Russia projects.</summary>
    public class Vm_buildingParametersNational : Vm_buildingParameters
    {
        protected override IEnumerable<Parameter> List => ListOfParameters.Get.BuildingNational;
    }

    public class Vm_buildingParametersTelAviv : Vm_buildingParameters
    {
        protected override IEnumerable<Parameter> List => ListOfParameters.Get.BuildingTelAviv;
    }

    /// <summary>The building properties window: the registered project type's set, and Save.</summary>
    public class Vm_buildingParametersBody : Vm_closable
    {
        public Vm_buildingParametersBody(IBuildingParameters building)
        {
            Building = building;
            Save = new RelayCommand(() =>
            {
                Building.Save();
                Close = true;
            });
        }

        public IBuildingParameters Building { get; }
        /// <summary>
        /// Passes through to the wrapped set, so the window binds to the same collection that Save
        /// writes.
        /// </summary>
        public ObservableCollection<Parameter> Parameters => Building.Parameters;
        public RelayCommand Save { get; }
    }
}
