/*
 * Shows the view-settings editor with the same container lifecycle as the project settings:
 * register on construction, Initialize with documents, clean up and unregister on close. It also
 * handles ImportViewAdd messages carrying a level. For each one it opens a rename dialog and
 * writes an accepted non-empty name back as the level's area-plan name. Whenever the height
 * changes, the window is re-centred vertically on the primary screen.
 */
using static Zenvavan.CachedDocs;
using Zenvavan.TalvaVel.Tools.Model;
using Zenvavan.TalvaVel.Tools.Setting.Model;
using Zenvavan.TalvaVel.Tools.Setting.ViewModel;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Messaging;
using System;
using System.Windows;
using System.Windows.Input;

namespace Zenvavan.TalvaVel.Tools.UI.View
{
    /// <summary>
    /// Interaction logic for WindowViewSetting.xaml
    /// </summary>
    public partial class WindowViewSetting : Window
    {
        public WindowViewSetting()
        {
            Title = "Auto Area Calculation";
            SimpleIoc.Default.Register<Vm_viewParameters>();
            Messenger.Default.Register(this, new Action<Action<Window>>((w) => w(this)));
            // The WindowType.ImportViewAdd token limits this handler to messages sent with that
            // token.
            Messenger.Default.Register(this, WindowType.ImportViewAdd, new Action<Zenvavan.TalvaVel.Tools.Setting.Model.Level>((el) =>
            {
                // The dialog starts with the current area-plan name, or falls back to the level
                // name; e.g. an empty NameAreaPlan with NameLevel "Level 1" shows "Level 1".
                WindowRenameFloor window = new WindowRenameFloor(String.IsNullOrEmpty(el.NameAreaPlan) ? el.NameLevel : el.NameAreaPlan);
                window.nameFloor.Text = String.IsNullOrEmpty(el.NameAreaPlan) ? el.NameLevel : el.NameAreaPlan;
                bool? resultWindow = window.ShowDialog();
                if (resultWindow == true)
                {
                    var nameNewArea = window.nameFloor.Text;
                    // A cancelled dialog or a cleared name leaves NameAreaPlan unchanged.
                    if (!string.IsNullOrEmpty(nameNewArea))
                    {
                        el.NameAreaPlan = nameNewArea;
                    }
                }
            }));
            SizeChanged += (sender, e) =>
            {
                // Only height changes move the window. With a 1080-pixel screen and a new height
                // of 600, Top becomes 240.
                if (e.PreviousSize.Height != e.NewSize.Height)
                {
                    var componentsScreenH = System.Windows.SystemParameters.PrimaryScreenHeight;
                    Top = (componentsScreenH - e.NewSize.Height) / 2;
                }
            };
            Closed += (sender, e) =>
            {
                Messenger.Default.Unregister<Action<Window>>(this);
                Messenger.Default.Unregister<Autodesk.Revit.DB.Level>(this);
                // Cleanup runs before Unregister so the current instance is the one cleaned.
                SimpleIoc.Default.GetInstance<Vm_viewParameters>().Cleanup();
                SimpleIoc.Default.Unregister<Vm_viewParameters>();
                Messenger.Default.Unregister(this);
            };
            InitializeComponent();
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
            SimpleIoc.Default.GetInstance<Vm_viewParameters>().Initialize(docs);
        }
    }
}
