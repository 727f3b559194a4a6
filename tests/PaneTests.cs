/*
 * Tests the area pane's view model, the licence check and the silent colour-scheme load, talking
 * to them through the MvvmLight Messenger. Vm_area announces the document on the
 * UpdateLightSchemeName token when it registers. Until it unregisters, it answers requests sent as
 * Action<BaseGroup> and Action<ElementId> with its current selection.
 */
using System;
using System.Linq;
using Autodesk.Revit.DB;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Messaging;
using Xunit;
using Zenvavan.TalvaVel.Tools.Area.Model;
using Zenvavan.TalvaVel.Tools.Area.ViewModel;
using Zenvavan.TalvaVel.Tools.Cmd;
using Zenvavan.TalvaVel.Tools.Model;
using static Zenvavan.CachedDocs;

namespace Zenvavan.TalvaVel.Tests
{
    public class PaneTests
    {
        private readonly Project p = new Project();

        [Fact]
        public void TreeGroupsPlansBySchemeAndLevelAndAnswersForTheSelectedPlan()
        {
            Documents updated = null;
            var listener = new object();
            // The final true keeps the capturing lambda alive, because the Messenger otherwise
            // holds actions weakly. The listener is removed before the assertions so that no later
            // test receives stale messages.
            Messenger.Default.Register<Documents>(listener, UpdateType.UpdateLightSchemeName, d => updated = d, true);
            SimpleIoc.Default.Register<Vm_area>();
            var area = SimpleIoc.Default.GetInstance<Vm_area>();
            // Register is called twice. The tree must still have one category and each request
            // must be answered once, two answers in all.
            area.Register();
            area.Register();
            Messenger.Default.Unregister(listener);

            Assert.Same(p.Doc, updated.Doc);
            var groups = area.AreaCategories.Single().AreaGroups;
            // Schemes appear in creation order, and Gross items appear in level order: Gross1
            // comes before Gross2 even though Gross2 was created first.
            Assert.Equal(new[] { "Gross", "Rentable" }, groups.Select(g => g.SchemeName));
            Assert.Equal(new[] { p.Gross1.Id, p.Gross2.Id }, groups[0].Items.Select(i => i.Id));

            // Selecting the second Gross item is what the two requests below must report back, its
            // group and its view id.
            area.Selected = groups[0].Items[1];
            var answers = 0;
            BaseGroup group = null;
            ElementId view = null;
            Messenger.Default.Send(new Action<BaseGroup>(g => { group = g; answers++; }));
            Messenger.Default.Send(new Action<ElementId>(id => { view = id; answers++; }));
            Assert.Same(groups[0], group);
            Assert.Equal(p.Gross2.Id, view);
            Assert.Equal(2, answers);

            // After Unregister the pane must ignore requests and empty its tree.
            area.Unregister();
            group = null;
            Messenger.Default.Send(new Action<BaseGroup>(g => group = g));
            Assert.Null(group);
            Assert.Empty(area.AreaCategories);
        }

        [Fact]
        public void LicenceRequestIsAnsweredWithZero()
        {
            // Calling CheckConfig twice must still leave a single handler, so one request yields
            // exactly one answer, 0.
            Licence.CheckConfig();
            Licence.CheckConfig();
            var answers = new System.Collections.Generic.List<int>();
            Messenger.Default.Send(new Action<int>(answers.Add));
            Assert.Equal(new[] { 0 }, answers);
            Assert.Equal("localhost", Licence.Server);
        }

        [Fact]
        public void SilentLoadPutsTheSchemesColourFillOnPlansThatShowNone()
        {
            // Each plan stores its colour fill scheme under the id of the Areas category.
            var areas = new ElementId(BuiltInCategory.OST_Areas);
            ColorFillScheme fill = null, own = null;
            p.Edit(() =>
            {
                fill = ColorFillScheme.Create(p.Doc, "Gross colours", areas, p.Gross.Id);
                own = ColorFillScheme.Create(p.Doc, "Own", areas, p.Gross.Id);
                ColorFillScheme.Create(p.Doc, "Rentable colours", areas, p.Rent.Id);
                // Gross2 already shows a scheme of its own, so the silent load must leave it
                // alone.
                p.Gross2.SetColorFillSchemeId(areas, own.Id);
            });
            var schemes = new FilteredElementCollector(p.Doc).OfClass(typeof(AreaScheme)).ToElements();

            // Only Gross is named, so Rent1 keeps no fill even though a Rentable scheme exists.
            // Gross1 is expected to get the first Gross scheme created.
            new AppSilentLoadColorScheme(p.Docs, schemes, new[] { "Gross" }).Execute();

            Assert.Equal(fill.Id, p.Gross1.GetColorFillSchemeId(areas));
            Assert.Equal(own.Id, p.Gross2.GetColorFillSchemeId(areas));
            Assert.Equal(ElementId.InvalidElementId, p.Rent1.GetColorFillSchemeId(areas));
        }
    }
}
