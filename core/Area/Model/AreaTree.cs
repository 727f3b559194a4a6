using System.Collections.ObjectModel;
using Autodesk.Revit.DB;

namespace Zenvavan.TalvaVel.Tools.Area.Model
{
    public enum ItemType { Floor, IfcZone, IfcBuilding, IfcSheet, IfcSpace }

    /// <summary>A category of the pane's tree: its groups, one per area scheme.</summary>
    public class Category
    {
        public string Name { get; set; }
        public ObservableCollection<BaseGroup> AreaGroups { get; } = new ObservableCollection<BaseGroup>();
    }

    /// <summary>A group of the tree: one area scheme and its area plans.</summary>
    public class BaseGroup
    {
        public BaseGroup(AreaScheme scheme)
        {
            SchemeName = scheme.Name;
            AreaSchemeId = scheme.Id;
        }

        public string SchemeName { get; }
        public ElementId AreaSchemeId { get; }
        public ObservableCollection<Item> Items { get; } = new ObservableCollection<Item>();
    }

    /// <summary>An item of the tree: a view, such as an area plan shown as a floor.</summary>
    public class Item
    {
        public Item(View view, ItemType itemType)
        {
            Id = view.Id;
            Name = view.Name;
            ItemType = itemType;
        }

        public ElementId Id { get; }
        public string Name { get; }
        public ItemType ItemType { get; }
    }
}
