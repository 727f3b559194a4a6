/*
 * Code-behind for an area tree control that passes each change of the tree's selected item to the
 * Vm_area view model.
 */
using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight.Ioc;
using Zenvavan.TalvaVel.Tools.Area.ViewModel;

namespace Zenvavan.TalvaVel.Tools.UI.View
{
    public partial class ControlArea :  UserControl
    {
        public ControlArea()
        {
            InitializeComponent();
        }

        /// <summary>Tells the tree's view model which group or plan is selected.</summary>
        private void Categories_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Without a key, SimpleIoc returns its single shared instance, so every change updates
            // the same view model.
            SimpleIoc.Default.GetInstance<Vm_area>().Selected = e.NewValue;
        }
    }
}
