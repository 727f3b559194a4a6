/*
 * Shows the view for adding existing sheets, keeping its view model registered in SimpleIoc only
 * while the window is open. Initialize first broadcasts the Revit document on a Messenger channel
 * and only then hands the documents and sheets to the view model. Any Action<Window> message is
 * run against this window, and closing removes both registrations.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;
using Autodesk.Revit.DB;
using static Zenvavan.CachedDocs;


namespace Zenvavan.TalvaVel.Tools.UI.View
{
    /// <summary>
    /// Interaction logic for WindowAddExistSheet.xaml
    /// </summary>
    public partial class WindowAddExistSheet : Window
    {
        public WindowAddExistSheet()
        {
            Title = "Auto Area Calculation";
            SimpleIoc.Default.Register<Area.ViewModel.Vm_addExistSheet>();
            Messenger.Default.Register<Action<Window>>(this, (w) => w(this));
            Closed += delegate
            {
                Messenger.Default.Unregister<Action<Window>>(this);
                // The instance is cleaned up while still registered, then removed so the next
                // window of this type can register afresh.
                SimpleIoc.Default.GetInstance<Area.ViewModel.Vm_addExistSheet>().Cleanup();
                SimpleIoc.Default.Unregister<Area.ViewModel.Vm_addExistSheet>();
                Messenger.Default.Unregister(this);
            };
            InitializeComponent();

            this.PreviewKeyDown += HandleEsc;
        }

        private void HandleEsc(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
                this.Close();
        }


        public void Initialize(Documents docs, IEnumerable<ViewSheet> sheets)
        {
            // The Type object is used only as a Messenger token, so only recipients registered
            // with that same token receive the Document. It is sent before the view model's
            // Initialize runs.
            Messenger.Default.Send(docs.Doc, typeof(Autodesk.Revit.UI.IExternalApplication));
            SimpleIoc.Default.GetInstance<Area.ViewModel.Vm_addExistSheet>().Initialize(docs, sheets);
        }
    }
}
