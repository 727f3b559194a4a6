/*
 * Shows the user point manager window as a modal dialog, after initializing it with the documents
 * that RunExt passes in.
 */
using Zenvavan.Operation;
using Zenvavan.TalvaVel.Tools.UI.View;

namespace Zenvavan.TalvaVel.Tools.UI
{
    public class AppUserPointManager: ICommand
    {        
         public void Execute()
        {
            CachedDocs.RunExt((docs) =>
            {
                WindowUserPointManager wp = new WindowUserPointManager();
                wp.Initialize(docs);
                wp.ShowDialog();
            });
        }
    }
}
