using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Zenvavan.TalvaVel.Tools.Model;

namespace Zenvavan.TalvaVel.Tools.Area.ViewModel
{
    /// <summary>The pane's buttons: each asks for its window by token.</summary>
    public class Vm_main : ViewModelBase
    {
        public Vm_main()
        {
            // Sent as ViewModelBase, the type the handlers listen for.
            OpenWindow = new RelayCommand<WindowType>(token => MessengerInstance.Send<ViewModelBase>(this, token));
        }

        public RelayCommand<WindowType> OpenWindow { get; }
    }
}
