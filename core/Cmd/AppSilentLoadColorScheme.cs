/*
 * For each area scheme among the given elements whose name is in the given list, finds the first
 * Areas colour fill scheme tied to it. It sets that fill on the scheme's area plans that have no
 * Areas fill yet. The work is gathered first, and a transaction is opened only when there is
 * something to set.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Zenvavan.Operation;
using Zenvavan.Service;
using static Zenvavan.CachedDocs;

namespace Zenvavan.TalvaVel.Tools.Cmd
{
    /// <summary>
    /// Puts each listed area scheme's Areas colour fill scheme on its area plans that show none.
    /// </summary>
    public class AppSilentLoadColorScheme : ICommand
    {
        private readonly Documents docs;
        private readonly IEnumerable<Element> vpSchemes;
        private readonly IEnumerable<string> schemes;

        public AppSilentLoadColorScheme(Documents docs, IEnumerable<Element> vpSchemes, IEnumerable<string> schemes)
        {
            this.docs = docs;
            this.vpSchemes = vpSchemes;
            this.schemes = schemes;
        }

        public void Execute()
        {
            var doc = docs.Doc;
            var areas = new ElementId(BuiltInCategory.OST_Areas);
            new Operator().RunOperation(new GetAreaPlans(doc), out var plans);
            var fills = new FilteredElementCollector(doc).OfClass(typeof(ColorFillScheme)).Cast<ColorFillScheme>()
                .Where(f => f.CategoryId.Equals(areas)).ToList();
            // Schemes with no Areas fill are skipped. Plans that already show a fill are left as
            // they are, so a second run sets nothing new.
            var work = (from scheme in vpSchemes.OfType<AreaScheme>()
                        where schemes.Contains(scheme.Name)
                        let fill = fills.FirstOrDefault(f => f.AreaSchemeId.Equals(scheme.Id))
                        where fill != null
                        from plan in plans
                        where plan.AreaScheme.Id.Equals(scheme.Id) && plan.GetColorFillSchemeId(areas).Equals(ElementId.InvalidElementId)
                        select new { plan, fill }).ToList();
            if (work.Count > 0)
                Utility.Transact(doc, "Load colour schemes", () => work.ForEach(w => w.plan.SetColorFillSchemeId(areas, w.fill.Id)));
        }
    }
}
