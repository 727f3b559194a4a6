/*
 * Supplies the page shown in a Revit dockable pane and keeps its view models in the SimpleIoc
 * default container. The constructor registers them once, the static Register and Unregister
 * switch their message handling on and off afterwards, and Revit gets the page itself through
 * SetupDockablePane.
 */
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using Zenvavan.TalvaVel.Tools.Dockable.ViewModel;
using Zenvavan.TalvaVel.Tools.Model;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Messaging;
using Zenvavan.TalvaVel.Tools.UI.View;
using Zenvavan.TalvaVel.Tools.Area.ViewModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;


namespace Zenvavan.TalvaVel.Tools.UI.View
{
    /// <summary>
    /// Interaction logic for PageDockable.xaml
    /// </summary>
    public partial class PageDockable : PageForDockable, IDockablePaneProvider
    {
        /// <summary>
        /// Read once from DockableId when the type initializes; PaneId returns this copy.
        /// </summary>
        static DockablePaneId paneId = DockableId.PaneId;

        /// <summary>
        /// The IsRegistered guards let the page be built again without registering the same view
        /// model type twice.
        /// </summary>
        public PageDockable()
        {
            //Register ALL VM,for received message all time
            if (!SimpleIoc.Default.IsRegistered<Vm_main>())
                SimpleIoc.Default.Register<Vm_main>();
         
            if (!SimpleIoc.Default.IsRegistered<Vm_area>())
                SimpleIoc.Default.Register<Vm_area>();
        
            //must after register , then my areaPane can send ext event
            if (SimpleIoc.Default.IsRegistered<Vm_area>())
                SimpleIoc.Default.GetInstance<Vm_area>().Register();
          
            this.InitializeComponent();
        }
        public static void Register()
        {
            if (SimpleIoc.Default.IsRegistered<Vm_area>())
                SimpleIoc.Default.GetInstance<Vm_area>().Register();
        }
        /// <summary>
        /// Leaves both types in the container, so a later Register reaches the same Vm_area
        /// instance again.
        /// </summary>
        public static void Unregister()
        {
            if (SimpleIoc.Default.IsRegistered<Vm_main>())
                SimpleIoc.Default.GetInstance<Vm_main>().Cleanup();
            if (SimpleIoc.Default.IsRegistered<Vm_area>())
                SimpleIoc.Default.GetInstance<Vm_area>().Unregister();
        }
        /// <summary>
        /// Revit calls this to get the pane content, and the page hands over itself.
        /// </summary>
        public void SetupDockablePane(DockablePaneProviderData data)
        {
            data.FrameworkElement = this;
        }

        public static DockablePaneId PaneId
        {
            get { return paneId; }
        }

        public static string PaneName
        {
            // With docableName "Pane" and version "2.1" the title reads "Pane v.2.1".
            get { return Zenvavan.TalvaVel.Tools.UI.Resources.Localization.MyAppResource.docableName + " v." + Zenvavan.TalvaVel.Tools.Localization.MyAppResource.version; }
        }
    }
}
