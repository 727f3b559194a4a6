/*
 * Edits the base point stored for one group in the project's DataArea, keyed by the group's scheme
 * name. Initialize loads the saved point, or defaults when none is stored, together with the names
 * of the user points to choose from. Save reads DataArea again, updates or adds the group's entry,
 * and writes the whole object back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight.Command;
using Zenvavan.Operation;
using Zenvavan.TalvaVel.Tools.Area.Model;
using Zenvavan.TalvaVel.Tools.Cmd;
using Zenvavan.TalvaVel.Tools.Model;
using Zenvavan.TalvaVel.Tools.ViewModel;
using static Zenvavan.CachedDocs;

namespace Zenvavan.TalvaVel.Tools.Area.ViewModel
{
    /// <summary>The base point of a group: the project base point, a user point, or coordinates.</summary>
    public class Vm_groupProperty : Vm_closable
    {
        public enum PointType { ProjectBasePoint, UserPoint, Coordinate }

        private Documents docs;
        private BaseGroup group;
        private PointType selectedPointType;

        public Vm_groupProperty()
        {
            Save = new RelayCommand(() =>
            {
                new Operator().RunOperation(new GetDataArea(docs.Doc), out DataArea data);
                // Entries are matched by scheme name. If a scheme is renamed, its old entry no
                // longer matches, and the next save adds a new one.
                var point = data.GroupPoints.FirstOrDefault(p => p.SchemeName == group.SchemeName);
                if (point == null)
                    data.GroupPoints.Add(point = new GroupPoint { SchemeName = group.SchemeName });
                // All four fields are stored whatever the point type, so values entered for the
                // other types are kept.
                point.PointType = SelectedPointType;
                point.UserPointName = UserPointName;
                point.X = X;
                point.Y = Y;
                new SetDataArea(docs.Doc, data).Execute();
                Close = true;
            });
        }

        public Array PointTypes { get; } = Enum.GetValues(typeof(PointType));
        public List<string> UserPoints { get; private set; } = new List<string>();
        public string SchemeName => group?.SchemeName;
        public string UserPointName { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public RelayCommand Save { get; }

        public PointType SelectedPointType
        {
            get => selectedPointType;
            set => Set(ref selectedPointType, value);
        }

        public void Initialize(Documents docs, BaseGroup baseGroup)
        {
            this.docs = docs;
            group = baseGroup;
            new Operator().RunOperation(new GetDataArea(docs.Doc), out DataArea data);
            UserPoints = data.UserPoints.Select(p => p.Name).ToList();
            var point = data.GroupPoints.FirstOrDefault(p => p.SchemeName == group.SchemeName) ?? new GroupPoint();
            SelectedPointType = point.PointType;
            UserPointName = point.UserPointName;
            X = point.X;
            Y = point.Y;
            // An empty name tells listeners that every property changed. This is needed because
            // UserPointName, X, Y and UserPoints raise no notice when they are set.
            RaisePropertyChanged(string.Empty);
        }
    }
}
