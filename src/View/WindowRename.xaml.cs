/*
 * Code-behind for a sheet-renaming window whose logic sits in Vm_renameSheet. The constructor
 * registers the view model in SimpleIoc, and Initialize gives it documents. On close the window
 * stops taking Action<Window> messages, and the view model is then cleaned up and removed.
 */
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Messaging;
using Zenvavan.TalvaVel.Tools.Area;
using Zenvavan.TalvaVel.Tools.Area.ViewModel;
using Zenvavan.TalvaVel.Tools.UI.View;
using System;
using System.Windows;


namespace Zenvavan.TalvaVel.Tools.UI.View
{
    public partial class WindowRename : Window
    {
        public WindowRename()
        {

            Title = "Rename sheet";
            ///
            ///register
            ///
            Messenger
               .Default
               .Register<Action<Window>>(
                   this,
                   w => w(this));
          
            // Registered per window; the Closed handler removes it so another window can register
            // it afresh.
            GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.Register<Zenvavan.TalvaVel.Tools.Area.ViewModel.Vm_renameSheet>();
           
            //
            //unregister
            //
            Closed += (sender, e) =>
            {
                // The Action<Window> hook goes first, then the view model, then any remaining
                // registrations.
                Messenger
                    .Default
                    .Unregister<Action<Window>>(
                    this);
                // GetInstance needs the type still registered, hence Cleanup before Unregister.
                GalaSoft.MvvmLight.Ioc.SimpleIoc
                    .Default
                    .GetInstance<Zenvavan.TalvaVel.Tools.Area.ViewModel.Vm_renameSheet>()
                    .Cleanup();

                GalaSoft.MvvmLight.Ioc.SimpleIoc
                    .Default.Unregister<Zenvavan.TalvaVel.Tools.Area.ViewModel.Vm_renameSheet>();
                Messenger
                    .Default
                    .Unregister(this);
            };
            //
            //main
            //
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
        /// <summary>
        /// Valid only between construction and close, while Vm_renameSheet is in the container.
        /// </summary>
        public void Initialize(Zenvavan.CachedDocs.Documents docs)
        {
            GalaSoft.MvvmLight.Ioc.SimpleIoc
                .Default
                .GetInstance<Vm_renameSheet>()
                .Initialize(docs);
        }
    }
}
