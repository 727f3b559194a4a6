/*
 * Tests the project, area and view settings windows and their error tracking. The area and view
 * models get the active view and the selected areas by sending Action<ElementId> and
 * Action<List<ElementId>> messages. These tests answer them with handlers registered under the
 * answers token, and Dispose unregisters that token so the replies never reach a later test. Each
 * test checks the stored parameter values and DataArea after Save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Messaging;
using Xunit;
using Zenvavan.Operation;
using Zenvavan.TalvaVel.Tools.Cmd;
using Zenvavan.TalvaVel.Tools.Model;
using Zenvavan.TalvaVel.Tools.Model.Parameter;
using Zenvavan.TalvaVel.Tools.Setting.ViewModel;

namespace Zenvavan.TalvaVel.Tests
{
    public class SettingsTests : IDisposable
    {
        private readonly Project p = new Project();
        private readonly object answers = new object();
        private static ListOfParameters L => ListOfParameters.Get;

        public void Dispose() => Messenger.Default.Unregister(answers);

        /// <summary>
        /// keepTargetAlive is true because the lambda captures id and the Messenger would otherwise
        /// hold it only weakly. The reply is the view the window treats as active.
        /// </summary>
        private void AnswerView(ElementId id) => Messenger.Default.Register<Action<ElementId>>(answers, a => a(id), true);

        /// <summary>
        /// Finds the row by Guid and sets its text. Single throws if the parameter is missing or
        /// listed twice.
        /// </summary>
        private static void Set(Vm_parameters vm, Tools.Model.Parameter.Parameter parameter, string value)
            => vm.Parameters.Single(x => x.Guid == parameter.Guid).Value = value;

        [Fact]
        public void ProjectSettingsSaveValuesAndProjectType()
        {
            SimpleIoc.Default.Register<Vm_projectParameters>();
            var vm = SimpleIoc.Default.GetInstance<Vm_projectParameters>();
            vm.Initialize(p.Docs);
            Set(vm, L.ProjectName, "Tower A");
            Set(vm, L.Scale, "100");
            vm.ProjectType = ProjectType.Israel;
            vm.Save.Execute(null);

            Assert.Equal("Tower A", Project.Value(p.Doc.ProjectInformation, L.ProjectName));
            Assert.Equal("100", Project.Value(p.Doc.ProjectInformation, L.Scale));
            Assert.Equal(ProjectType.Israel, new GetDataArea(p.Doc).Execute().ProjectType);
            Assert.True(vm.Close);
        }

        [Fact]
        public void AreaSettingsKeepMixedValuesAndWriteEditedOnesToTheChosenAreas()
        {
            // A third area with no IdNumber, used to show that Save writes only to the chosen
            // areas.
            var a3 = p.NewArea(p.Gross1, "103", 10);
            p.Edit(() =>
            {
                p.A1.get_Parameter(L.IdNumber.Guid).Set(1);
                p.A2.get_Parameter(L.IdNumber.Guid).Set(2);
            });
            AnswerView(p.Gross1.Id);
            SimpleIoc.Default.Register<Vm_areaParameters>();
            var vm = SimpleIoc.Default.GetInstance<Vm_areaParameters>();
            vm.Initialize(p.Docs);
            // With no selection reply, every area of the active view Gross1 is taken, in creation
            // order.
            Assert.Equal(new[] { p.A1.Id, p.A2.Id, a3.Id }, vm.AreaIds);

            // A selection reply of A1 and A2 now narrows the areas, and a3 must stay untouched.
            Messenger.Default.Register<Action<List<ElementId>>>(answers, a => a(new List<ElementId> { p.A1.Id, p.A2.Id }));
            vm.Initialize(p.Docs);
            // A1 holds 1 and A2 holds 2, so the row is marked as differing. Save must then keep
            // each area's own value instead of writing one value over both.
            Assert.True(vm.Parameters.Single(x => x.Guid == L.IdNumber.Guid).IsDifferentValues);
            Set(vm, L.OldFloorElevation, "3.5");
            vm.Save.Execute(null);

            Assert.Equal("1", Project.Value(p.A1, L.IdNumber));
            Assert.Equal("2", Project.Value(p.A2, L.IdNumber));
            Assert.Equal("3.5", Project.Value(p.A1, L.OldFloorElevation));
            Assert.Equal("3.5", Project.Value(p.A2, L.OldFloorElevation));
            Assert.Null(Project.Value(a3, L.OldFloorElevation));
        }

        [Fact]
        public void ViewSettingsAddAPlanForANamedLevelAndRenameChangedPlans()
        {
            Level l3 = null;
            p.Edit(() =>
            {
                l3 = Level.Create(p.Doc, 6);
                l3.Name = "Level 3";
            });
            AnswerView(p.Gross1.Id);
            SimpleIoc.Default.Register<Vm_viewParameters>();
            var vm = SimpleIoc.Default.GetInstance<Vm_viewParameters>();
            vm.Initialize(p.Docs);
            // There is one row per level, holding that level's Gross plan name, or an empty string
            // for Level 3, which has no plan yet.
            Assert.Equal(new[] { "Level 1", "Level 2", "" }, vm.Levels.Select(l => l.NameAreaPlan));

            Set(vm, L.CacheNameFloor, "Ground floor");
            vm.Levels[0].NameAreaPlan = "Ground";
            // Naming the empty row makes Save create a Gross plan on Level 3 with that name.
            vm.Levels[2].NameAreaPlan = "Roof";
            vm.Save.Execute(null);

            Assert.Equal("Ground", p.Gross1.Name);
            // View parameters go to the active view Gross1.
            Assert.Equal("Ground floor", Project.Value(p.Gross1, L.CacheNameFloor));
            new Operator().RunOperation(new GetAreaPlans(p.Doc), out var plans);
            var roof = plans.Single(v => v.GenLevel.Id.Equals(l3.Id));
            Assert.Equal("Roof", roof.Name);
            Assert.Equal(p.Gross.Id, roof.AreaScheme.Id);
            Assert.Contains(roof.Id.IntegerValue, new GetDataArea(p.Doc).Execute().UserAreaIds);
        }

        [Fact]
        public void ErrorsHoldAnInvalidGuidUntilItIsValidAgainAndDisableSave()
        {
            var vm = new Vm_projectParameters();
            var guid = L.ProjectName.Guid.ToString();
            // A false result records an error under the key and disables Save. A true result for
            // the same key clears it again.
            vm.Errors.Validate(guid, false);
            Assert.True(vm.Errors.HasErrors);
            Assert.False(vm.Save.CanExecute(null));
            vm.Errors.Validate(guid.ToLower(), true);
            Assert.False(vm.Errors.HasErrors);
            Assert.True(vm.Save.CanExecute(null));
        }
    }
}
