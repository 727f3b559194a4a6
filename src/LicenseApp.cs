/*
 * Opens the license window as a modal dialog, without using the cached documents.
 */
using Zenvavan.Operation;
using Zenvavan.TalvaVel.Tools.UI.View;

namespace Zenvavan.TalvaVel.Tools.UI
{
    public class LicenseApp : ICommand
    {
        public void Execute()
        {
            new WindowLicense().ShowDialog();
        }       
    }
}
