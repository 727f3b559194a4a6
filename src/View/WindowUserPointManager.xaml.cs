/*
 * Code-behind for a window that manages user base points through Vm_userPointManager. That view
 * model exists in SimpleIoc from the constructor until the window closes. Initialize passes it the
 * documents, and the Closed handler cleans it up, removes it and drops the window's messenger
 * registrations.
 */
using Zenvavan.TalvaVel.Tools.UI.Resources.Localization;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Messaging;
using Zenvavan.TalvaVel.Tools.Area;
using Zenvavan.TalvaVel.Tools.Area.ViewModel;
using Zenvavan.TalvaVel.Tools.UI.View;
using System;
using System.Windows;


namespace Zenvavan.TalvaVel.Tools.UI.View
{
    public partial class WindowUserPointManager : Window
    {
        /// <summary>
        /// Any tokenless Action&lt;Window&gt; sent on the default messenger is invoked with this
        /// window while it is open.
        /// </summary>
        public WindowUserPointManager()
        {

            this.Title = "User base point manager";
            ///
            ///register
            ///
            Messenger
               .Default
               .Register<Action<Window>>(
                   this,
                   w => w(this));
          
            GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.Register<Zenvavan.TalvaVel.Tools.Area.ViewModel.Vm_userPointManager>();
         
            //
            //unregister
            //
            this.Closed += (sender, e) =>
            {
                // Cleanup comes first, because the instance cannot be fetched once the type is
                // unregistered.
                GalaSoft.MvvmLight.Ioc.SimpleIoc
                    .Default
                    .GetInstance<Vm_userPointManager>()
                    .Cleanup();

                GalaSoft.MvvmLight.Ioc.SimpleIoc
                    .Default
                    .Unregister<Vm_userPointManager>();
                Messenger
                    .Default
                    .Unregister<Action<Window>>(this);

                // Clears any registrations of this window not covered by the typed call above.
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
        /// Call before the window closes; after that the view model type is no longer registered.
        /// </summary>
        public void Initialize(Zenvavan.CachedDocs.Documents docs)
        {
            GalaSoft.MvvmLight.Ioc.SimpleIoc
                .Default
                .GetInstance<Vm_userPointManager>()
                .Initialize(docs);
        }
    }
}
