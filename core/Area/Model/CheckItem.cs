using Autodesk.Revit.DB;
using GalaSoft.MvvmLight;

namespace Zenvavan.TalvaVel.Tools.Area.Model
{
    /// <summary>A row of a window's list that the user checks to act on.</summary>
    public class CheckItem : ObservableObject
    {
        private bool isChecked;
        private string name;

        public CheckItem(ElementId id, string name, string detail = null)
        {
            Id = id;
            this.name = name;
            Detail = detail;
        }

        public ElementId Id { get; }
        public string Detail { get; }

        public string Name
        {
            get => name;
            protected set => Set(ref name, value);
        }

        public bool IsChecked
        {
            get => isChecked;
            set => Set(ref isChecked, value);
        }
    }

    /// <summary>A level without an area plan in the group's scheme.</summary>
    public class LevelItem : CheckItem
    {
        private readonly Document doc;

        public LevelItem(Level level) : base(level.Id, level.Name)
        {
            doc = level.Document;
        }

        /// <summary>Renames the Revit level.</summary>
        public void Rename(string name)
        {
            Service.Utility.Transact(doc, "Rename level", () => doc.GetElement(Id).Name = name);
            Name = name;
        }
    }
}
