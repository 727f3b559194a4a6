using System;
using System.Collections.Generic;
using Zenvavan.TalvaVel.Tools.Area.ViewModel;

namespace Zenvavan.TalvaVel.Tools.Model
{
    /// <summary>
    /// The add-in's data of one project, stored as XML in one extensible-storage entity on the
    /// project information.
    /// </summary>
    public class DataArea
    {
        public static readonly Guid Guid = new Guid("0B6E2F4C-7D19-4A8E-B3C5-2E8F1D6A9C40");

        public ProjectType ProjectType { get; set; }
        /// <summary>Ids of the area plans the add-in made.</summary>
        public List<int> UserAreaIds { get; set; } = new List<int>();
        public List<int> AreaSheetIds { get; set; } = new List<int>();
        public List<TypicalFloor> TypicalFloors { get; set; } = new List<TypicalFloor>();
        public List<UserPoint> UserPoints { get; set; } = new List<UserPoint>();
        public List<GroupPoint> GroupPoints { get; set; } = new List<GroupPoint>();
    }

    public class TypicalFloor
    {
        public List<int> TypicalIds { get; set; } = new List<int>();
    }

    public class UserPoint
    {
        public string Name { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
    }

    /// <summary>The base point of one group (area scheme).</summary>
    public class GroupPoint
    {
        public string SchemeName { get; set; }
        public Vm_groupProperty.PointType PointType { get; set; }
        public string UserPointName { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
    }
}
