/*
 * Shows the scheme-import view, with its view model registered in SimpleIoc only while the window
 * exists. Initialize hands the documents and group to that view model. Any Action<Window> message
 * is run against this window. Closing cleans the view model up and removes it and the window's
 * message subscriptions.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;
using Autodesk.Revit.DB;
using static Zenvavan.CachedDocs;
using Zenvavan.TalvaVel.Tools.Area.Model;
using Zenvavan.TalvaVel.Tools.Area.ViewModel;

namespace Zenvavan.TalvaVel.Tools.UI.View
{
    /// <summary>
    /// Interaction logic for WindowImportScheme.xaml
    /// </summary>
    public partial class WindowImportScheme : Window
    {
        public WindowImportScheme()
        {
            Title = "Auto Area Calculation";
            Messenger.Default.Register<Action<Window>>(this, (w) => w(this));

            SimpleIoc.Default.Register<Vm_importScheme>();
            Closed += delegate
            {
                Messenger.Default.Unregister<Action<Window>>(this);

                // The instance is cleaned up while still registered, then the type is removed so a
                // later import window can register it again.
                SimpleIoc.Default.GetInstance<Vm_importScheme>().Cleanup();
                SimpleIoc.Default.Unregister<Vm_importScheme>();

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

        public void Initialize(Documents docs, BaseGroup baseGroup)
        {
            // Needs the view model registered by the constructor, so call it before the window is
            // closed.
            SimpleIoc.Default.GetInstance<Vm_importScheme>().Initialize(docs, baseGroup);
        }
    }
}
