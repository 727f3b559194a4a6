/*
 * Hosts the area-plan view model for one window: the constructor registers it in SimpleIoc and
 * subscribes to Messenger, Initialize forwards the documents and group to it, and closing tears
 * everything down. Anyone sending an Action<Window> message gets it run against this window. A
 * LevelItem sent with the RenameLevel token opens a rename dialog.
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
    /// Interaction logic for WindowAddArea.xaml
    /// </summary>
    public partial class WindowAddArea : Window
    {
        
        public WindowAddArea()
        {
            Title = "Auto Area Calculation";
            Messenger.Default.Register<Action<Window>>(this, (w) => w(this));
            // Only LevelItem messages sent with this token reach the handler, and it renames only
            // on OK with a non-empty name that differs from the current one.
            Messenger.Default.Register<LevelItem>(this, Model.WindowType.RenameLevel, (el) => 
            {  
                var window = new WindowRenameFloor(el.Name);
                window.nameFloor.Text = el.Name;
                if (window.ShowDialog() == true)
                {
                    string name = window.nameFloor.Text;
                    if (!string.IsNullOrEmpty(name) && name != el.Name)
                        el.Rename(name);
                }
            });
            SimpleIoc.Default.Register<Vm_addAreaPlan>();
            Closed += delegate
            {
                // The instance must be fetched and cleaned up before the type is unregistered,
                // since after that SimpleIoc no longer holds it. Unregistering also lets the next
                // window of this type register a fresh view model.
                SimpleIoc.Default.GetInstance<Vm_addAreaPlan>().Cleanup();
                SimpleIoc.Default.Unregister<Vm_addAreaPlan>();
                Messenger.Default.Unregister<LevelItem>(this);
                Messenger.Default.Unregister<Action<Window>>(this);
                Messenger.Default.Unregister(this);
            };
            InitializeComponent();

            // PreviewKeyDown tunnels from the window down, so Escape closes the window even when a
            // child control would otherwise handle the key.
            this.PreviewKeyDown += HandleEsc;
        }

        private void HandleEsc(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
                this.Close();
        }

        /// <summary>
        /// Depends on the registration made in the constructor, so call it after construction and
        /// before the window closes.
        /// </summary>
        public void Initialize(Documents docs, BaseGroup baseGroup)
        {
            SimpleIoc.Default.GetInstance<Vm_addAreaPlan>().Initialize(docs, baseGroup);
        }
    }
}
