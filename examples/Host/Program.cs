/*
 * Runs the add-in outside Revit by building a small model, starting App, and showing its ribbon
 * buttons and dockable pane in one WPF window. Before App starts, the template transaction binds
 * each parameter group to its category. It also creates one area scheme and two levels, each with
 * an area plan holding two areas. The first ViewPlan is then activated, and each button creates
 * its command by class name when clicked.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Zenvavan.TalvaVel.Tools.Model.Parameter;
using Zenvavan.TalvaVel.Tools.UI;

namespace Host
{
    /// <summary>
    /// Plays Revit: opens a small stand-in model, starts the add-in's App, and shows its pane and
    /// its ribbon's buttons in one window. Windows only (WPF).
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// WPF windows need a single-threaded apartment on the main thread.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            var doc = new Document("Example");
            using (var t = new Transaction(doc, "Template"))
            {
                t.Start();
                foreach (var p in ListOfParameters.Get.Project)
                    Bind(doc, p, BuiltInCategory.OST_ProjectInformation);
                foreach (var p in ListOfParameters.Get.View.Concat(ListOfParameters.Get.BuildingNational).Concat(ListOfParameters.Get.BuildingTelAviv))
                    Bind(doc, p, BuiltInCategory.OST_Views);
                foreach (var p in ListOfParameters.Get.Area)
                    Bind(doc, p, BuiltInCategory.OST_Areas);
                var scheme = AreaScheme.Create(doc, "Gross Building");
                ColorFillScheme.Create(doc, "Gross Building colours", new ElementId(BuiltInCategory.OST_Areas), scheme.Id);
                // The levels sit at elevations 0 and 3.5. Area numbers join the level and the
                // index, so level 1 gets 101 and 102 and level 2 gets 201 and 202, with areas of
                // 40 and 80.
                for (var i = 0; i < 2; i++)
                {
                    var level = Level.Create(doc, i * 3.5);
                    level.Name = "Level " + (i + 1);
                    var plan = ViewPlan.CreateAreaPlan(doc, scheme.Id, level.Id);
                    for (var n = 1; n <= 2; n++)
                    {
                        var area = doc.Create.NewArea(plan, new UV(n, n));
                        area.Number = (i + 1) + "0" + n;
                        area.Area = 40 * n;
                    }
                }
                t.Commit();
            }

            var uidoc = new UIDocument(doc);
            ExternalEvent.Application = new UIApplication { ActiveUIDocument = uidoc };
            var revit = new UIControlledApplication();
            new App().OnStartup(revit);
            // Activates the first ViewPlan found. Only area plans were created, so that view is an
            // area plan.
            revit.OnViewActivated(uidoc, new FilteredElementCollector(doc).OfClass(typeof(ViewPlan)).Cast<ViewPlan>().First());

            var ribbon = new StackPanel { Orientation = Orientation.Horizontal };
            // Only PushButtonData items become buttons. Each click creates a new instance of the
            // named command type from App's assembly and runs it with empty command data.
            foreach (var data in revit.Panels.SelectMany(p => p.Items).Select(i => i.ItemData).OfType<PushButtonData>())
            {
                var button = new Button { Content = data.Text, Margin = new Thickness(2), Padding = new Thickness(6, 1, 6, 1) };
                button.Click += (s, e) =>
                {
                    var command = (IExternalCommand)Activator.CreateInstance(typeof(App).Assembly.GetType(data.ClassName));
                    var message = string.Empty;
                    command.Execute(new ExternalCommandData(), ref message, new ElementSet());
                };
                ribbon.Children.Add(button);
            }
            var pane = new DockPanel();
            DockPanel.SetDock(ribbon, Dock.Top);
            pane.Children.Add(ribbon);
            // Single requires App to have registered exactly one pane, and it throws otherwise.
            pane.Children.Add(new Frame { Content = revit.Panes.Values.Single().FrameworkElement });
            new Application().Run(new Window { Title = "Host", Width = 480, Height = 640, Content = pane });
        }

        private static void Bind(Document doc, Zenvavan.TalvaVel.Tools.Model.Parameter.Parameter p, BuiltInCategory category)
        {
            // Text maps to String and Integer to Integer; Number and Length both map to Double.
            var type = p.ParameterType == ParameterType.Text ? StorageType.String
                : p.ParameterType == ParameterType.Integer ? StorageType.Integer : StorageType.Double;
            doc.BindParameter(p.Guid, p.Name, type, category);
        }
    }
}
