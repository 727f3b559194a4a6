/*
 * Checks three basics against a fresh Project built for each test. The data area stored in the
 * document must round-trip through SetDataArea and GetDataArea, and must read as ProjectType.None
 * before anything is saved. GetAreaPlans must return only area plans, leaving out floor plans,
 * templates and sheets. RunExt must hand its callback the active document and selection only while
 * the host has an active UI document.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Xunit;
using Zenvavan.Operation;
using Zenvavan.TalvaVel.Tools.Cmd;
using Zenvavan.TalvaVel.Tools.Model;
using static Zenvavan.CachedDocs;

namespace Zenvavan.TalvaVel.Tests
{
    public class FoundationTests
    {
        private readonly Project p = new Project();

        [Fact]
        public void DataAreaRoundTripsThroughTheProjectAndDefaultsToNone()
        {
            // Read before any save, the result is expected to be a usable DataArea rather than
            // null, and its project type is None.
            new Operator().RunOperation(new GetDataArea(p.Doc), out DataArea empty);
            Assert.Equal(ProjectType.None, empty.ProjectType);

            empty.ProjectType = ProjectType.TelAviv;
            empty.UserAreaIds.Add(p.Gross1.Id.IntegerValue);
            empty.AreaSheetIds.Add(42);
            new SetDataArea(p.Doc, empty).Execute();

            // This read uses the explicit DataArea.Guid overload and must see what SetDataArea
            // wrote.
            new Operator().RunOperation(new GetDataArea(p.Doc, DataArea.Guid), out DataArea read);
            Assert.Equal(ProjectType.TelAviv, read.ProjectType);
            Assert.Equal(new[] { p.Gross1.Id.IntegerValue }, read.UserAreaIds);
            Assert.Equal(new[] { 42 }, read.AreaSheetIds);
            // A document that never had data saved also reads as None.
            Assert.Equal(ProjectType.None, new GetDataArea(new Document()).Execute().ProjectType);
        }

        [Fact]
        public void GetAreaPlansReturnsOnlyAreaPlans()
        {
            p.Edit(() =>
            {
                ViewPlan.CreateFloorPlan(p.Doc, p.L1.Id);
                ViewPlan.CreateFloorPlan(p.Doc, p.L1.Id, isTemplate: true);
                ViewSheet.Create(p.Doc, ElementId.InvalidElementId);
            });
            new Operator().RunOperation(new GetAreaPlans(p.Doc), out var plans);
            // The expected order, Gross2, Gross1, Rent1, is the order in which Project created the
            // plans, not the order of their levels.
            Assert.Equal(new[] { p.Gross2, p.Gross1, p.Rent1 }, plans);
        }

        [Fact]
        public void RunExtRunsWithTheActiveDocumentAndNotWithout()
        {
            var runs = new List<Documents>();
            RunExt(runs.Add);
            Assert.Same(p.Doc, runs.Single().Doc);
            Assert.Same(p.UiDoc.Selection, runs.Single().Selection);

            // A UIApplication with no ActiveUIDocument means no project is open, so RunExt must
            // skip the callback and the list stays at one entry.
            ExternalEvent.Application = new UIApplication();
            RunExt(runs.Add);
            Assert.Single(runs);
        }
    }
}
