/*
 * Base of the settings windows: a subclass's Initialize sets Docs and fills Parameters through
 * Load, and the Save command runs SaveValues in a transaction and then closes the window. Save is
 * disabled while Errors has any entry, and it is re-queried each time Errors raises a change.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Autodesk.Revit.DB;
using GalaSoft.MvvmLight.Command;
using Zenvavan.Service;
using Zenvavan.TalvaVel.Tools.ViewModel;
using static Zenvavan.CachedDocs;
using Parameter = Zenvavan.TalvaVel.Tools.Model.Parameter.Parameter;

namespace Zenvavan.TalvaVel.Tools.Setting.ViewModel
{
    /// <summary>A settings window: parameters to edit, their validation errors, and Save.</summary>
    public abstract class Vm_parameters : Vm_closable
    {
        protected Vm_parameters()
        {
            Save = new RelayCommand(() =>
            {
                // Transact reuses the open transaction when the document is already modifiable,
                // and otherwise opens and commits its own around SaveValues.
                Utility.Transact(Docs.Doc, "Save settings", SaveValues);
                Close = true;
            }, () => !Errors.HasErrors);
            Errors.PropertyChanged += (s, e) => Save.RaiseCanExecuteChanged();
        }

        public Documents Docs { get; protected set; }
        public View View { get; protected set; }
        public ObservableCollection<Parameter> Parameters { get; } = new ObservableCollection<Parameter>();
        public Vm_errors Errors { get; } = new Vm_errors();
        public RelayCommand Save { get; }

        public abstract void Initialize(Documents docs);

        /// <summary>Writes the values; runs inside the Save transaction.</summary>
        protected abstract void SaveValues();

        /// <summary>Lists the parameters with the elements' values.</summary>
        protected void Load(IEnumerable<Parameter> list, ICollection<Element> elements)
        {
            Parameters.Clear();
            // Read makes fresh copies, so edits change neither the shared ListOfParameters objects
            // nor any other window's list.
            Parameter.Read(list, elements).ForEach(Parameters.Add);
        }

        /// <summary>
        /// Values that are mixed and were left untouched are skipped, so saving does not overwrite
        /// the elements' differing values with a blank.
        /// </summary>
        protected void Write(IEnumerable<Element> elements) => Parameter.Write(Parameters, elements);
    }
}
