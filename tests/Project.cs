/*
 * Builds, for each test, one project document and makes it the host's active document. The
 * constructor first binds the parameter lists and creates levels, schemes, plans and two areas in
 * a single transaction. Only then does it wire UiDoc, ExternalEvent.Application and CachedDocs to
 * the document, and finally it clears the container. Parallel runs are turned off for the assembly
 * because ExternalEvent.Application, CachedDocs, SimpleIoc.Default and Messenger.Default are
 * shared statics.
 */
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using GalaSoft.MvvmLight.Ioc;
using Zenvavan;
using Zenvavan.TalvaVel.Tools.Model.Parameter;
using Parameter = Zenvavan.TalvaVel.Tools.Model.Parameter.Parameter;
using static Zenvavan.CachedDocs;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Zenvavan.TalvaVel.Tests
{
    /// <summary>
    /// A small project as a template and a user would leave it: two levels, the Gross scheme with
    /// a plan on each level (two areas on level 1) and the Rentable scheme with a plan on level 1.
    /// It is the active document of the host.
    /// </summary>
    public class Project
    {
        public readonly Document Doc = new Document("Tower");
        public readonly UIDocument UiDoc;
        public readonly Documents Docs;
        public Level L1, L2;
        public AreaScheme Gross, Rent;
        public ViewPlan Gross1, Gross2, Rent1;
        public Area A1, A2;

        public Project()
        {
            Edit(() =>
            {
                Bind(ListOfParameters.Get.Project, BuiltInCategory.OST_ProjectInformation);
                Bind(ListOfParameters.Get.View.Concat(ListOfParameters.Get.BuildingNational).Concat(ListOfParameters.Get.BuildingTelAviv), BuiltInCategory.OST_Views);
                Bind(ListOfParameters.Get.Area, BuiltInCategory.OST_Areas);
                // Level 2 and Gross2 are created before their level-1 counterparts. Tests depend
                // on this sequence: some expect creation order (Gross2 first), others level order.
                L2 = Level.Create(Doc, 3);
                L2.Name = "Level 2";
                L1 = Level.Create(Doc, 0);
                L1.Name = "Level 1";
                Gross = AreaScheme.Create(Doc, "Gross");
                Rent = AreaScheme.Create(Doc, "Rentable");
                Gross2 = ViewPlan.CreateAreaPlan(Doc, Gross.Id, L2.Id);
                Gross1 = ViewPlan.CreateAreaPlan(Doc, Gross.Id, L1.Id);
                Rent1 = ViewPlan.CreateAreaPlan(Doc, Rent.Id, L1.Id);
                // Areas 101 of 50 and 102 of 30 are the values the export test expects to see as
                // 101:50 and 102:30.
                A1 = NewArea(Gross1, "101", 50);
                A2 = NewArea(Gross1, "102", 30);
            });
            UiDoc = new UIDocument(Doc) { ActiveView = Gross1 };
            // RunExt reads the active document and selection from this UIApplication.
            ExternalEvent.Application = new UIApplication { ActiveUIDocument = UiDoc };
            CachedDocs.Initialize();
            Docs = new Documents { Doc = Doc, Selection = UiDoc.Selection };
            // The reset comes last, clearing any registrations left by the previous test.
            SimpleIoc.Default.Reset();
        }

        /// <summary>
        /// Called both directly and, through NewArea, inside the constructor's own Edit, so nested
        /// calls reach Transact.
        /// </summary>
        public void Edit(System.Action action) => Service.Utility.Transact(Doc, "Test", action);

        public Area NewArea(ViewPlan plan, string number, double area)
        {
            Area a = null;
            Edit(() =>
            {
                // Every area is placed at (0, 0). Its size comes from the Area value set next, not
                // from boundaries.
                a = Doc.Create.NewArea(plan, new UV(0, 0));
                a.Number = number;
                a.Area = area;
            });
            return a;
        }

        public static string Value(Element element, Parameter p) => p.ReadFrom(element);

        private void Bind(System.Collections.Generic.IEnumerable<Parameter> list, BuiltInCategory category)
        {
            // Text maps to String storage, Integer to Integer, and any other type to Double. For
            // example, a Text parameter is bound as String on the given category.
            foreach (var p in list)
                Doc.BindParameter(p.Guid, p.Name, p.ParameterType == ParameterType.Text ? StorageType.String
                    : p.ParameterType == ParameterType.Integer ? StorageType.Integer : StorageType.Double, category);
        }
    }
}
