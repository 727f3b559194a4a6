/*
 * Shows the given sheets as a checklist and adds the Ids of the checked ones to the sheet list
 * stored in the project's DataArea. Initialize stores the documents that the Add command later
 * reads.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Autodesk.Revit.DB;
using GalaSoft.MvvmLight.Command;
using Zenvavan.Operation;
using Zenvavan.TalvaVel.Tools.Area.Model;
using Zenvavan.TalvaVel.Tools.Cmd;
using Zenvavan.TalvaVel.Tools.Model;
using Zenvavan.TalvaVel.Tools.ViewModel;
using static Zenvavan.CachedDocs;

namespace Zenvavan.TalvaVel.Tools.Area.ViewModel
{
    /// <summary>Makes checked existing sheets area sheets.</summary>
    public class Vm_addExistSheet : Vm_closable
    {
        private Documents docs;

        public Vm_addExistSheet()
        {
            Add = new RelayCommand(() =>
            {
                new Operator().RunOperation(new GetDataArea(docs.Doc), out DataArea data);
                // The Ids are appended to what is already stored. Reading first keeps the other
                // stored lists, because SetDataArea writes the whole object back.
                data.AreaSheetIds.AddRange(Sheets.Where(s => s.IsChecked).Select(s => s.Id.IntegerValue));
                new SetDataArea(docs.Doc, data).Execute();
                Close = true;
            });
        }

        public ObservableCollection<CheckItem> Sheets { get; } = new ObservableCollection<CheckItem>();
        public RelayCommand Add { get; }

        public void Initialize(Documents docs, IEnumerable<ViewSheet> sheets)
        {
            this.docs = docs;
            Sheets.Clear();
            // Each row shows the sheet's name, with its sheet number as the detail.
            foreach (var sheet in sheets)
                Sheets.Add(new CheckItem(sheet.Id, sheet.Name, sheet.SheetNumber));
        }
    }
}
