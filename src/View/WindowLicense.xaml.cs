/*
 * Code-behind for a license window backed by Vm_license, which is registered in SimpleIoc when the
 * window is built and cleaned up and removed when it closes. It has no Initialize method, so the
 * view model gets no documents from this window, and Escape closes it.
 */
using Zenvavan.TalvaVel.Tools.UI.Resources.Localization;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Messaging;
using Zenvavan.TalvaVel.Tools.ViewModel;
using Zenvavan.TalvaVel.Tools.UI.View;
using System;
using System.IO;
using System.Windows;


namespace Zenvavan.TalvaVel.Tools.UI.View
{
    /// <summary>
    /// Interaction logic for WindowLicense.xaml
    /// </summary>
    public partial class WindowLicense : Window
    {
        public string Path { set; get; }
        public WindowLicense()
        {

            this.Title = "Auto Area Calculation";
            ///
            ///register
            ///
            Messenger
               .Default
               .Register<Action<Window>>(
                   this,
                   w => w(this));
            // Unconditional registration; the type must have been removed by an earlier window's
            // Closed handler.
            GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.Register<Zenvavan.TalvaVel.Tools.ViewModel.Vm_license>();
         
            //
            //unregister
            //
            this.Closed += (sender, e) =>
            {
                // Cleanup comes before Unregister, while GetInstance can still resolve the view
                // model.
                GalaSoft.MvvmLight.Ioc.SimpleIoc
                    .Default
                    .GetInstance<Vm_license>()
                    .Cleanup();

                GalaSoft.MvvmLight.Ioc.SimpleIoc
                    .Default
                    .Unregister<Vm_license>();

                // A single Unregister(this) removes all of this window's messenger registrations,
                // including the Action<Window> one.
                Messenger
                    .Default
                    .Unregister(this);
            };
            this.InitializeComponent();
            this.PreviewKeyDown += HandleEsc;
        }
        /// <summary>
        /// event windows
        /// </summary>
        private void HandleEsc(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Escape)
            {
                Close();
            }
        }
    }
}
