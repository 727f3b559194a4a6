/*
 * Shows the sheet-adding view for a set of plan items, with its view model registered in SimpleIoc
 * for as long as the window is open. Initialize broadcasts the Revit document on a Messenger
 * token, then hands the documents and plans to the view model. Action<Window> messages are run
 * against this window. Closing undoes the registrations.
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
using Zenvavan.TalvaVel.Tools.Area.Model;

namespace Zenvavan.TalvaVel.Tools.UI.View
{
    /// <summary>
    /// Interaction logic for WindowAddSheet.xaml
    /// </summary>
    public partial class WindowAddSheet : Window
    {
        public WindowAddSheet()
        {
           
            Title = "Auto Area Calculation";
            SimpleIoc.Default.Register<Area.ViewModel.Vm_addSheet>();
            Messenger.Default.Register<Action<Window>>(this, (w) => w(this));
            Closed += delegate
            {
                Messenger.Default.Unregister<Action<Window>>(this);
                // Fetching and cleaning the view model must precede Unregister, which drops it
                // from the container and frees the type for the next window.
                SimpleIoc.Default.GetInstance<Area.ViewModel.Vm_addSheet>().Cleanup();
                SimpleIoc.Default.Unregister<Area.ViewModel.Vm_addSheet>();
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


        /// <summary>
        /// The document goes out first, so recipients holding the IExternalApplication token get it
        /// before the view model starts on the plans.
        /// </summary>
        public void Initialize(Documents docs, IEnumerable<Item> plans)
        {
            Messenger.Default.Send(docs.Doc, typeof(Autodesk.Revit.UI.IExternalApplication));
            SimpleIoc.Default.GetInstance<Area.ViewModel.Vm_addSheet>().Initialize(docs, plans);
        }
    }

}
