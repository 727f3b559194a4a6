/*
 * For each checked area plan, creates a sheet titled with the plan's name through the sheet
 * service and places the plan on it through the viewport service. It then records the new sheet's
 * Id in the sheet list stored in DataArea. Initialize fills the checklist from the given tree
 * items and stores the documents that Add needs.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Autodesk.Revit.DB;
using GalaSoft.MvvmLight.Command;
using Zenvavan.Operation;
using Zenvavan.Service;
using Zenvavan.TalvaVel.Tools.Area.Model;
using Zenvavan.TalvaVel.Tools.Cmd;
using Zenvavan.TalvaVel.Tools.Export.Service;
using Zenvavan.TalvaVel.Tools.Model;
using Zenvavan.TalvaVel.Tools.ViewModel;
using static Zenvavan.CachedDocs;

namespace Zenvavan.TalvaVel.Tools.Area.ViewModel
{
    /// <summary>Puts each checked area plan on a new sheet of its name; the sheets become area sheets.</summary>
    public class Vm_addSheet : Vm_closable
    {
        private readonly IServiceSheetData sheetData;
        private readonly IServiceViewportData viewportData;
        private Documents docs;

        public Vm_addSheet(IServiceSheetData sheets, IServiceViewportData viewports)
        {
            sheetData = sheets;
            viewportData = viewports;
            // The command holds its action weakly: it may use only this, not the parameters.
            Add = new RelayCommand(() =>
            {
                var doc = docs.Doc;
                Utility.Transact(doc, "Add sheets", () =>
                {
                    // DataArea is read once before the loop and written once after it. The Ids of
                    // all sheets made in this run are therefore saved together, along with the
                    // lists already stored.
                    new Operator().RunOperation(new GetDataArea(doc), out DataArea data);
                    foreach (var item in Plans.Where(p => p.IsChecked))
                    {
                        var sheet = sheetData.CreateSheet(item.Name);
                        // The tree item holds only the view's Id, so the view is fetched from the
                        // document before it is placed.
                        viewportData.Place(sheet, (View)doc.GetElement(item.Id));
                        data.AreaSheetIds.Add(sheet.Id.IntegerValue);
                    }
                    new SetDataArea(doc, data).Execute();
                });
                Close = true;
            });
        }

        public ObservableCollection<CheckItem> Plans { get; } = new ObservableCollection<CheckItem>();
        public RelayCommand Add { get; }

        public void Initialize(Documents docs, IEnumerable<Item> plans)
        {
            this.docs = docs;
            Plans.Clear();
            foreach (var plan in plans)
                Plans.Add(new CheckItem(plan.Id, plan.Name));
        }
    }
}
