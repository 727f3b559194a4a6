/*
 * Collects area elements and opens the area settings dialog for them. When project data has a
 * project type set, the active view must first be an area plan listed in UserAreaIds. Areas come
 * from the current selection, or from an interactive pick if the selection holds no areas. While
 * the modal dialog runs, the messenger answers requests for the view id, the area list and the
 * documents. All three registrations are removed once the dialog closes.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using static Zenvavan.CachedDocs;
using Zenvavan.Operation;
using Zenvavan.TalvaVel.Tools.Cmd;
using Zenvavan.TalvaVel.Tools.Localization;
using Zenvavan.TalvaVel.Tools.Model;
using Zenvavan.TalvaVel.Tools.UI.View;
using Zenvavan.Service;
using GalaSoft.MvvmLight.Messaging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Zenvavan.TalvaVel.Tools.UI
{
    public class EditSelectedAreaApp : ICommand
    {
        //editselectarea
        public void Execute()
        {
            CachedDocs.RunExt((docs) =>
            {
                DataArea da;
                new Operator().RunOperation(new GetDataArea(docs.Doc), out da);

                // If there is no data, or the project type is НетПроекта, the view check is
                // skipped and any active view is accepted.
                if (da != null && da.ProjectType != ProjectType.НетПроекта)
                {
                    var plan = docs.Doc.ActiveView as ViewPlan;
                    // The view must be a plan with a non-null AreaScheme whose id is in
                    // UserAreaIds; otherwise the user is asked to open one and the command stops.
                    if (plan == null || plan.AreaScheme == null || !da.UserAreaIds.Contains(plan.Id.IntegerValue))
                    {
                        MessageBox.Show(String.Format(MyAppResource.openAreaPlane, MyAppResource._aacPlan), MyAppResource.attention);
                        return;
                    }
                }

                List<ElementId> areas = new List<ElementId>();

                var selected = docs.Selection.GetElementIds();
                if (selected != null  && selected.Count() > 0)
                {
                    foreach (var s in selected)
                    {
                        var el = docs.Doc.GetElement(s);
                        // Elements that are not areas are skipped, so a selection made up only of
                        // other elements falls through to picking.
                        if ((BuiltInCategory)el.Category.Id.IntegerValue == BuiltInCategory.OST_Areas)
                        {
                            areas.Add(el.Id);
                        }
                    }
                }
                
                // Picking runs only when the selection contributed no areas. If the pick returns
                // nothing, the dialog still opens with an empty list.
                if (areas.Count == 0)
                {
                    IList<Reference> p = null;
                    try
                    {
                        // Any exception from picking, such as the user cancelling, ends the
                        // command without opening the dialog.
                        p = docs.Selection.PickObjects(ObjectType.Element, new PickFilter(new BuiltInCategory[] { BuiltInCategory.OST_Areas }),
                                 MyAppResource.selectArea);
                    }
                    catch { return; }

                    if (p != null)
                    {
                        foreach (var pp in p)
                        {
                            areas.Add(pp.ElementId);
                        }
                    }

                }



                // Each registration uses its own token, so each can be removed separately after
                // the dialog closes. The answers capture locals, so the messenger keeps them alive.
                var viewId = docs.Doc.ActiveView.Id;
                Messenger.Default.Register<Action<ElementId>>(viewId,
                    (e) => { e(viewId); }, true);

                Messenger.Default.Register<Action<List<ElementId>>>(areas,
                   (e) => { e(areas); }, true);


                Messenger.Default.Register<Action<Documents>>(this, (d) => { d(docs); }, true);

                WindowAreaSetting wrp = new WindowAreaSetting();
                wrp.Initialize(docs);
                wrp.ShowDialog();

                // Unregistering runs only after ShowDialog returns, so requests are answered for
                // exactly as long as the dialog stays open.
                Messenger.Default.Unregister(this);
                Messenger.Default.Unregister(viewId);
                Messenger.Default.Unregister(areas);
            });
        }
    }
}
