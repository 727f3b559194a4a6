// Stand-in for Revit's API (Autodesk.Revit.DB): a plain in-memory model that lets the add-in
// build and run without Revit. Members keep Revit's names; those marked "stand-in only" set up
// a model the way a project template would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace Autodesk.Revit.DB
{
    public enum BuiltInCategory { INVALID = -1, OST_Areas = 1, OST_Views, OST_Sheets, OST_Levels, OST_ProjectInformation, OST_AreaSchemes, OST_ColorFillSchema, OST_Viewports, OST_Schedules }
    public enum ViewFamily { AreaPlan, FloorPlan, Sheet, Schedule }
    public enum StorageType { None, Integer, Double, String, ElementId }

    public class ElementId : IEquatable<ElementId>
    {
        public static readonly ElementId InvalidElementId = new ElementId(-1);
        public ElementId(int id) { IntegerValue = id; }
        public ElementId(BuiltInCategory category) : this((int)category) { }
        public int IntegerValue { get; }
        public bool Equals(ElementId other) => other != null && other.IntegerValue == IntegerValue;
        public override bool Equals(object obj) => Equals(obj as ElementId);
        public override int GetHashCode() => IntegerValue;
        public override string ToString() => IntegerValue.ToString();
    }

    public class XYZ
    {
        public XYZ(double x, double y, double z) { Z = z; }
        public double Z { get; }
    }

    public class UV
    {
        public UV(double u, double v) { }
    }

    public class Category
    {
        internal Category(BuiltInCategory bic) { Id = new ElementId(bic); }
        public ElementId Id { get; }
    }

    public class Parameter
    {
        private readonly Element owner;
        private object value;
        internal Parameter(Element owner, StorageType type)
        {
            this.owner = owner; StorageType = type;
        }
        public StorageType StorageType { get; }
        public bool HasValue => value != null;
        public string AsString() => value as string;
        public int AsInteger() => value is int i ? i : 0;
        public double AsDouble() => value is double d ? d : 0;
        public bool Set(string v) => Store(StorageType.String, v);
        public bool Set(int v) => Store(StorageType.Integer, v);
        public bool Set(double v) => Store(StorageType.Double, v);
        private bool Store(StorageType type, object v)
        {
            owner.Document.EnsureModifiable();
            if (type != StorageType) throw new InvalidOperationException("The parameter's storage type is " + StorageType);
            value = v;
            return true;
        }
    }

    public class Element
    {
        private string name;
        private readonly Dictionary<Guid, Parameter> parameters = new Dictionary<Guid, Parameter>();
        private readonly Dictionary<Guid, Entity> entities = new Dictionary<Guid, Entity>();
        internal BuiltInCategory BuiltInCategory = BuiltInCategory.INVALID;
        internal ElementId TypeId = ElementId.InvalidElementId;

        public ElementId Id { get; internal set; }
        public Document Document { get; internal set; }
        public ElementId OwnerViewId { get; internal set; } = ElementId.InvalidElementId;
        public Category Category => BuiltInCategory == BuiltInCategory.INVALID ? null : new Category(BuiltInCategory);
        public virtual string Name
        {
            get => name;
            set { Document?.EnsureModifiable(); name = value; }
        }
        public ElementId GetTypeId() => TypeId;

        public Parameter get_Parameter(Guid guid)
        {
            if (parameters.TryGetValue(guid, out var p)) return p;
            var binding = Document?.Bindings.FirstOrDefault(b => b.Guid == guid && b.Categories.Contains(BuiltInCategory));
            if (binding == null) return null;
            return parameters[guid] = new Parameter(this, binding.Type);
        }

        public Entity GetEntity(Schema schema) => entities.TryGetValue(schema.GUID, out var e) ? e : new Entity();
        public void SetEntity(Entity entity)
        {
            Document.EnsureModifiable();
            entities[entity.Schema.GUID] = entity;
        }
    }

    public class ElementType : Element { }
    public class ViewFamilyType : ElementType
    {
        public ViewFamily ViewFamily { get; internal set; }
    }

    public class ProjectInfo : Element { }

    public class Level : Element
    {
        public double Elevation { get; internal set; }

        public static Level Create(Document document, double elevation)
            => document.Add(new Level { Elevation = elevation, BuiltInCategory = BuiltInCategory.OST_Levels, Name = "Level" });
    }

    public class AreaScheme : Element
    {
        /// <summary>Stand-in only: a template's area scheme, with its area plan type of the same name.</summary>
        public static AreaScheme Create(Document document, string name)
        {
            var scheme = document.Add(new AreaScheme { BuiltInCategory = BuiltInCategory.OST_AreaSchemes, Name = name });
            document.Add(new ViewFamilyType { ViewFamily = ViewFamily.AreaPlan, Name = name });
            return scheme;
        }
    }

    public class ColorFillScheme : Element
    {
        public ElementId CategoryId { get; internal set; }
        public ElementId AreaSchemeId { get; internal set; }

        /// <summary>Stand-in only: a template's colour fill scheme for a category and area scheme.</summary>
        public static ColorFillScheme Create(Document document, string name, ElementId categoryId, ElementId areaSchemeId)
            => document.Add(new ColorFillScheme { BuiltInCategory = BuiltInCategory.OST_ColorFillSchema, Name = name, CategoryId = categoryId, AreaSchemeId = areaSchemeId });
    }

    public class View : Element
    {
        private readonly Dictionary<ElementId, ElementId> colorFill = new Dictionary<ElementId, ElementId>();
        public bool IsTemplate { get; internal set; }
        public Level GenLevel { get; internal set; }
        public XYZ Origin => new XYZ(0, 0, GenLevel?.Elevation ?? 0);
        public ElementId GetColorFillSchemeId(ElementId categoryId)
            => colorFill.TryGetValue(categoryId, out var id) ? id : ElementId.InvalidElementId;
        public void SetColorFillSchemeId(ElementId categoryId, ElementId schemeId)
        {
            Document.EnsureModifiable();
            colorFill[categoryId] = schemeId;
        }
    }

    public class ViewPlan : View
    {
        private ElementId areaSchemeId = ElementId.InvalidElementId;
        public AreaScheme AreaScheme => Document.GetElement(areaSchemeId) as AreaScheme;

        public static ViewPlan CreateAreaPlan(Document document, ElementId areaSchemeId, ElementId levelId)
        {
            var scheme = (AreaScheme)document.GetElement(areaSchemeId);
            var level = (Level)document.GetElement(levelId);
            var type = document.Elements.OfType<ViewFamilyType>().First(t => t.ViewFamily == ViewFamily.AreaPlan && t.Name == scheme.Name);
            return document.Add(new ViewPlan { areaSchemeId = areaSchemeId, GenLevel = level, TypeId = type.Id, BuiltInCategory = BuiltInCategory.OST_Views, Name = level.Name });
        }

        /// <summary>Stand-in only: a plan of another kind (floor plan, template).</summary>
        public static ViewPlan CreateFloorPlan(Document document, ElementId levelId, bool isTemplate = false)
        {
            var level = (Level)document.GetElement(levelId);
            return document.Add(new ViewPlan { GenLevel = level, IsTemplate = isTemplate, BuiltInCategory = BuiltInCategory.OST_Views, Name = level.Name });
        }
    }

    public class ViewSheet : View
    {
        private static int sheetCount;
        public string SheetNumber { get; set; }

        public static ViewSheet Create(Document document, ElementId titleBlockTypeId)
        {
            var n = (++sheetCount).ToString("000");
            return document.Add(new ViewSheet { BuiltInCategory = BuiltInCategory.OST_Sheets, SheetNumber = "A" + n, Name = "Sheet " + n });
        }

        public ISet<ElementId> GetAllPlacedViews()
            => new HashSet<ElementId>(Document.Elements.OfType<Viewport>().Where(v => v.SheetId.Equals(Id)).Select(v => v.ViewId));
    }

    public class Viewport : Element
    {
        public ElementId SheetId { get; private set; }
        public ElementId ViewId { get; private set; }

        public static Viewport Create(Document document, ElementId viewSheetId, ElementId viewId, XYZ point)
            => document.Add(new Viewport { SheetId = viewSheetId, ViewId = viewId, OwnerViewId = viewSheetId, BuiltInCategory = BuiltInCategory.OST_Viewports });
    }

    public class ScheduleDefinition
    {
        public ElementId AreaSchemeId { get; internal set; }
    }

    public class ViewSchedule : View
    {
        public ScheduleDefinition Definition { get; private set; }

        public static ViewSchedule CreateSchedule(Document document, ElementId categoryId, ElementId areaSchemeId)
            => document.Add(new ViewSchedule
            {
                BuiltInCategory = BuiltInCategory.OST_Schedules,
                Name = "Schedule",
                Definition = new ScheduleDefinition { AreaSchemeId = areaSchemeId }
            });
    }

    public class SpatialElement : Element
    {
        public string Number { get; set; }
        /// <summary>Revit computes it from the boundaries; the stand-in's setter plays that part.</summary>
        public double Area { get; set; }
        public ElementId LevelId { get; internal set; }
    }

    public class Area : SpatialElement
    {
        public AreaScheme AreaScheme { get; internal set; }
    }

    public class PrintManager { }

    /// <summary>Stand-in only: a shared parameter bound to categories, as a template binds it.</summary>
    public class ParameterBinding
    {
        public Guid Guid;
        public string Name;
        public StorageType Type;
        public BuiltInCategory[] Categories;
    }

    public class Document
    {
        private int nextId = 1000;
        private int openTransactions;
        internal readonly List<Element> Elements = new List<Element>();
        internal readonly List<ParameterBinding> Bindings = new List<ParameterBinding>();

        public Document(string title = "Project")
        {
            Title = title;
            Create = new Creation.Document(this);
            openTransactions++;
            ProjectInformation = Add(new ProjectInfo { BuiltInCategory = BuiltInCategory.OST_ProjectInformation, Name = "Project Information" });
            openTransactions--;
        }

        public string Title { get; }
        public Creation.Document Create { get; }
        public ProjectInfo ProjectInformation { get; }
        public View ActiveView { get; internal set; }
        public PrintManager PrintManager { get; } = new PrintManager();
        public bool IsModifiable => openTransactions > 0;

        public Element GetElement(ElementId id) => id == null ? null : Elements.FirstOrDefault(e => e.Id.Equals(id));

        /// <summary>Stand-in only: binds a shared parameter to categories.</summary>
        public void BindParameter(Guid guid, string name, StorageType type, params BuiltInCategory[] categories)
            => Bindings.Add(new ParameterBinding { Guid = guid, Name = name, Type = type, Categories = categories });

        internal void EnsureModifiable()
        {
            if (!IsModifiable) throw new InvalidOperationException("Modification outside of a transaction.");
        }

        internal T Add<T>(T element) where T : Element
        {
            EnsureModifiable();
            element.Document = this;
            element.Id = new ElementId(nextId++);
            Elements.Add(element);
            return element;
        }

        internal void Open(bool open) => openTransactions += open ? 1 : -1;
    }

    public enum TransactionStatus { Uninitialized, Started, Committed, RolledBack }

    public class Transaction : IDisposable
    {
        private readonly Document document;
        public Transaction(Document document, string name) { this.document = document; }
        public TransactionStatus Status { get; private set; }
        public TransactionStatus Start()
        {
            document.Open(true);
            return Status = TransactionStatus.Started;
        }
        public TransactionStatus Commit() => End(TransactionStatus.Committed);
        public TransactionStatus RollBack() => End(TransactionStatus.RolledBack);
        public void Dispose()
        {
            if (Status == TransactionStatus.Started) RollBack();
        }
        private TransactionStatus End(TransactionStatus status)
        {
            if (Status != TransactionStatus.Started) throw new InvalidOperationException("The transaction has not been started.");
            document.Open(false);
            return Status = status;
        }
    }

    public class FilteredElementCollector : IEnumerable<Element>
    {
        private IEnumerable<Element> elements;
        public FilteredElementCollector(Document document) { elements = document.Elements.ToList(); }
        public FilteredElementCollector(Document document, ElementId viewId) : this(document)
        {
            elements = elements.Where(e => e.OwnerViewId.Equals(viewId));
        }
        public FilteredElementCollector OfClass(Type type)
        {
            elements = elements.Where(type.IsInstanceOfType);
            return this;
        }
        public FilteredElementCollector OfCategory(BuiltInCategory category)
        {
            elements = elements.Where(e => e.BuiltInCategory == category);
            return this;
        }
        public IList<Element> ToElements() => elements.ToList();
        public ICollection<ElementId> ToElementIds() => elements.Select(e => e.Id).ToList();
        public IEnumerator<Element> GetEnumerator() => elements.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

namespace Autodesk.Revit.Creation
{
    using Autodesk.Revit.DB;

    public class Document
    {
        private readonly DB.Document document;
        internal Document(DB.Document document) { this.document = document; }

        public Area NewArea(ViewPlan areaView, UV point)
            => document.Add(new Area
            {
                BuiltInCategory = BuiltInCategory.OST_Areas,
                OwnerViewId = areaView.Id,
                LevelId = areaView.GenLevel.Id,
                AreaScheme = areaView.AreaScheme,
                Name = "Area"
            });
    }
}

namespace Autodesk.Revit.DB.Events
{
    public class DocumentClosingEventArgs : EventArgs
    {
        public DocumentClosingEventArgs(Document document) { Document = document; }
        public Document Document { get; }
    }
}
