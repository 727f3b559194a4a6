/*
 * Shows the schedule-adding view. The constructor registers its view model in SimpleIoc for the
 * window's lifetime and lets Action<Window> messages act on this window. Initialize passes the
 * documents and area data to that view model. Closing cleans the view model up and unregisters it
 * and the window's message subscriptions.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight;
using Autodesk.Revit.DB;
using static Zenvavan.CachedDocs;


namespace Zenvavan.TalvaVel.Tools.UI.View
{
    /// <summary>
    /// Interaction logic for WindowAddSchedule.xaml
    /// </summary>
    public partial class WindowAddSchedule : Window
    {
        public WindowAddSchedule()
        {
            Title = "Auto Area Calculation";
            Messenger.Default.Register<Action<Window>>(this, (w) => w(this));

            SimpleIoc.Default.Register<Area.ViewModel.Vm_addSchedule>();
            Closed += delegate
            {
                Messenger.Default.Unregister<Action<Window>>(this);

                // Has to happen before Unregister, because GetInstance needs the type still
                // registered.
                SimpleIoc.Default.GetInstance<Area.ViewModel.Vm_addSchedule>().Cleanup();

                SimpleIoc.Default.Unregister<Area.ViewModel.Vm_addSchedule>();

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
        /// Only valid between construction and closing, while the view model is registered.
        /// </summary>
        public void Initialize(Documents docs, Model.DataArea data)
        {
            SimpleIoc.Default.GetInstance<Area.ViewModel.Vm_addSchedule>().Initialize(docs, data);
        }
    }
}
