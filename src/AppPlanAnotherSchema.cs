/*
 * Opens the dialog for adding an area plan of another scheme, but only when the messenger round
 * trip sets lic to 1. While that modal dialog is open, requests for the cached documents are
 * answered.
 */
using static Zenvavan.CachedDocs;
using Zenvavan.Operation;
using Zenvavan.TalvaVel.Tools.UI.View;
using GalaSoft.MvvmLight.Messaging;
using System;

namespace Zenvavan.TalvaVel.Tools.UI
{
    public class AppPlanAnotherSchema : ICommand
    {        
        public void Execute()
        {           
            CachedDocs.RunExt((docs) =>
            {
                var lic = 0;
                Tools.Model.Licence.CheckConfig();
                // Any recipient of this message can set lic by calling the callback; if no
                // recipient calls it, lic stays 0 and no dialog opens.
                Messenger.Default.Send(new Action<int>((d) => { lic = d; }));

                if (lic == 1)
                {
                    Messenger.Default.Register<Action<Documents>>(this, (d) => { d(docs); }, true);
                    new WindowAddAreaPlanAnotherSchema().ShowDialog();                   
                    Messenger.Default.Unregister(this);
                }

            });
        }
    }




}
