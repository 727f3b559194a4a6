/*
 * Tests the sheet, schedule, rename and export windows. Open registers any view model and resolves
 * it from SimpleIoc, so it gets the data services registered in the constructor. PutOnSheet
 * creates a sheet named after a plan and places that plan on it. SheetOf finds the sheet showing a
 * view, which the tests use to check what the commands created or renamed.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Messaging;
using Xunit;
using Zenvavan.TalvaVel.Tools.Area.Model;
using Zenvavan.TalvaVel.Tools.Area.ViewModel;
using Zenvavan.TalvaVel.Tools.Cmd;
using Zenvavan.TalvaVel.Tools.Export.Service;
using Zenvavan.TalvaVel.Tools.Export.ViewModel;
using Zenvavan.TalvaVel.Tools.Model;

namespace Zenvavan.TalvaVel.Tests
{
    public class SheetTests
    {
        private readonly Project p = new Project();

        public SheetTests()
        {
            // As ViewModelLocator registers them.
            SimpleIoc.Default.Register<IServiceSheetData, ServiceSheetData>();
            // Field initializers run before the constructor body, so Project has already reset the
            // container and these registrations survive.
            SimpleIoc.Default.Register<IServiceViewportData, ServiceViewportData>();
        }

        private T Open<T>() where T : class
        {
            // Register followed by GetInstance yields the container's single instance of T.
            SimpleIoc.Default.Register<T>();
            return SimpleIoc.Default.GetInstance<T>();
        }

        /// <summary>
        /// Collected anew on each access, so it sees sheets made during the test.
        /// </summary>
        private ViewSheet[] Sheets => new FilteredElementCollector(p.Doc).OfClass(typeof(ViewSheet)).Cast<ViewSheet>().ToArray();

        /// <summary>
        /// SingleOrDefault gives null when no sheet shows the view and throws if two sheets do.
        /// </summary>
        private ViewSheet SheetOf(View view) => Sheets.SingleOrDefault(s => s.GetAllPlacedViews().Contains(view.Id));

        private ViewSheet PutOnSheet(ViewPlan plan)
        {
            ViewSheet sheet = null;
            p.Edit(() =>
            {
                sheet = ViewSheet.Create(p.Doc, ElementId.InvalidElementId);
                sheet.Name = "Sheet of " + plan.Name;
                Viewport.Create(p.Doc, sheet.Id, plan.Id, new XYZ(0, 0, 0));
            });
            return sheet;
        }

        [Fact]
        public void AddSheetsPutsEachCheckedPlanOnASheetOfItsName()
        {
            var vm = Open<Vm_addSheet>();
            // The document is sent with typeof(IExternalApplication) as the token before
            // Initialize runs.
            Messenger.Default.Send(p.Doc, typeof(IExternalApplication));
            vm.Initialize(p.Docs, new[] { p.Gross1, p.Gross2, p.Rent1 }.Select(v => new Item(v, ItemType.Floor)));
            foreach (var item in vm.Plans)
                item.IsChecked = true;
            // MvvmLight's commands hold their actions weakly: Add must still run after a collection.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            vm.Add.Execute(null);

            var plans = new[] { p.Gross1, p.Gross2, p.Rent1 };
            // Each sheet takes its plan's name: Gross1's sheet, for example, is named Level 1.
            Assert.All(plans, v => Assert.Equal(v.Name, SheetOf(v).Name));
            // AreaSheetIds must list the new sheets in plan order.
            Assert.Equal(plans.Select(v => SheetOf(v).Id.IntegerValue), new GetDataArea(p.Doc).Execute().AreaSheetIds);
        }

        [Fact]
        public void AddExistingSheetsListsOnlyTheCheckedOnes()
        {
            var first = PutOnSheet(p.Gross1);
            var second = PutOnSheet(p.Gross2);
            var vm = Open<Vm_addExistSheet>();
            vm.Initialize(p.Docs, new[] { first, second });
            // Only the second sheet is checked, so only its id may be stored.
            vm.Sheets[1].IsChecked = true;
            vm.Add.Execute(null);
            Assert.Equal(new[] { second.Id.IntegerValue }, new GetDataArea(p.Doc).Execute().AreaSheetIds);
        }

        [Fact]
        public void AddSchedulesOnlyForCheckedSchemesWithoutOne()
        {
            AreaScheme third = null;
            p.Edit(() =>
            {
                third = AreaScheme.Create(p.Doc, "Common");
                // Gross already has a schedule, so only Rentable and Common should be offered.
                ViewSchedule.CreateSchedule(p.Doc, new ElementId(BuiltInCategory.OST_Areas), p.Gross.Id).Name = "Gross schedule";
            });
            var vm = Open<Vm_addSchedule>();
            vm.Initialize(p.Docs, new DataArea());
            Assert.Equal(new[] { "Rentable", "Common" }, vm.Schemes.Select(s => s.Name));
            vm.Schemes[0].IsChecked = true;
            vm.Add.Execute(null);

            var schedules = new FilteredElementCollector(p.Doc).OfClass(typeof(ViewSchedule)).Cast<ViewSchedule>().ToList();
            // The existing schedule comes first. The new one is named after its scheme and bound
            // to that scheme.
            Assert.Equal(new[] { "Gross schedule", "Rentable" }, schedules.Select(s => s.Name));
            Assert.Equal(p.Rent.Id, schedules[1].Definition.AreaSchemeId);
        }

        [Fact]
        public void RenameRenamesTheSheetShowingThePlanElseThePlan()
        {
            var sheet = PutOnSheet(p.Gross1);
            var selected = p.Gross1.Id;
            var token = new object();
            // The lambda reads selected when it runs, so changing the variable later changes the
            // view reported as active.
            Messenger.Default.Register<Action<ElementId>>(token, a => a(selected), true);
            var vm = Open<Vm_renameSheet>();
            vm.Initialize(p.Docs);
            // Gross1 is on a sheet, so the name offered is the sheet's, and Rename changes the
            // sheet while the plan stays Level 1.
            Assert.Equal("Sheet of Level 1", vm.Name);
            vm.Name = "A-101 Ground";
            vm.Rename.Execute(null);

            // Gross2 is on no sheet, so this rename falls on the plan itself.
            selected = p.Gross2.Id;
            vm.Initialize(p.Docs);
            vm.Name = "Upper";
            vm.Rename.Execute(null);
            Messenger.Default.Unregister(token);

            Assert.Equal("A-101 Ground", sheet.Name);
            Assert.Equal("Level 1", p.Gross1.Name);
            Assert.Equal("Upper", p.Gross2.Name);
        }

        [Fact]
        public void ExportWritesTheCheckedSheetsAreasAndSendsThePath()
        {
            var sheet = PutOnSheet(p.Gross1);
            var other = PutOnSheet(p.Gross2);
            var data = new DataArea();
            data.AreaSheetIds.AddRange(new[] { sheet.Id.IntegerValue, other.Id.IntegerValue });
            new SetDataArea(p.Doc, data).Execute();
            string sent = null;
            var token = new object();
            // The export reports the path of its output file as a string on
            // WindowType.StringString, and this handler keeps it.
            Messenger.Default.Register<string>(token, WindowType.StringString, path => sent = path, true);

            var vm = Open<Vm_export>();
            vm.Initialize(p.Docs);
            // Index 0 is the first id stored in AreaSheetIds, the Gross1 sheet, and it is the only
            // sheet exported.
            vm.Sheets[0].IsChecked = true;
            vm.Export.Execute(null);
            Messenger.Default.Unregister(token);

            Assert.True(File.Exists(sent));
            var xml = XDocument.Load(sent);
            // The file is deleted once loaded so runs do not leave files behind.
            File.Delete(sent);
            Assert.Equal("TalvaVel", Path.GetFileName(Path.GetDirectoryName(sent)));
            Assert.Equal(new[] { sheet.Name }, xml.Descendants("Sheet").Select(s => (string)s.Attribute("name")));
            // Areas are written with number and area attributes, here 101:50 and 102:30 from
            // Gross1, the plan on the exported sheet.
            Assert.Equal(new[] { "101:50", "102:30" }, xml.Descendants("Area").Select(a => a.Attribute("number").Value + ":" + a.Attribute("area").Value));
        }
    }
}
