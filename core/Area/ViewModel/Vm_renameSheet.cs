/*
 * Renames the sheet on which the pane's selected view is placed, or the view itself when it is on
 * no sheet. Initialize asks the tree for the selected item's Id by message, finds a viewport of
 * that view, and fills Name with the target's current name.
 */
using System;
using System.Linq;
using Autodesk.Revit.DB;
using GalaSoft.MvvmLight.Command;
using Zenvavan.Service;
using Zenvavan.TalvaVel.Tools.ViewModel;
using static Zenvavan.CachedDocs;

namespace Zenvavan.TalvaVel.Tools.Area.ViewModel
{
    /// <summary>Renames the sheet that shows the selected view, else the view itself.</summary>
    public class Vm_renameSheet : Vm_closable
    {
        private Documents docs;
        private string name;

        public Vm_renameSheet()
        {
            Rename = new RelayCommand(() =>
            {
                Utility.Transact(docs.Doc, "Rename", () => Target.Name = Name);
                Close = true;
            }, () => !string.IsNullOrEmpty(Name));
        }

        public Element Target { get; private set; }
        public RelayCommand Rename { get; }

        public string Name
        {
            get => name;
            set
            {
                Set(ref name, value);
                Rename.RaiseCanExecuteChanged();
            }
        }

        public void Initialize(Documents docs)
        {
            this.docs = docs;
            View view = null;
            MessengerInstance.Send(new Action<ElementId>(id => view = docs.Doc.GetElement(id) as View));
            // If the view sits on several sheets, only the first viewport found decides which
            // sheet is renamed.
            var viewport = view == null ? null : new FilteredElementCollector(docs.Doc).OfClass(typeof(Viewport)).Cast<Viewport>()
                .FirstOrDefault(v => v.ViewId.Equals(view.Id));
            // With nothing selected, Target and Name are null and Rename stays disabled.
            Target = viewport != null ? docs.Doc.GetElement(viewport.SheetId) : view;
            Name = Target?.Name;
        }
    }
}
