/*
 * Serves view models to bindings by exposing each one as a property that resolves it from the
 * SimpleIoc container on every read. The constructor points the common ServiceLocator at
 * SimpleIoc.Default and, outside design mode, registers the dockable view model and two data
 * services. Other types must already be registered when a property is read. For example,
 * Vm_projectParameters and Vm_viewParameters are registered by their windows' constructors, and
 * Vm_buildingParametersBody is registered by WindowBuildingProperty.Initialize; each is removed
 * again when its window closes.
 */
using Zenvavan.TalvaVel.Tools.Area.ViewModel;
using Zenvavan.TalvaVel.Tools.Dockable.ViewModel;
using Zenvavan.TalvaVel.Tools.Export.Service;
using Zenvavan.TalvaVel.Tools.Export.ViewModel;
using Zenvavan.TalvaVel.Tools.Setting.ViewModel;
using Zenvavan.TalvaVel.Tools.ViewModel;
using CommonServiceLocator;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Ioc;

namespace Zenvavan.TalvaVel.Tools.UI.ViewModel
{
    /// <summary>
    /// This class contains references to all the view models in the
    /// application and provides an entry point for the bindings.
    /// </summary>
    public class ViewModelLocator
    {
        /// <summary>
        /// Initializes a new instance of the ViewModelLocator class.
        /// </summary>
        public ViewModelLocator()
        {
            // This must come first, because every property below goes through
            // ServiceLocator.Current.
            ServiceLocator.SetLocatorProvider(() => SimpleIoc.Default);
            // In the designer nothing is registered, so no view models or services are built
            // there.
            if (!ViewModelBase.IsInDesignModeStatic)
            {
                SimpleIoc.Default.Register<Vm_dockable>();
                SimpleIoc.Default.Register<IServiceSheetData, ServiceSheetData>();
                SimpleIoc.Default.Register<IServiceViewportData, ServiceViewportData>();
            }
        }

        /// <summary>
        /// Resolvable only between WindowBuildingProperty.Initialize and that window's close.
        /// </summary>
        public Vm_buildingParametersBody BuildingProperty => ServiceLocator.Current.GetInstance<Vm_buildingParametersBody>();
        public Vm_userPointManager UserPointManager => ServiceLocator.Current.GetInstance<Vm_userPointManager>();
        public Vm_groupProperty GroupProperty => ServiceLocator.Current.GetInstance<Vm_groupProperty>();
        public Vm_license License => ServiceLocator.Current.GetInstance<Vm_license>();
        public Vm_dockable Dockable => ServiceLocator.Current.GetInstance<Vm_dockable>();
        public Vm_main Main => ServiceLocator.Current.GetInstance<Vm_main>();
        public Vm_area Area => ServiceLocator.Current.GetInstance<Vm_area>();
        public Vm_addAreaPlan AddArea => ServiceLocator.Current.GetInstance<Vm_addAreaPlan>();
        public Vm_addSheet AddSheet => ServiceLocator.Current.GetInstance<Vm_addSheet>();
        public Vm_addExistSheet AddExistSheet => ServiceLocator.Current.GetInstance<Vm_addExistSheet>();
        public Vm_projectParameters ProjectSetting => ServiceLocator.Current.GetInstance<Vm_projectParameters>();
        public Vm_addAreaPlanAnotherSchema AddAnotherSchemeArea => ServiceLocator.Current.GetInstance<Vm_addAreaPlanAnotherSchema>();
        public Vm_importScheme ImportScheme => ServiceLocator.Current.GetInstance<Vm_importScheme>();
        public Vm_addSchedule AddSchedule => ServiceLocator.Current.GetInstance<Vm_addSchedule>();
        public Vm_renameSheet Rename => ServiceLocator.Current.GetInstance<Vm_renameSheet>();
        public Vm_areaParameters AreaSetting => ServiceLocator.Current.GetInstance<Vm_areaParameters>();
        public Vm_viewParameters ViewSetting => ServiceLocator.Current.GetInstance<Vm_viewParameters>();
        public Vm_export Export => ServiceLocator.Current.GetInstance<Vm_export>();

        /// <summary>
        /// Holds no teardown; the windows in this code clean up and unregister their own view
        /// models when they close.
        /// </summary>
        public static void Cleanup()
        {
        }
    }
}
