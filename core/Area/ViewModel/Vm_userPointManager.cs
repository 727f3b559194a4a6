/*
 * Edits the list of user base points kept in the project's DataArea. Initialize copies the stored
 * points into Points. Add and Delete change only that list; Save replaces the stored list with it
 * and writes DataArea back.
 */
using System.Collections.ObjectModel;
using System.Linq;
using GalaSoft.MvvmLight.Command;
using Zenvavan.Operation;
using Zenvavan.TalvaVel.Tools.Cmd;
using Zenvavan.TalvaVel.Tools.Model;
using Zenvavan.TalvaVel.Tools.ViewModel;
using static Zenvavan.CachedDocs;

namespace Zenvavan.TalvaVel.Tools.Area.ViewModel
{
    /// <summary>The project's user base points: add, delete, and save them.</summary>
    public class Vm_userPointManager : Vm_closable
    {
        private Documents docs;
        private UserPoint selected;

        public Vm_userPointManager()
        {
            // A new point is named from the count before it is added, so with 2 points it becomes
            // "Point 3". It also becomes the selection.
            Add = new RelayCommand(() => Points.Add(Selected = new UserPoint { Name = "Point " + (Points.Count + 1) }));
            Delete = new RelayCommand(() => Points.Remove(Selected), () => Selected != null);
            Save = new RelayCommand(() =>
            {
                new Operator().RunOperation(new GetDataArea(docs.Doc), out DataArea data);
                // The other DataArea lists are read fresh and kept; only UserPoints is replaced.
                data.UserPoints = Points.ToList();
                new SetDataArea(docs.Doc, data).Execute();
                Close = true;
            });
        }

        public ObservableCollection<UserPoint> Points { get; } = new ObservableCollection<UserPoint>();
        public RelayCommand Add { get; }
        public RelayCommand Delete { get; }
        public RelayCommand Save { get; }

        public UserPoint Selected
        {
            get => selected;
            set
            {
                Set(ref selected, value);
                Delete.RaiseCanExecuteChanged();
            }
        }

        public void Initialize(Documents docs)
        {
            this.docs = docs;
            new Operator().RunOperation(new GetDataArea(docs.Doc), out DataArea data);
            Points.Clear();
            data.UserPoints.ForEach(Points.Add);
        }
    }
}
