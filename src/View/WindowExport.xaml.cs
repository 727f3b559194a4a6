/*
 * Code-behind for an export window backed by Vm_export, which is registered in SimpleIoc while the
 * window lives. Besides the usual Action<Window> hook, it listens for string messages under the
 * WindowType.StringString token and opens a result window for each non-empty path. Closing removes
 * both message registrations and cleans up and unregisters the view model.
 */
using Zenvavan.TalvaVel.Tools.Export.ViewModel;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Messaging;
using Zenvavan.TalvaVel.Tools.Export;
using Zenvavan.TalvaVel.Tools.UI.View;
using System;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;


namespace Zenvavan.TalvaVel.Tools.UI.View
{
    public partial class WindowExport : Window
    {
        public WindowExport()
        {

            Title = "Auto Area Calculation";
            ///
            ///register
            ///
            Messenger
               .Default
               .Register<Action<Window>>(
                   this,
                   w => w(this));
            SimpleIoc.Default.Register<Vm_export>();
          
           
            // Only messages sent with this token reach the handler; a null or empty path is
            // ignored, and any other path opens a modal WindowExportResult showing it.
            Messenger.Default.Register<string>(this, Zenvavan.TalvaVel.Tools.Model.WindowType.StringString, (path) =>
            {
                if (string.IsNullOrEmpty(path))
                {
                    return;
                }
                new WindowExportResult() { Path =path }.ShowDialog();
              
            });

            //
            //unregister
            //
            Closed += (sender, e) =>
            {
                // Removes the path listener; the unregister at the end also covers the
                // Action<Window> registration.
                Messenger.Default.Unregister<string>(this);
                SimpleIoc
                    .Default
                    .GetInstance<Vm_export>()
                    .Cleanup();

                SimpleIoc
                    .Default
                    .Unregister<Vm_export>();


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
        /// Call after construction, while Vm_export is still registered.
        /// </summary>
        public void Initialize(Zenvavan.CachedDocs.Documents docs)
        {
            SimpleIoc.Default.GetInstance<Vm_export>().Initialize(docs);
        }
    }
}
