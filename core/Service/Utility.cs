using System;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;

namespace Zenvavan.Service
{
    public static class Utility
    {
        /// <summary>The element's shared parameter with this Guid, or null.</summary>
        public static Parameter GetParameter2(Element element, Guid guid) => element?.get_Parameter(guid);

        /// <summary>Runs the action in a transaction, or in the one already open.</summary>
        public static void Transact(Document doc, string name, Action action)
        {
            if (doc.IsModifiable)
            {
                action();
                return;
            }
            using (var t = new Transaction(doc, name))
            {
                t.Start();
                action();
                t.Commit();
            }
        }
    }

    /// <summary>Lets the user pick only elements of the given categories.</summary>
    public class PickFilter : ISelectionFilter
    {
        private readonly BuiltInCategory[] categories;

        public PickFilter(BuiltInCategory[] categories)
        {
            this.categories = categories;
        }

        public bool AllowElement(Element elem)
            => elem.Category != null && categories.Contains((BuiltInCategory)elem.Category.Id.IntegerValue);

        public bool AllowReference(Reference reference, XYZ position) => false;
    }
}
