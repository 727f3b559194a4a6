using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using GalaSoft.MvvmLight.Messaging;

namespace Zenvavan.TalvaVel.Tools.Export.Service
{
    public interface IServiceSheetData
    {
        /// <summary>A new sheet of this name; call inside a transaction.</summary>
        ViewSheet CreateSheet(string name);
    }

    public interface IServiceViewportData
    {
        /// <summary>Places the view on the sheet; call inside a transaction.</summary>
        Viewport Place(ViewSheet sheet, View view);

        /// <summary>The views placed on the sheet.</summary>
        IEnumerable<View> GetViews(ViewSheet sheet);
    }

    /// <summary>Base of the services: they work on the document sent with token typeof(IExternalApplication).</summary>
    public abstract class ServiceDocument
    {
        protected Document Doc;

        protected ServiceDocument()
        {
            Messenger.Default.Register<Document>(this, typeof(IExternalApplication), doc => Doc = doc);
        }
    }

    public class ServiceSheetData : ServiceDocument, IServiceSheetData
    {
        public ViewSheet CreateSheet(string name)
        {
            var sheet = ViewSheet.Create(Doc, ElementId.InvalidElementId);
            sheet.Name = name;
            return sheet;
        }
    }

    public class ServiceViewportData : ServiceDocument, IServiceViewportData
    {
        public Viewport Place(ViewSheet sheet, View view) => Viewport.Create(Doc, sheet.Id, view.Id, new XYZ(0, 0, 0));

        public IEnumerable<View> GetViews(ViewSheet sheet) => sheet.GetAllPlacedViews().Select(Doc.GetElement).OfType<View>();
    }
}
