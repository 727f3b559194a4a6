/*
 * Drives three group view models through the SimpleIoc container, then reopens them on the same
 * Project to check what Save wrote. A group built by Gross holds both Gross area plans as floor
 * items, so building and group properties must reach exactly those plans and never the Rentable
 * one. Each test relies on the container reset in Project's constructor, so registrations from an
 * earlier test do not carry over.
 */
using System.Linq;
using GalaSoft.MvvmLight.Ioc;
using Xunit;
using Zenvavan.TalvaVel.Tools.Area.Model;
using Zenvavan.TalvaVel.Tools.Area.ViewModel;
using Zenvavan.TalvaVel.Tools.Cmd;
using Zenvavan.TalvaVel.Tools.Model;
using Zenvavan.TalvaVel.Tools.Model.Parameter;

namespace Zenvavan.TalvaVel.Tests
{
    public class GroupTests
    {
        private readonly Project p = new Project();

        /// <summary>
        /// Returns a new group with new Item wrappers on each call. It holds Gross1 and Gross2 as
        /// floor items and leaves Rent1 out.
        /// </summary>
        private BaseGroup Gross()
        {
            var group = new BaseGroup(p.Gross);
            group.Items.Add(new Item(p.Gross1, ItemType.Floor));
            group.Items.Add(new Item(p.Gross2, ItemType.Floor));
            return group;
        }

        /// <summary>
        /// The reset comes first because SimpleIoc throws when a different class is registered for
        /// an interface that is already mapped, which the second call in a test would do.
        /// GetInstance then returns the container's single instance of T, which is initialized
        /// before the body view model is resolved.
        /// </summary>
        private Vm_buildingParametersBody OpenBuilding<T>(ProjectType type) where T : class, IBuildingParameters
        {
            // As WindowBuildingProperty.Initialize does for the project type.
            SimpleIoc.Default.Reset();
            SimpleIoc.Default.Register<IBuildingParameters, T>();
            SimpleIoc.Default.GetInstance<IBuildingParameters>().Initialize(p.Docs, new DataArea { ProjectType = type }, Gross());
            SimpleIoc.Default.Register<Vm_buildingParametersBody>();
            return SimpleIoc.Default.GetInstance<Vm_buildingParametersBody>();
        }

        [Fact]
        public void BuildingPropertiesShowTheProjectTypesSetAndSaveItToEveryPlanOfTheGroup()
        {
            // Parameters[0] is set here and read back later through the Tel Aviv model, while the
            // final check reads BuildingNumber. The test therefore expects BuildingNumber to head
            // both lists.
            var national = OpenBuilding<Vm_buildingParametersNational>(ProjectType.Israel);
            Assert.Equal(ListOfParameters.Get.BuildingNational.Select(x => x.Guid), national.Parameters.Select(x => x.Guid));
            national.Parameters[0].Value = "7";
            national.Save.Execute(null);

            var telAviv = OpenBuilding<Vm_buildingParametersTelAviv>(ProjectType.TelAviv);
            Assert.Equal(ListOfParameters.Get.BuildingTelAviv.Select(x => x.Guid), telAviv.Parameters.Select(x => x.Guid));
            Assert.Equal("7", telAviv.Parameters[0].Value);
            // Found by Guid because the test does not rely on its position in the Tel Aviv list.
            telAviv.Parameters.Single(x => x.Guid == ListOfParameters.Get.PlotNumber.Guid).Value = "6106/12";
            telAviv.Save.Execute(null);

            foreach (var plan in new[] { p.Gross1, p.Gross2 })
            {
                Assert.Equal("7", Project.Value(plan, ListOfParameters.Get.BuildingNumber));
                Assert.Equal("6106/12", Project.Value(plan, ListOfParameters.Get.PlotNumber));
            }
            // Rent1 is outside the group, so Save must not touch it, and an unset parameter reads
            // as null.
            Assert.Null(Project.Value(p.Rent1, ListOfParameters.Get.PlotNumber));
        }

        [Fact]
        public void GroupPropertyKeepsItsCoordinatesAndLeavesOtherGroupsAlone()
        {
            SimpleIoc.Default.Register<Vm_groupProperty>();
            var vm = SimpleIoc.Default.GetInstance<Vm_groupProperty>();
            vm.Initialize(p.Docs, Gross());
            vm.SelectedPointType = Vm_groupProperty.PointType.Coordinate;
            vm.X = 12.5;
            vm.Y = -3;
            vm.Save.Execute(null);

            // A plain new instance outside the container shows that the coordinates come back from
            // the document and not from the first view model's fields.
            var fresh = new Vm_groupProperty();
            fresh.Initialize(p.Docs, Gross());
            Assert.Equal(Vm_groupProperty.PointType.Coordinate, fresh.SelectedPointType);
            Assert.Equal(12.5, fresh.X);
            Assert.Equal(-3, fresh.Y);
            // Reusing the instance for the Rentable group, which has nothing saved, checks that
            // Initialize resets state: it falls back to ProjectBasePoint with X at 0.
            fresh.Initialize(p.Docs, new BaseGroup(p.Rent));
            Assert.Equal(Vm_groupProperty.PointType.ProjectBasePoint, fresh.SelectedPointType);
            Assert.Equal(0, fresh.X);
        }

        [Fact]
        public void UserPointsAddDeleteAndSave()
        {
            SimpleIoc.Default.Register<Vm_userPointManager>();
            var vm = SimpleIoc.Default.GetInstance<Vm_userPointManager>();
            vm.Initialize(p.Docs);
            // Add, set X, Add, Delete leaves one point named Point 1 with X of 5. So Add selects
            // the point it creates, and Delete removes the selected one.
            vm.Add.Execute(null);
            vm.Selected.X = 5;
            vm.Add.Execute(null);
            vm.Delete.Execute(null);
            vm.Save.Execute(null);

            var fresh = new Vm_userPointManager();
            fresh.Initialize(p.Docs);
            Assert.Equal(5, fresh.Points.Single().X);
            // Read straight from DataArea to show that Save persisted the point, not only the view
            // model.
            Assert.Equal(new[] { "Point 1" }, new GetDataArea(p.Doc).Execute().UserPoints.Select(u => u.Name));
        }
    }
}
