/*
 * Code-behind for a window that edits area-calculation parameters held in Vm_areaParameters. The
 * constructor registers that view model in SimpleIoc for the window's lifetime, and Initialize
 * then feeds it the documents. Closing cleans the view model up and removes it, so the next window
 * can register a fresh one. Category_Click fills the category-code parameter from a modal code
 * list.
 */
using Zenvavan.TalvaVel.Tools.UI.Resources.Localization;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Messaging;
using Zenvavan.TalvaVel.Tools.Setting;
using Zenvavan.TalvaVel.Tools.Setting.ViewModel;
using Zenvavan.TalvaVel.Tools.UI.View;
using System;
using System.Linq;
using Zenvavan.TalvaVel.Tools.Model.Parameter;
using System.Windows;


namespace Zenvavan.TalvaVel.Tools.UI.View
{
    /// <summary>
    /// Interaction logic for WindowAreaSetting.xaml
    /// </summary>
    public partial class WindowAreaSetting : Window
    {
        public WindowAreaSetting()
        {

            Title = "Auto Area Calculation";
            ///
            ///register
            ///
            Messenger
               .Default
               .Register<Action<Window>>(
                   this,
                   w => w(this));

            // Registration is unconditional and relies on the Closed handler below having removed
            // the type after any earlier window.
            SimpleIoc.Default.Register<Vm_areaParameters>();
         

            //
            //unregister
            //
            Closed += (sender, e) =>
            {
                Messenger
                    .Default
                    .Unregister<Action<Window>>(this);
                // Cleanup runs before Unregister because GetInstance needs the type still
                // registered.
                SimpleIoc
                    .Default
                    .GetInstance<Vm_areaParameters>()
                    .Cleanup();

                SimpleIoc
                    .Default
                    .Unregister<Vm_areaParameters>();


                // Removes any registrations of this window still left after the typed unregister
                // above.
                Messenger
                    .Default
                    .Unregister(this);
            };
            //
            //main
            //
            this.InitializeComponent();
            this.PreviewKeyDown += HandleEsc;
        }
        /// <summary>
        /// event windows
        /// </summary>
        private void HandleEsc(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Escape)
            {
                Close();
            }
        }
        /// <summary>
        /// Must follow construction, since the view model only exists once the constructor has
        /// registered it.
        /// </summary>
        public void Initialize(Zenvavan.CachedDocs.Documents docs)
        {
            SimpleIoc.Default.GetInstance<Vm_areaParameters>().Initialize(docs);
        }

        /// <summary>Puts the code chosen in the project type's code list into the category-code parameter.</summary>
        private void Category_Click(object sender, RoutedEventArgs e)
        {
            var vm = SimpleIoc.Default.GetInstance<Vm_areaParameters>();
            var window = new WindowCodeList(vm.Docs.Doc, vm.Data);
            // Only a confirmed dialog with a selected category changes the value; First throws if
            // no parameter has the CategoryCode Guid.
            if (window.ShowDialog() == true && window.SelCategory != null)
                vm.Parameters.First(p => p.Guid == ListOfParameters.Get.CategoryCode.Guid).Value = window.SelCategory.Code;
        }
    }
}
