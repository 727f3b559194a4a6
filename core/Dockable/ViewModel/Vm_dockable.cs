using GalaSoft.MvvmLight;

namespace Zenvavan.TalvaVel.Tools.Dockable.ViewModel
{
    /// <summary>The DataContext of the dockable page.</summary>
    public class Vm_dockable : ViewModelBase
    {
    }
}
