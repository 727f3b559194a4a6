/*
 * Code-behind for a group properties window backed by Vm_groupProperty, which lives in SimpleIoc
 * from construction until close. Callers build the window, then pass documents and a BaseGroup
 * through Initialize. Closing cleans up the view model, removes it from the container and drops
 * this window's messenger registrations.
 */
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Messaging;
using Zenvavan.TalvaVel.Tools.Area;
using Zenvavan.TalvaVel.Tools.Area.ViewModel;
using Zenvavan.TalvaVel.Tools.UI.View;
using System;
using System.Windows;


namespace Zenvavan.TalvaVel.Tools.UI.View
{
    public partial class WindowBaseGroup : Window
    {
        public WindowBaseGroup()
        {

            this.Title = "Group Properties";
            ///
            ///register
            ///
            Messenger
               .Default
               .Register<Action<Window>>(
                   this,
                   w => w(this)); GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.Register<Zenvavan.TalvaVel.Tools.Area.ViewModel.Vm_groupProperty>();
    
            //
            //unregister
            //
            this.Closed += (sender, e) =>
            {
                // Cleanup comes first while the instance can still be fetched; unregistering the
                // type afterwards lets the next window register it again.
                GalaSoft.MvvmLight.Ioc.SimpleIoc
                    .Default
                    .GetInstance<Vm_groupProperty>()
                    .Cleanup();

                GalaSoft.MvvmLight.Ioc.SimpleIoc
                    .Default
                    .Unregister<Vm_groupProperty>();
                //unregister from outside windows
                Messenger
                    .Default
                    .Unregister<Action<Window>>(this);

                // Removes whatever messenger registrations remain for this window.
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
        /// Forwards both arguments to the view model registered in the constructor, so it only
        /// works before the window has closed.
        /// </summary>
        public void Initialize(Zenvavan.CachedDocs.Documents docs, Zenvavan.TalvaVel.Tools.Area.Model.BaseGroup baseGroup)
        {
            SimpleIoc.Default.GetInstance<Vm_groupProperty>().Initialize(docs, baseGroup);
        }
         
    }
}
