/*
 * Hosts the building-parameter editor, whose view models live in the SimpleIoc container only
 * while the window is open. Initialize must run after construction. It reads the document's data
 * area and registers an IBuildingParameters implementation chosen by project type. It then
 * registers the body view model and loads the XAML. The Closed handler cleans up and unregisters
 * both view models and drops the messenger subscriptions.
 */
using static Zenvavan.CachedDocs;
using Zenvavan.Operation;
using Zenvavan.TalvaVel.Tools.Area.Model;
using Zenvavan.TalvaVel.Tools.Area.ViewModel;
using Zenvavan.TalvaVel.Tools.Model;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Messaging;
using System;
using System.Windows;
using System.Windows.Input;

namespace Zenvavan.TalvaVel.Tools.UI.View.BuildingProperty
{
    /// <summary>
    /// Interaction logic for WindowBuildingProperty.xaml
    /// </summary>
    public partial class WindowBuildingProperty : Window
    {
        public WindowBuildingProperty()
        {
            Title = "Building Properties";
            // Anyone sending an Action<Window> message gets this window passed to the action, so
            // view models can act on it without holding a reference.
            Messenger.Default.Register(this, new Action<Action<Window>>((w) => w(this)));
            Closed += (sender, e) =>
            {
                // These checks matter because Initialize can close the window before registering
                // anything, and Closed still fires in that case.
                if (SimpleIoc.Default.IsRegistered<Vm_buildingParametersBody>())
                {
                    // Cleanup runs before Unregister while the instance can still be resolved.
                    SimpleIoc.Default.GetInstance<Vm_buildingParametersBody>().Cleanup();
                    SimpleIoc.Default.Unregister<Vm_buildingParametersBody>();
                }
                if (SimpleIoc.Default.IsRegistered<IBuildingParameters>())
                {
                    SimpleIoc.Default.GetInstance<IBuildingParameters>().Cleanup();
                    SimpleIoc.Default.Unregister<IBuildingParameters>();
                }
                Messenger.Default.Unregister<Action<Window>>(this);
                Messenger.Default.Unregister(this);
            };
            this.PreviewKeyDown += new KeyEventHandler(HandleEsc);
        }

        private void HandleEsc(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                this.Close();
            }
        }

        public void Initialize(Documents docs, BaseGroup baseGroup)
        {
            DataArea dataArea;
            // RunOperation fills dataArea through the out parameter.
            new Operator().RunOperation(new Cmd.GetDataArea(docs.Doc), out dataArea);
            if (dataArea.ProjectType == ProjectType.Israel || dataArea.ProjectType == ProjectType.Russia)
            {
                SimpleIoc.Default.Register<IBuildingParameters, Vm_buildingParametersNational>();
                SimpleIoc.Default.GetInstance<IBuildingParameters>().Initialize(docs, dataArea, baseGroup);
            }
            else if (dataArea.ProjectType == ProjectType.TelAviv)
            {
                SimpleIoc.Default.Register<IBuildingParameters, Vm_buildingParametersTelAviv>();
                SimpleIoc.Default.GetInstance<IBuildingParameters>().Initialize(docs, dataArea, baseGroup);
            }
            else
            {
                // Any other project type closes the window at once and registers nothing more.
                this.Close();
                return;
            }
            // Both view models are registered before InitializeComponent, so anything resolving
            // them while the XAML loads finds them.
            SimpleIoc.Default.Register<Vm_buildingParametersBody>();
            InitializeComponent();
        }
    }
}
