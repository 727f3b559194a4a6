/*
 * Tests the dialogs that add area plans, rename levels and apply colour fill schemes. Their view
 * models are driven through the container and the results are read back from the document. Group
 * and Plans both filter GetAreaPlans by scheme id: Group wraps the matches as floor items for a
 * view model, and Plans returns the views for assertions. Each call queries anew, so it reflects
 * plans added since the last one. Plans made by a dialog are expected to be recorded in the stored
 * DataArea's UserAreaIds.
 */
using System;
using System.Linq;
using Autodesk.Revit.DB;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Messaging;
using Xunit;
using Zenvavan.Operation;
using Zenvavan.TalvaVel.Tools.Area.Model;
using Zenvavan.TalvaVel.Tools.Area.ViewModel;
using Zenvavan.TalvaVel.Tools.Cmd;
using static Zenvavan.CachedDocs;

namespace Zenvavan.TalvaVel.Tests
{
    public class PlanTests
    {
        private readonly Project p = new Project();

        private BaseGroup Group(AreaScheme scheme)
        {
            var group = new BaseGroup(scheme);
            new Operator().RunOperation(new GetAreaPlans(p.Doc), out var plans);
            foreach (var plan in plans.Where(v => v.AreaScheme.Id.Equals(scheme.Id)))
                group.Items.Add(new Item(plan, ItemType.Floor));
            return group;
        }

        private ViewPlan[] Plans(AreaScheme scheme)
        {
            new Operator().RunOperation(new GetAreaPlans(p.Doc), out var plans);
            return plans.Where(v => v.AreaScheme.Id.Equals(scheme.Id)).ToArray();
        }

        [Fact]
        public void AddAreaPlansForCheckedLevelsWithoutAPlanInTheScheme()
        {
            Level l3 = null, l4 = null;
            p.Edit(() =>
            {
                // Level 4 is created before Level 3, so the expected order Level 3, Level 4 shows
                // that the list is not in creation order.
                l4 = Level.Create(p.Doc, 9);
                l4.Name = "Level 4";
                l3 = Level.Create(p.Doc, 6);
                l3.Name = "Level 3";
            });
            SimpleIoc.Default.Register<Vm_addAreaPlan>();
            var vm = SimpleIoc.Default.GetInstance<Vm_addAreaPlan>();
            vm.Initialize(p.Docs, Group(p.Gross));
            // Level 1 and Level 2 are absent because Gross already has plans on them.
            Assert.Equal(new[] { "Level 3", "Level 4" }, vm.Levels.Select(l => l.Name));

            vm.Levels[0].IsChecked = true;
            vm.Add.Execute(null);

            // The new plan takes its level's name. Its id is the only one in UserAreaIds, because
            // Project never writes to the data area.
            var added = Plans(p.Gross).Single(v => v.GenLevel.Id.Equals(l3.Id));
            Assert.Equal("Level 3", added.Name);
            Assert.Equal(new[] { added.Id.IntegerValue }, new GetDataArea(p.Doc).Execute().UserAreaIds);
            Assert.DoesNotContain(Plans(p.Gross), v => v.GenLevel.Id.Equals(l4.Id));
            Assert.True(vm.Close);
        }

        [Fact]
        public void LevelItemRenameRenamesTheLevel()
        {
            // Rename must change the Revit level itself and also refresh the item's own Name.
            var item = new LevelItem(p.L1);
            item.Rename("Ground");
            Assert.Equal("Ground", p.L1.Name);
            Assert.Equal("Ground", item.Name);
        }

        [Fact]
        public void AnotherSchemeFromTheRibbonTargetsTheActiveViewsSchemeAndAddsOnlyMissingLevels()
        {
            // Making Rent1 active makes Rentable the target scheme.
            p.UiDoc.ActiveView = p.Rent1;
            var token = new object();
            // The view model asks for documents with an Action<Documents> message while it is
            // being resolved. This handler answers with the test project's documents and is
            // removed right after resolution.
            Messenger.Default.Register<Action<Documents>>(token, d => d(p.Docs));
            SimpleIoc.Default.Register<Vm_addAreaPlanAnotherSchema>();
            var vm = SimpleIoc.Default.GetInstance<Vm_addAreaPlanAnotherSchema>();
            Messenger.Default.Unregister(token);

            Assert.Equal(p.Rent.Id, vm.TargetScheme.Id);
            // Only Gross2 is offered: its level, Level 2, has no Rentable plan, while Level 1
            // already has Rent1.
            Assert.Equal(new[] { p.Gross2.Id }, vm.Plans.Select(i => i.Id));
            vm.Plans[0].IsChecked = true;
            vm.Add.Execute(null);

            Assert.Equal(2, Plans(p.Rent).Length);
            Assert.Contains(Plans(p.Rent), v => v.GenLevel.Id.Equals(p.L2.Id));
            // Exactly one id is recorded, for the single plan that was added.
            Assert.Single(new GetDataArea(p.Doc).Execute().UserAreaIds);
        }

        [Fact]
        public void ImportSchemeShowsTheChosenColourFillOnEveryPlanOfTheGroup()
        {
            var areas = new ElementId(BuiltInCategory.OST_Areas);
            ColorFillScheme chosen = null;
            p.Edit(() =>
            {
                ColorFillScheme.Create(p.Doc, "Gross A", areas, p.Gross.Id);
                chosen = ColorFillScheme.Create(p.Doc, "Gross B", areas, p.Gross.Id);
                ColorFillScheme.Create(p.Doc, "Rentable", areas, p.Rent.Id);
            });
            SimpleIoc.Default.Register<Vm_importScheme>();
            var vm = SimpleIoc.Default.GetInstance<Vm_importScheme>();
            vm.Initialize(p.Docs, Group(p.Gross));
            // Only schemes of the group's Gross scheme are listed, in creation order. Rentable is
            // filtered out.
            Assert.Equal(new[] { "Gross A", "Gross B" }, vm.Schemes.Select(s => s.Name));

            vm.Selected = vm.Schemes[1];
            vm.Apply.Execute(null);

            // Every Gross plan must now show Gross B, while Rent1 still shows none.
            Assert.All(Plans(p.Gross), v => Assert.Equal(chosen.Id, v.GetColorFillSchemeId(areas)));
            Assert.Equal(ElementId.InvalidElementId, p.Rent1.GetColorFillSchemeId(areas));
        }
    }
}
