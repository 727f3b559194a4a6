/*
 * Builds the pane's tree from the document and answers other windows' requests for the current
 * selection. Register wires two message handlers: one hands back the selected group, or the group
 * that holds the selected item, and the other hands back the selected item's view Id. A requester
 * sends an Action, and the handler calls it with the answer. Register then loads the tree through
 * the external event, inside Revit's API context. Unregister drops the handlers and clears the
 * tree and the selection.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Autodesk.Revit.DB;
using GalaSoft.MvvmLight;
using Zenvavan.Operation;
using Zenvavan.TalvaVel.Tools.Area.Model;
using Zenvavan.TalvaVel.Tools.Cmd;
using Zenvavan.TalvaVel.Tools.Model;
using static Zenvavan.CachedDocs;
using Category = Zenvavan.TalvaVel.Tools.Area.Model.Category;

namespace Zenvavan.TalvaVel.Tools.Area.ViewModel
{
    /// <summary>The pane's tree: one group per area scheme with its area plans by level.</summary>
    public class Vm_area : ViewModelBase
    {
        public ObservableCollection<Category> AreaCategories { get; } = new ObservableCollection<Category>();

        /// <summary>The tree's selected group or item.</summary>
        public object Selected { get; set; }

        public void Register()
        {
            // Unregistering first keeps a repeated Register from adding a second copy of each
            // handler.
            MessengerInstance.Unregister(this);
            MessengerInstance.Register<Action<BaseGroup>>(this, answer =>
            {
                var group = Selected as BaseGroup
                    ?? AreaCategories.SelectMany(c => c.AreaGroups).FirstOrDefault(g => Selected is Item item && g.Items.Contains(item));
                if (group != null)
                    answer(group);
            });
            MessengerInstance.Register<Action<ElementId>>(this, answer =>
            {
                if (Selected is Item item)
                    answer(item.Id);
            });
            RunExt(docs =>
            {
                Load(docs.Doc);
                MessengerInstance.Send(docs, UpdateType.UpdateLightSchemeName);
            });
        }

        public void Unregister()
        {
            MessengerInstance.Unregister(this);
            AreaCategories.Clear();
            Selected = null;
        }

        private void Load(Document doc)
        {
            new Operator().RunOperation(new GetAreaPlans(doc), out var plans);
            var category = new Category { Name = "Areas" };
            foreach (AreaScheme scheme in new FilteredElementCollector(doc).OfClass(typeof(AreaScheme)))
            {
                var group = new BaseGroup(scheme);
                // Plans are ordered by the height of the view's origin, then by name when two
                // share a height.
                foreach (var plan in plans.Where(p => p.AreaScheme.Id.Equals(scheme.Id)).OrderBy(p => p.Origin.Z).ThenBy(p => p.Name))
                    group.Items.Add(new Item(plan, ItemType.Floor));
                // A scheme with no plans still gets a group, with no items in it.
                category.AreaGroups.Add(group);
            }
            AreaCategories.Clear();
            AreaCategories.Add(category);
            Selected = null;
        }
    }
}
