using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

namespace Zenvavan
{
    /// <summary>
    /// Runs actions inside Revit's API context: each action is queued and run by one external
    /// event with the active document and its selection.
    /// </summary>
    public static class CachedDocs
    {
        public class Documents
        {
            public Document Doc { get; set; }
            public Selection Selection { get; set; }
        }

        private static readonly Queue<Action<Documents>> actions = new Queue<Action<Documents>>();
        private static ExternalEvent externalEvent;

        public static void Initialize()
        {
            if (externalEvent == null)
                externalEvent = ExternalEvent.Create(new Handler());
        }

        public static void RunExt(Action<Documents> action)
        {
            actions.Enqueue(action);
            externalEvent.Raise();
        }

        private class Handler : IExternalEventHandler
        {
            public void Execute(UIApplication app)
            {
                var uidoc = app.ActiveUIDocument;
                while (actions.Count > 0)
                {
                    var action = actions.Dequeue();
                    // With no active document there is nothing to work on: the action is dropped.
                    if (uidoc != null)
                        action(new Documents { Doc = uidoc.Document, Selection = uidoc.Selection });
                }
            }

            public string GetName() => nameof(CachedDocs);
        }
    }
}
