/*
 * Lists the project's area sheets for the user to check, and writes the checked ones to one XML
 * file. Initialize must run first: it keeps the Documents, sends the document under the
 * typeof(IExternalApplication) token to services built on ServiceDocument, and fills Sheets from
 * the stored DataArea's sheet ids. The Export command builds the XML in Write, sends the saved
 * file's path with token WindowType.StringString, and closes the window.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using GalaSoft.MvvmLight.Command;
using Zenvavan.Operation;
using Zenvavan.TalvaVel.Tools.Area.Model;
using Zenvavan.TalvaVel.Tools.Cmd;
using Zenvavan.TalvaVel.Tools.Export.Service;
using Zenvavan.TalvaVel.Tools.Model;
using Zenvavan.TalvaVel.Tools.Model.Parameter;
using Zenvavan.TalvaVel.Tools.ViewModel;
using static Zenvavan.CachedDocs;

namespace Zenvavan.TalvaVel.Tools.Export.ViewModel
{
    /// <summary>
    /// Exports the checked area sheets, their plans and areas to one XML file in the TalvaVel
    /// folder under the user's Personal folder, and sends the file's path.
    /// </summary>
    public class Vm_export : Vm_closable
    {
        private readonly IServiceViewportData viewports;
        private Documents docs;

        public Vm_export(IServiceSheetData sheets, IServiceViewportData viewports)
        {
            this.viewports = viewports;
            // Write runs before the send, so the message carries the path of the file already
            // saved; setting Close afterwards closes the window.
            Export = new RelayCommand(() =>
            {
                var path = Write();
                MessengerInstance.Send(path, WindowType.StringString);
                Close = true;
            });
        }

        public ObservableCollection<CheckItem> Sheets { get; } = new ObservableCollection<CheckItem>();
        public RelayCommand Export { get; }

        public void Initialize(Documents docs)
        {
            this.docs = docs;
            // This must come before the GetViews calls below, because the viewport service reads
            // Doc and gets it only from this message.
            MessengerInstance.Send(docs.Doc, typeof(IExternalApplication));
            new Operator().RunOperation(new GetDataArea(docs.Doc), out DataArea data);
            Sheets.Clear();
            // Ids that no longer resolve to a ViewSheet are dropped by OfType. Each row shows the
            // sheet name and its placed views joined by ", ", for example "Level 1, Level 2".
            foreach (var sheet in data.AreaSheetIds.Select(id => docs.Doc.GetElement(new ElementId(id))).OfType<ViewSheet>())
                Sheets.Add(new CheckItem(sheet.Id, sheet.Name, string.Join(", ", viewports.GetViews(sheet).Select(v => v.Name))));
        }

        private string Write()
        {
            var doc = docs.Doc;
            var inv = CultureInfo.InvariantCulture;
            var root = new XElement("AreaExport", new XAttribute("project", doc.Title));
            // Each checked row's id is cast back to ViewSheet. Only placed plans that have an area
            // scheme become Plan elements, and each Plan lists the areas collected in that plan.
            // Missing numbers, names and parameter values become empty attributes. The area is
            // formatted with the invariant culture, so 40.5 is written as "40.5" whatever the
            // user's locale.
            foreach (var sheet in Sheets.Where(s => s.IsChecked).Select(s => (ViewSheet)doc.GetElement(s.Id)))
                root.Add(new XElement("Sheet", new XAttribute("number", sheet.SheetNumber ?? string.Empty), new XAttribute("name", sheet.Name),
                    viewports.GetViews(sheet).OfType<ViewPlan>().Where(p => p.AreaScheme != null).Select(plan =>
                        new XElement("Plan", new XAttribute("name", plan.Name), new XAttribute("scheme", plan.AreaScheme.Name),
                            new FilteredElementCollector(doc, plan.Id).OfCategory(BuiltInCategory.OST_Areas).Cast<SpatialElement>().Select(area =>
                                new XElement("Area", new XAttribute("number", area.Number ?? string.Empty), new XAttribute("name", area.Name ?? string.Empty),
                                    new XAttribute("area", area.Area.ToString(inv)),
                                    ListOfParameters.Get.Area.Select(p => new XElement("Parameter", new XAttribute("name", p.Name),
                                        new XAttribute("value", p.ReadFrom(area) ?? string.Empty)))))))));
            // CreateDirectory does nothing when the folder already exists. The file name drops the
            // title's extension, so a title "Tower.rvt" gives "Tower_areas.xml", and a later
            // export of the same project overwrites that file.
            var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "TalvaVel");
            Directory.CreateDirectory(folder);
            var path = Path.Combine(folder, Path.GetFileNameWithoutExtension(doc.Title) + "_areas.xml");
            root.Save(path);
            return path;
        }
    }
}
