// Stand-in for Revit's API (Autodesk.Revit.UI and Autodesk.Revit.ApplicationServices): the host's
// application, documents, selection, external events, ribbon and dockable panes, without a real UI.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.UI.Events;
using Autodesk.Revit.UI.Selection;

namespace Autodesk.Revit.Attributes
{
    public enum TransactionMode { Manual, ReadOnly }

    [AttributeUsage(AttributeTargets.Class)]
    public class TransactionAttribute : Attribute
    {
        public TransactionAttribute(TransactionMode mode) { Mode = mode; }
        public TransactionMode Mode { get; }
    }
}

namespace Autodesk.Revit.ApplicationServices
{
    public class ControlledApplication
    {
        public event EventHandler<DocumentClosingEventArgs> DocumentClosing;
        /// <summary>Stand-in only: the host closes a document.</summary>
        public void OnDocumentClosing(Document document) => DocumentClosing?.Invoke(this, new DocumentClosingEventArgs(document));
    }
}

namespace Autodesk.Revit.UI
{
    public enum Result { Failed = -1, Succeeded = 0, Cancelled = 1 }

    public class ExternalCommandData { }
    public class ElementSet { }

    public interface IExternalApplication
    {
        Result OnStartup(UIControlledApplication application);
        Result OnShutdown(UIControlledApplication application);
    }

    public interface IExternalCommand
    {
        Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements);
    }

    public interface IExternalEventHandler
    {
        void Execute(UIApplication app);
        string GetName();
    }

    public enum ExternalEventRequest { Accepted, Pending, Denied, TimedOut }

    public class ExternalEvent
    {
        private readonly IExternalEventHandler handler;
        private ExternalEvent(IExternalEventHandler handler) { this.handler = handler; }

        /// <summary>Stand-in only: the host's application, with which a raised event runs at once.</summary>
        public static UIApplication Application { get; set; }

        public static ExternalEvent Create(IExternalEventHandler handler) => new ExternalEvent(handler);

        public ExternalEventRequest Raise()
        {
            handler.Execute(Application ?? new UIApplication());
            return ExternalEventRequest.Accepted;
        }
    }

    public class UIApplication
    {
        public UIDocument ActiveUIDocument { get; set; }
    }

    public class UIDocument
    {
        public UIDocument(Document document)
        {
            Document = document;
            Selection = new Selection.Selection(document);
        }
        public Document Document { get; }
        public Selection.Selection Selection { get; }
        public View ActiveView
        {
            get => Document.ActiveView;
            set => Document.ActiveView = value;
        }
    }

    public class DockablePaneId
    {
        public DockablePaneId(Guid guid) { Guid = guid; }
        public Guid Guid { get; }
    }

    public class DockablePaneProviderData
    {
        public System.Windows.FrameworkElement FrameworkElement { get; set; }
    }

    public interface IDockablePaneProvider
    {
        void SetupDockablePane(DockablePaneProviderData data);
    }

    public abstract class RibbonItemData
    {
        protected RibbonItemData(string name, string text) { Name = name; Text = text; }
        public string Name { get; }
        public string Text { get; set; }
    }

    public class PushButtonData : RibbonItemData
    {
        public PushButtonData(string name, string text, string assemblyName, string className) : base(name, text)
        {
            AssemblyName = assemblyName;
            ClassName = className;
        }
        public string AssemblyName { get; set; }
        public string ClassName { get; set; }
    }

    public class RibbonItem
    {
        internal RibbonItem(RibbonItemData data) { ItemData = data; }
        /// <summary>Stand-in only: what the button was made from.</summary>
        public RibbonItemData ItemData { get; }
    }

    public class RibbonPanel
    {
        internal RibbonPanel(string name) { Name = name; }
        public string Name { get; }
        /// <summary>Stand-in only: the panel's buttons.</summary>
        public List<RibbonItem> Items { get; } = new List<RibbonItem>();
        public RibbonItem AddItem(RibbonItemData itemData)
        {
            var item = new RibbonItem(itemData);
            Items.Add(item);
            return item;
        }
    }

    public class UIControlledApplication
    {
        public ApplicationServices.ControlledApplication ControlledApplication { get; } = new ApplicationServices.ControlledApplication();
        public event EventHandler<ViewActivatedEventArgs> ViewActivated;

        /// <summary>Stand-in only: the registered panes and the ribbon's panels.</summary>
        public Dictionary<Guid, DockablePaneProviderData> Panes { get; } = new Dictionary<Guid, DockablePaneProviderData>();
        public List<RibbonPanel> Panels { get; } = new List<RibbonPanel>();

        public void RegisterDockablePane(DockablePaneId id, string title, IDockablePaneProvider provider)
        {
            var data = new DockablePaneProviderData();
            provider.SetupDockablePane(data);
            Panes[id.Guid] = data;
        }

        public RibbonPanel CreateRibbonPanel(string panelName)
        {
            var panel = new RibbonPanel(panelName);
            Panels.Add(panel);
            return panel;
        }

        /// <summary>Stand-in only: the host activates a view.</summary>
        public void OnViewActivated(UIDocument document, View view)
        {
            document.ActiveView = view;
            ViewActivated?.Invoke(this, new ViewActivatedEventArgs(document.Document, view));
        }
    }
}

namespace Autodesk.Revit.UI.Events
{
    public class ViewActivatedEventArgs : EventArgs
    {
        public ViewActivatedEventArgs(Document document, View view) { Document = document; CurrentActiveView = view; }
        public Document Document { get; }
        public View CurrentActiveView { get; }
    }
}

namespace Autodesk.Revit.UI.Selection
{
    public enum ObjectType { Nothing, Element }

    public interface ISelectionFilter
    {
        bool AllowElement(Element elem);
        bool AllowReference(Reference reference, XYZ position);
    }

    public class Reference
    {
        public Reference(Element element) { ElementId = element.Id; }
        public ElementId ElementId { get; }
    }

    public class Selection
    {
        private readonly Document document;
        private readonly List<ElementId> ids = new List<ElementId>();
        internal Selection(Document document) { this.document = document; }
        public ICollection<ElementId> GetElementIds() => ids.ToList();

        /// <summary>The stand-in picks every element of the active view that the filter allows.</summary>
        public IList<Reference> PickObjects(ObjectType objectType, ISelectionFilter selectionFilter, string statusPrompt)
            => new FilteredElementCollector(document, document.ActiveView.Id)
                .Where(selectionFilter.AllowElement).Select(e => new Reference(e)).ToList();
    }
}
