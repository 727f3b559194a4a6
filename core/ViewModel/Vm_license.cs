/*
 * Shows the licence client's user name and server, and whether a licence was granted. CheckLicence
 * runs once on construction and again through Check. It rereads the config, then sends an
 * Action<int> that Licence's registered handler answers with 1 or 0.
 */
using System;
using GalaSoft.MvvmLight.Command;
using Zenvavan.TalvaVel.Tools.Model;

namespace Zenvavan.TalvaVel.Tools.ViewModel
{
    /// <summary>The licence window: the client's user name and server, and the licence state.</summary>
    public class Vm_license : Vm_closable
    {
        private string state;

        public Vm_license()
        {
            Check = new RelayCommand(CheckLicence);
            CheckLicence();
        }

        public string UserName => Licence.UserName;
        public string Server => Licence.Server;
        public RelayCommand Check { get; }

        public string State
        {
            get => state;
            private set => Set(ref state, value);
        }

        private void CheckLicence()
        {
            Licence.CheckConfig();
            // The value stays 0 when no handler answers, so the state then reads as refused.
            var lic = 0;
            MessengerInstance.Send(new Action<int>(d => lic = d));
            State = lic == 1 ? "Licensed" : "No licence: the licence server refused.";
            // This also refreshes UserName and Server, which are read from Licence after
            // CheckConfig may have changed them.
            RaisePropertyChanged(string.Empty);
        }
    }
}
