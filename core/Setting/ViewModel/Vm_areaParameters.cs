/*
 * Edits the area parameters of the picked areas, or, when nothing is picked, of every area in the
 * current view. Initialize asks by message for the current view id and the picked ids, then loads
 * the values. SaveValues writes the edited values back to the same ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Zenvavan.Operation;
using Zenvavan.TalvaVel.Tools.Cmd;
using Zenvavan.TalvaVel.Tools.Model;
using Zenvavan.TalvaVel.Tools.Model.Parameter;
using static Zenvavan.CachedDocs;

namespace Zenvavan.TalvaVel.Tools.Setting.ViewModel
{
    /// <summary>Area settings: the parameters of the chosen areas, or of every area of the view.</summary>
    public class Vm_areaParameters : Vm_parameters
    {
        public List<ElementId> AreaIds { get; private set; } = new List<ElementId>();
        public DataArea Data { get; private set; }

        public override void Initialize(Documents docs)
        {
            Docs = docs;
            new Operator().RunOperation(new GetDataArea(docs.Doc), out DataArea data);
            Data = data;
            View = null;
            // Messenger sends run synchronously, so a registered handler sets View before the next
            // line runs; with no handler, View stays null.
            MessengerInstance.Send(new Action<ElementId>(id => View = docs.Doc.GetElement(id) as View));
            List<ElementId> picked = null;
            MessengerInstance.Send(new Action<List<ElementId>>(ids => picked = ids));
            // A null answer means no picked list came back, so the view's areas are used, or none
            // when there is no view. An empty list returned by the handler is kept as it is and
            // yields no areas.
            AreaIds = picked ?? (View == null ? new List<ElementId>()
                : new FilteredElementCollector(docs.Doc, View.Id).OfCategory(BuiltInCategory.OST_Areas).ToElementIds().ToList());
            Load(ListOfParameters.Get.Area, Areas().ToList());
            // An empty property name raises a change for every property at once.
            RaisePropertyChanged(string.Empty);
        }

        protected override void SaveValues() => Write(Areas());

        /// <summary>
        /// Ids whose elements no longer exist are skipped, so loading and saving work only on the
        /// areas that remain.
        /// </summary>
        private IEnumerable<Element> Areas() => AreaIds.Select(Docs.Doc.GetElement).Where(e => e != null);
    }
}
