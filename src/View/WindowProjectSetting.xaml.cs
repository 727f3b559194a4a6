/*
 * Shows the project-settings editor. The constructor registers Vm_projectParameters in the
 * container before loading the XAML, and Initialize hands it the documents. Closing cleans it up
 * and unregisters it, so a later window starts with a fresh instance.
 */
using static Zenvavan.CachedDocs;
using Zenvavan.TalvaVel.Tools.Setting.ViewModel;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Messaging;
using System;
using System.Windows;
using System.Windows.Input;

namespace Zenvavan.TalvaVel.Tools.UI.View
{
    /// <summary>
    /// Interaction logic for WindowProjectSetting.xaml
    /// </summary>
    public partial class WindowProjectSetting : Window
    {
        public WindowProjectSetting()
        {
            Title = "Auto Area Calculation";
            SimpleIoc.Default.Register<Vm_projectParameters>();
            // Lets senders of an Action<Window> message run code against this window.
            Messenger.Default.Register(this, new Action<Action<Window>>((w) => w(this)));
            Closed += (sender, e) =>
            {
                Messenger.Default.Unregister<Action<Window>>(this);
                // Needs no registration check because the constructor always registers the view
                // model.
                SimpleIoc.Default.GetInstance<Vm_projectParameters>().Cleanup();
                SimpleIoc.Default.Unregister<Vm_projectParameters>();
                Messenger.Default.Unregister(this);
            };
            InitializeComponent();
            // Escape closes the window through the same Closed teardown.
            this.PreviewKeyDown += new KeyEventHandler(HandleEsc);
        }

        private void HandleEsc(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                this.Close();
            }
        }

        public void Initialize(Documents docs)
        {
            SimpleIoc.Default.GetInstance<Vm_projectParameters>().Initialize(docs);
        }
    }
}
