/*
 * Wraps the other-schema area-plan view model in a window that owns that view model's lifetime.
 * The constructor registers the view model in SimpleIoc and makes this window the target of any
 * Action<Window> message. Initialize passes the documents and group to the view model. Closing
 * cleans up the view model and unregisters it.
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
using Zenvavan.TalvaVel.Tools.Area.Model;
using Zenvavan.TalvaVel.Tools.Area.ViewModel;

namespace Zenvavan.TalvaVel.Tools.UI.View
{
    /// <summary>
    /// Interaction logic for WindowAddAreaPlanAnotherSchema.xaml
    /// </summary>
    public partial class WindowAddAreaPlanAnotherSchema : Window
    {
        
        public WindowAddAreaPlanAnotherSchema()
        {
            Title = "Auto Area Calculation";
            Messenger.Default.Register<Action<Window>>(this, (w) => w(this));

            SimpleIoc.Default.Register<Vm_addAreaPlanAnotherSchema>();
            Closed += delegate
            {
                Messenger.Default.Unregister<Action<Window>>(this);

                // Cleanup runs on the registered instance before Unregister removes it, so a later
                // window of this type can register a new one.
                SimpleIoc.Default.GetInstance<Vm_addAreaPlanAnotherSchema>().Cleanup();
                SimpleIoc.Default.Unregister<Vm_addAreaPlanAnotherSchema>();

                Messenger.Default.Unregister(this);
            };
            InitializeComponent();

            this.PreviewKeyDown += HandleEsc;
        }

        /// <summary>
        /// Wired to PreviewKeyDown, so Escape closes the window before focused controls see the
        /// key.
        /// </summary>
        private void HandleEsc(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
                this.Close();
        }

        /// <summary>
        /// Requires the registration from the constructor, so call it between construction and
        /// closing.
        /// </summary>
        public void Initialize(Documents docs, BaseGroup baseGroup)
        {
            SimpleIoc.Default.GetInstance<Vm_addAreaPlanAnotherSchema>().Initialize(docs, baseGroup);
        }
    }

}
