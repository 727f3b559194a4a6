/*
 * Registers this control with the MVVM Light default Messenger and answers window requests, each
 * keyed by a WindowType or UpdateType token, by opening the matching dialog. Most handlers run
 * inside CachedDocs.RunExt with the current documents. They ask other recipients for data by
 * sending an Action callback that fills a local variable, such as the selected element id, the
 * current BaseGroup or the licence value. They may read project data through Operator and
 * GetDataArea, then stop with a message or silently, or else open a modal window, and they call
 * Cleanup on the sending view model in a finally block. The private helpers build the item lists
 * for the two sheet windows and test whether the settings folder is writable.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using Autodesk.Revit.DB;
using Zenvavan.Operation;
using Zenvavan.TalvaVel.Tools.Area.Model;
using Zenvavan.TalvaVel.Tools.Cmd;
using Zenvavan.TalvaVel.Tools.Localization;
using Zenvavan.TalvaVel.Tools.Model;

namespace Zenvavan.TalvaVel.Tools.UI.View
{
  public partial class ControlMain : UserControl
  {
    /// <summary>
    /// Each licensed handler calls Licence.CheckConfig whenever this has no value; no handler here
    /// assigns it.
    /// </summary>
    private static bool? IsCheckConfig = null;

    /// <summary>
    /// When true, every licence reply is replaced by 1, so a handler goes on to open its window
    /// whatever value the reply carries.
    /// </summary>
    private bool isTest;

    /// <summary>
    /// Handlers are registered with this instance as recipient, so every request message sent after
    /// construction reaches this control.
    /// </summary>
    public ControlMain()
    {
      Register();
      InitializeComponent();
    }

    /// <summary>
    /// Every request registration takes a ViewModelBase payload and a token, so a message reaches
    /// only the handler whose token matches it. The payload w is the view model that sent the
    /// request, and it is cleaned up when the handler finishes.
    /// </summary>
    private void Register()
    {
      // The payload is not used; the licence window opens modally.
      GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<GalaSoft.MvvmLight.ViewModelBase>(this, WindowType.License, w => new WindowLicense().ShowDialog());

      // Passes the AreaScheme elements of the document, together with the scheme names of the
      // first area category's groups, to AppSilentLoadColorScheme. Indexing with [0] needs at
      // least one category in Vm_area.
      GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<CachedDocs.Documents>(this, UpdateType.UpdateLightSchemeName, docs =>
      {
        var schemes = GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.GetInstance<Tools.Area.ViewModel.Vm_area>().AreaCategories[0].AreaGroups.Select(e => e.SchemeName);
        IList<Element> vpSchemes = new FilteredElementCollector(docs.Doc).OfClass(typeof(AreaScheme)).ToElements();
        new AppSilentLoadColorScheme(docs, vpSchemes, schemes)
          .Execute();
      });

      //WindowType.SettingProject
      GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<GalaSoft.MvvmLight.ViewModelBase>(this, WindowType.SettingProject, w =>
        CachedDocs.RunExt(docs =>
        {
          // The finally block runs w.Cleanup on every exit: an early return, a shown dialog or an
          // exception.
          try
          {
            if (!IsCheckConfig.HasValue)
              Tools.Model.Licence.CheckConfig();

            // lic starts at 0, so if no recipient answers the Action<int> message below, the check
            // fails and no window opens.
            var lic = 0;
            // Project settings need the TalvaVel folder under the user's Personal folder. It is
            // created if missing and must pass a write test before anything else runs.
            String tempPath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "TalvaVel");
            if (!string.IsNullOrEmpty(tempPath))
            {
              if (!Directory.Exists(tempPath))
                Directory.CreateDirectory(tempPath);

              // The write test runs after the folder has been created. On failure the user is told
              // and the handler stops, with Cleanup still run by the finally block.
              if (!HasWritePermissionOnDir(tempPath))
              {
                MessageBox.Show(string.Format("You do not have permission to access the folder \"{0}\". You must allow access to this folder.", tempPath), "Attention!");
                return;
              }
            }

            // The Messenger calls the recipient synchronously, and it invokes the callback with
            // its licence value, which is written into lic before the next line runs. Only the
            // value 1 lets the window open.
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(new Action<int>(d => lic = (isTest) ? 1 : d));
            if (lic != 1)
            {
              return;
            }

            // ShowDialog blocks until the window closes, so Cleanup runs only after the user has
            // finished with the settings.
            var win = new WindowProjectSetting();
            win.Initialize(docs);
            win.ShowDialog();
          }
          finally
          {
            w.Cleanup();
          }
        }));

      //WindowType.SettingView
      GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<GalaSoft.MvvmLight.ViewModelBase>(this, WindowType.SettingView, w =>
        CachedDocs.RunExt(docs =>
        {
          try
          {
            // A recipient answers with an ElementId, which is looked up in the current document.
            // If no one answers or the id is not in the document, el stays null and the handler
            // stops without a message.
            Element el = null;
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(new Action<ElementId>(id => el = docs.Doc.GetElement(id)));
            if (el == null)
              return;

            // Here the config check comes after the element check, so it is skipped when no
            // element is found.
            if (!IsCheckConfig.HasValue)
              Tools.Model.Licence.CheckConfig();

            var lic = 0;
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(new Action<int>(d => lic = (isTest) ? 1 : d));
            if (lic != 1)
            {
              return;
            }

            var win = new WindowViewSetting();
            win.Initialize(docs);
            win.ShowDialog();
          }
          finally
          {
            w.Cleanup();
          }
        }));

      //WindowType.SettingArea
      GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<GalaSoft.MvvmLight.ViewModelBase>(this, WindowType.SettingArea, w =>
      {
        CachedDocs.RunExt(docs =>
        {
          try
          {
            // Follows the same sequence as the view settings request (element, config, licence)
            // but opens the area settings window.
            Element el = null;
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(new Action<ElementId>(id => el = docs.Doc.GetElement(id)));
            if (el == null)
              return;

            if (!IsCheckConfig.HasValue)
              Tools.Model.Licence.CheckConfig();

            var lic = 0;
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(new Action<int>(d => lic = (isTest) ? 1 : d));
            if (lic != 1)
            {
              return;
            }

            var win = new WindowAreaSetting();
            win.Initialize(docs);
            win.ShowDialog();
          }
          finally
          {
            w.Cleanup();
          }
        });
      });

      GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<GalaSoft.MvvmLight.ViewModelBase>(this, WindowType.ShowBuildingProperty, w =>
      {
        CachedDocs.RunExt(docs =>
        {
          try
          {
            // GetDataArea reads the project's stored area data. A project type of None stops the
            // handler with a message before any group or licence query is made.
            DataArea data;
            new Operator().RunOperation(new GetDataArea(docs.Doc), out data);
            if (data.ProjectType == ProjectType.None)
            {
              MessageBox.Show("Type of project is not defined. Select the project type in the project properties.", "Attention!");
              return;
            }

            // A recipient supplies the current BaseGroup through the callback. If nobody answers,
            // baseGroup stays null and the handler stops silently.
            BaseGroup baseGroup = null;
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(new Action<BaseGroup>(vm => baseGroup = vm));
            if (baseGroup == null)
            {
              return;
            }

            // The building window needs at least one item in the group, so a null or empty Items
            // collection shows a message instead.
            if (baseGroup.Items == null || baseGroup.Items.Count == 0)
            {
              MessageBox.Show(
                "Building Properties menu cannot be displayed. Add area plans first to the Building folder.",
                "Attention!");
              return;
            }

            if (!IsCheckConfig.HasValue)
              Tools.Model.Licence.CheckConfig();

            var lic = 0;
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(new Action<int>(d => lic = (isTest) ? 1 : d));
            if (lic != 1)
            {
              return;
            }

            // The window receives the same group that passed the checks above.
            var win = new Tools.UI.View.BuildingProperty.WindowBuildingProperty();
            win.Initialize(docs, baseGroup);
            win.ShowDialog();
          }
          finally
          {
            w.Cleanup();
          }
        });
      });

      GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<GalaSoft.MvvmLight.ViewModelBase>(this, WindowType.GroupProperty, w =>
      {
        CachedDocs.RunExt(docs =>
        {
          try
          {
            // Group properties need only a group; the project type is not checked here.
            BaseGroup baseGroup = null;
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(new Action<BaseGroup>(vm => baseGroup = vm));
            if (baseGroup == null)
            {
              return;
            }

            if (!IsCheckConfig.HasValue)
              Tools.Model.Licence.CheckConfig();

            var lic = 0;
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(new Action<int>(d => lic = (isTest) ? 1 : d));
            if (lic != 1)
            {
              return;
            }

            var win = new WindowBaseGroup();
            win.Initialize(docs, baseGroup);
            win.ShowDialog();
          }
          finally
          {
            w.Cleanup();
          }
        });
      });

      GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<GalaSoft.MvvmLight.ViewModelBase>(this, WindowType.AddSchedule, w =>
      {
        CachedDocs.RunExt(docs =>
        {
          try
          {
            // The DataArea read here is handed on to the schedule window, so the window receives
            // the same data whose project type was just checked.
            DataArea data;
            new Operator().RunOperation(new GetDataArea(docs.Doc), out data);
            if (data.ProjectType == ProjectType.None)
            {
              MessageBox.Show("Type of project is not defined. Select the project type in the project properties.", "Attention!");
              return;
            }

            if (!IsCheckConfig.HasValue)
              Tools.Model.Licence.CheckConfig();

            var lic = 0;
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(new Action<int>(d => lic = (isTest) ? 1 : d));
            if (lic != 1)
            {
              return;
            }

            var win = new WindowAddSchedule();
            win.Initialize(docs, data);
            win.ShowDialog();
          }
          finally
          {
            w.Cleanup();
          }
        });
      });

      //WindowType.AboutDosw
      GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<GalaSoft.MvvmLight.ViewModelBase>(this, WindowType.AboutDosw, w =>
      {
        // Does not use CachedDocs, so it runs without a document. It opens the About window even
        // when no licence check has been made.
        try
        {
          // The user name stays empty unless a config file next to the executing assembly supplies
          // one.
          String userName = string.Empty;
          var fndll = new FileInfo(Assembly.GetExecutingAssembly().Location);
          // Matches any file in the assembly's folder whose full path contains the given name.
          // ?.FullName yields null when nothing matches, and then the XML is not read.
          var pathThisDll = fndll.Directory.GetFiles().FirstOrDefault(e => e.FullName.Contains("LicenceWatchClientCom.dll.config"))?.FullName;
          if(pathThisDll != null)
          {
            var xel = XDocument.Load(pathThisDll).Element("configuration");
            var xnodes = xel.Elements();

            // Only children named appset count. When several carry a UserName attribute, the last
            // one in document order wins.
            foreach (var xnode in xnodes)
            {
              if (xnode.Name == ("appset"))
              {
                if(xnode.Attribute("UserName") != null)
                  userName = xnode.Attribute("UserName").Value;
              }
            }
          }


          // {0} is filled from the resource version and {1} from the user name read above.
          var about = string.Format("AAC ver. {0}" +
                                    "\nUser name: {1}" +
                                    "\n--------------" +
                                    "\nCompany:" +
                                    "\nVendor Systems Ltd." +
                                    "\n--------------" +
                                    "\n000-00-0000" +
                                    "\nE-Mail: cad @vendor.example" +
                                    "\nwww.vendor.example" +
                                    "\nInstallType: InterNet license"
                                    , MyAppResource.version, userName);
          var win = new WindowAbout();
          win.SetMessage(about);
          // Show is not modal, so the finally block cleans up w right after the window appears
          // rather than when it closes.
          win.Show();
        }
        finally
        {
          w.Cleanup();
        }
      });

      GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<GalaSoft.MvvmLight.ViewModelBase>(this, WindowType.Export, w =>
      {
        // In this handler and those below, the config check runs before the documents are fetched,
        // outside the try block.
        if (!IsCheckConfig.HasValue)
          Tools.Model.Licence.CheckConfig();

        CachedDocs.RunExt(docs =>
        {
          try
          {
            // The export window opens only when a recipient supplies an id that resolves to an
            // element of the current document.
            Element el = null;
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(new Action<ElementId>(id => el = docs.Doc.GetElement(id)));
            if (el == null)
              return;

            var lic = 0;
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(new Action<int>(d => lic = (isTest) ? 1 : d));
            if (lic != 1)
            {
              return;
            }

            var winExport = new WindowExport();
            winExport.Initialize(docs);
            // Reading PrintManager is wrapped so that any exception it raises is discarded; the
            // export dialog opens either way.
            try
            {
              var printManager = docs.Doc.PrintManager;
            }
            catch
            {
            }
            winExport.ShowDialog();
          }
          finally
          {
            w.Cleanup();
          }
        });
      });

      GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<GalaSoft.MvvmLight.ViewModelBase>(this, WindowType.AddView, w =>
      {
        if (!IsCheckConfig.HasValue)
          Tools.Model.Licence.CheckConfig();

        CachedDocs.RunExt(docs =>
        {
          try
          {
            // Adding area plans needs a defined project type and a current group, checked in that
            // order before the licence.
            DataArea data;
            new Operator().RunOperation(new GetDataArea(docs.Doc), out data);
            if (data.ProjectType == ProjectType.None)
            {
              MessageBox.Show("Type of project is not defined. Select the project type in the project properties.", "Attention!");
              return;
            }

            BaseGroup baseGroup = null;
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(new Action<BaseGroup>(vm => baseGroup = vm));
            if (baseGroup == null)
            {
              return;
            }

            var lic = 0;
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(new Action<int>(d => lic = (isTest) ? 1 : d));
            if (lic != 1)
            {
              return;
            }

            var win = new WindowAddArea();
            win.Initialize(docs, baseGroup);
            win.ShowDialog();
          }
          finally
          {
            w.Cleanup();
          }
        });
      });

      GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<GalaSoft.MvvmLight.ViewModelBase>(this, WindowType.AddViewAnother, w =>
      {
        if (!IsCheckConfig.HasValue)
          Tools.Model.Licence.CheckConfig();

        CachedDocs.RunExt(docs =>
        {
          try
          {
            // Follows the same checks as the request above but opens the window that adds area
            // plans from another scheme.
            DataArea data;
            new Operator().RunOperation(new GetDataArea(docs.Doc), out data);
            if (data.ProjectType == ProjectType.None)
            {
              MessageBox.Show("Type of project is not defined. Select the project type in the project properties.", "Attention!");
              return;
            }

            BaseGroup baseGroup = null;
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(new Action<BaseGroup>(vm => baseGroup = vm));
            if (baseGroup == null)
            {
              return;
            }

            var lic = 0;
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(new Action<int>(d => lic = (isTest) ? 1 : d));
            if (lic != 1)
            {
              return;
            }

            var win = new WindowAddAreaPlanAnotherSchema();
            win.Initialize(docs, baseGroup);
            win.ShowDialog();
          }
          finally
          {
            w.Cleanup();
          }
        });
      });

      GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<GalaSoft.MvvmLight.ViewModelBase>(this, WindowType.AddViewScheme, w =>
      {
        if (!IsCheckConfig.HasValue)
          Tools.Model.Licence.CheckConfig();

        CachedDocs.RunExt(docs =>
        {
          try
          {
            // Follows the same checks as the other add-view requests, then opens the scheme import
            // window with the current group.
            DataArea data;
            new Operator().RunOperation(new GetDataArea(docs.Doc), out data);
            if (data.ProjectType == ProjectType.None)
            {
              MessageBox.Show("Type of project is not defined. Select the project type in the project properties.", "Attention!");
              return;
            }

            BaseGroup baseGroup = null;
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(new Action<BaseGroup>(vm => baseGroup = vm));
            if (baseGroup == null)
            {
              return;
            }

            var lic = 0;
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(new Action<int>(d => lic = (isTest) ? 1 : d));
            if (lic != 1)
            {
              return;
            }

            var win = new WindowImportScheme();
            win.Initialize(docs, baseGroup);
            win.ShowDialog();
          }
          finally
          {
            w.Cleanup();
          }
        });
      });

      GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<GalaSoft.MvvmLight.ViewModelBase>(this, WindowType.AddSheet, w =>
      {
        if (!IsCheckConfig.HasValue)
          Tools.Model.Licence.CheckConfig();

        CachedDocs.RunExt(docs =>
        {
          try
          {
            // The licence is checked before the sheet list is built, so the document is not
            // scanned when the check fails.
            var lic = 0;
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(new Action<int>(d => lic = (isTest) ? 1 : d));
            if (lic != 1)
            {
              return;
            }

            // The helper has already shown a message when it returns null. An empty or null list
            // opens no window.
            var lst = ServiceAddSheetPlans(docs.Doc);
            if (lst != null && lst.Count() > 0)
            {
              var win = new WindowAddSheet();
              win.Initialize(docs, lst);
              win.ShowDialog();
            }
          }
          finally
          {
            w.Cleanup();
          }

        });
      });

      GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<GalaSoft.MvvmLight.ViewModelBase>(this, WindowType.AddExistSheet, w =>
      {
        if (!IsCheckConfig.HasValue)
          Tools.Model.Licence.CheckConfig();

        CachedDocs.RunExt(docs =>
        {
          try
          {
            var lic = 0;
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(new Action<int>(d => lic = (isTest) ? 1 : d));
            if (lic != 1)
            {
              return;
            }
            // Same pattern as the add-sheet request, but the list holds existing sheets that are
            // not yet recorded as area sheets.
            var lst = ServiceAddExistSheetPlans(docs.Doc);
            if (lst != null && lst.Count() > 0)
            {
              var win = new WindowAddExistSheet();
              win.Initialize(docs, lst);
              win.ShowDialog();
            }
          }
          finally
          {
            w.Cleanup();
          }

        });
      });

      //WindowRename
      GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<GalaSoft.MvvmLight.ViewModelBase>(this, WindowType.RenameView, w =>
      {
        if (!IsCheckConfig.HasValue)
          Tools.Model.Licence.CheckConfig();

        CachedDocs.RunExt(docs =>
        {
          try
          {
            // Renaming needs a resolvable element from a recipient, then the licence, before the
            // rename window opens.
            Element el = null;
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(new Action<ElementId>(id => el = docs.Doc.GetElement(id)));
            if (el == null)
              return;

            var lic = 0;
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(new Action<int>(d => lic = (isTest) ? 1 : d));
            if (lic != 1)
            {
              return;
            }

            var win = new WindowRename();
            win.Initialize(docs);
            win.ShowDialog();
          }
          finally
          {
            w.Cleanup();
          }
        });
      });
    }

    /// <summary>
    /// Returns every sheet whose id is not in DataArea.AreaSheetIds. For example, sheets 10, 11 and
    /// 12 with AreaSheetIds {11} give 10 and 12. When no sheet remains, including when all of them
    /// are area sheets, it shows a message and returns null.
    /// </summary>
    private IEnumerable<ViewSheet> ServiceAddExistSheetPlans(Document doc)
    {
      // get all sheets
      IList<Element> sheetsAll = new FilteredElementCollector(doc)
          .OfClass(typeof(ViewSheet))
          .ToElements();

      // get area plans
      IEnumerable<ViewPlan> plans;
      DataArea dataArea;
      // RunOperation returns the Operator, so both reads are chained on the same document.
      new Operator()
        .RunOperation(new GetAreaPlans(doc), out plans)
        .RunOperation(new GetDataArea(doc, DataArea.Guid), out dataArea);

      if (dataArea.AreaSheetIds != null && dataArea.AreaSheetIds.Count > 0 && sheetsAll != null && sheetsAll.Count() > 0)
      {
        // The loop walks a copy because removing from sheetsAll while enumerating it would throw.
        var listClone = new List<Element>(sheetsAll);
        foreach (var sheet in listClone)
        {
          if (dataArea.AreaSheetIds.Contains(sheet.Id.IntegerValue))
          {
            // The removal looks the sheet up again by its integer id in the original list.
            var sheetRemove = sheetsAll.FirstOrDefault(e => e.Id.IntegerValue == sheet.Id.IntegerValue);
            if (sheetRemove != null)
              sheetsAll.Remove(sheetRemove);
          }
        }
      }

      if(sheetsAll != null && sheetsAll.Count() > 0)
        return sheetsAll.Cast<ViewSheet>();

      MessageBox.Show("There are no sheets in the project.", "Attention!");
      return null;
    }

    /// <summary>
    /// Builds Floor items for area plans that are not yet on any sheet. A plan is kept only if its
    /// area scheme name matches a group scheme name in any category. A message is shown and null
    /// returned when nothing is left at either stage.
    /// </summary>
    private IEnumerable<Item> ServiceAddSheetPlans(Document doc)
    {
      // get area plans
      IEnumerable<ViewPlan> plans;
      DataArea data;
      new Operator()
        .RunOperation(new GetAreaPlans(doc), out plans)
        .RunOperation(new GetDataArea(doc, DataArea.Guid), out data);

      var categories = GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.GetInstance<Tools.Area.ViewModel.Vm_area>().AreaCategories;
      // schemeNames is a deferred query; it is evaluated again for each plan in the filter below.
      var schemeNames = categories.SelectMany(e => e.AreaGroups).Select(e => e.SchemeName);
      // restrict to plans with allowed names
      var plansAll = plans
          .Where(e => schemeNames.FirstOrDefault(s => s == e.AreaScheme.Name) != null)
          .ToList();

      // get all viewports
      IEnumerable<Viewport> viewports = new FilteredElementCollector(doc)
          .OfClass(typeof(Viewport))
          .Cast<Viewport>();

      // A plan shown in any viewport is dropped. For example, plans 3, 4 and 5 with a viewport on
      // view 4 leave 3 and 5.
      foreach (var vp in viewports)
      {
        var view = plansAll.FirstOrDefault(e => e.Id.IntegerValue == vp.ViewId.IntegerValue);
        if (view != null)
          plansAll.Remove(view);
      }

      if (plansAll.Count() <= 0)
      {
        MessageBox.Show("All Area plans are already placed on other sheets.", "Attention!");
        return null;
      }

      // An empty result from GetDependViews falls through to the same message as an empty plan
      // list.
      var res = GetDependViews(doc, categories, plansAll);
      if (res == null || res.Count() > 0)
        return res;

      MessageBox.Show("All Area plans are already placed on other sheets.", "Attention!");
      return null;
    }

    /// <summary>
    /// Keeps the views whose type belongs to the AreaPlan family and whose type name, not the area
    /// scheme name, matches a group scheme name. It drops views listed in any typical floor, orders
    /// the rest and wraps each as a Floor item. It returns an empty list, never null, when nothing
    /// qualifies.
    /// </summary>
    private IEnumerable<Item> GetDependViews(Document doc, IEnumerable<Tools.Area.Model.Category> categories, IEnumerable<ViewPlan> views)
    {
      var items = new List<Item>();

      var schemeNames = categories.SelectMany(e => e.AreaGroups).Select(e => e.SchemeName);

      var needViews = views.Where(e =>
      {
        // A type that is not a ViewFamilyType gives null, and the ?. comparison is then false, so
        // the view is skipped.
        var viewType = doc.GetElement(e.GetTypeId()) as ViewFamilyType;
        if (viewType?.ViewFamily == ViewFamily.AreaPlan)
        {
          var resSchName = schemeNames.FirstOrDefault(s => s == viewType.Name);
          if (resSchName != null)
            return true;
        }
        return false;
      })?.Cast<ViewPlan>();

      if (needViews != null && needViews.Count() > 0)
      {
        DataArea data;
        new Operator().RunOperation(new GetDataArea(doc, DataArea.Guid), out data);
        // Flattens the ids of all typical floors. It is null when TypicalFloors is null, and then
        // the filter below keeps every view.
        var typIds = data.TypicalFloors?.SelectMany(e => e.TypicalIds);
        // For example, typical floors [5, 6] and [9] drop view 6 but keep view 7. The ordering is
        // by area scheme id, then origin elevation ascending, then name.
        needViews = needViews
          .Where(v => data.TypicalFloors == null || data.TypicalFloors.Count() == 0 || (typIds == null || !typIds.Contains(v.Id.IntegerValue))) //вьюха не входит в типовой этаж 
          .OrderBy(e => e.AreaScheme.Id.IntegerValue)
          .ThenBy(e => e.Origin.Z)
          .ThenBy(e => e.Name);

        if (needViews != null && needViews.Count() > 0)
        {
          foreach (var viewPlan in needViews)
          {
            var item = new Item(viewPlan, ItemType.Floor); //наполняем item-ы в качестве типа этажа
            items.Add(item);
          }
        }
      }

      return items;
    }

    /// <summary>
    /// Tests write access by creating TEMP_FILE in the directory, writing one byte and deleting it.
    /// It returns true only when both the write and the delete succeed. It returns false for a
    /// missing directory or on any exception, including a failed delete.
    /// </summary>
    private bool HasWritePermissionOnDir(string directory)
    {
      bool ret = false;
      string tempFilePath = Path.Combine(directory, "TEMP_FILE");
      if (Directory.Exists(directory))
      {
        try
        {
          // Create overwrites a TEMP_FILE left behind by an earlier run.
          using (var tempFile = new FileStream(tempFilePath, FileMode.Create, FileAccess.Write))
          {
            tempFile.WriteByte(0xff);
          }

          // The flag is set only after the file is confirmed present and then removed, so no probe
          // file is left behind on success.
          if (File.Exists(tempFilePath))
          {
            File.Delete(tempFilePath);
            ret = true;
          }
        }
        catch (Exception)
        {
          ret = false;
        }
      }

      return ret;
    }

    private void Unregister()
    {
    }
  }
}
