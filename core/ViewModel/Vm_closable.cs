using GalaSoft.MvvmLight;

namespace Zenvavan.TalvaVel.Tools.ViewModel
{
    /// <summary>A window's view model: setting Close closes the window (WindowBehaviours.Close).</summary>
    public abstract class Vm_closable : ViewModelBase
    {
        private bool close;

        public bool Close
        {
            get => close;
            set => Set(ref close, value);
        }
    }
}
