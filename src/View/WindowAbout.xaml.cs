/*
 * Code-behind for a simple about window that shows a text message, closes on Escape and accepts
 * Action<Window> messages while it is open.
 */
using GalaSoft.MvvmLight.Messaging;
using Zenvavan.TalvaVel.Tools.UI.View;
using System;
using System.Windows;


namespace Zenvavan.TalvaVel.Tools.UI.View
{
    public partial class WindowAbout : Window
    {
        /// <summary>
        /// Any Action&lt;Window&gt; sent through the default messenger without a token runs with
        /// this window as its argument, so other code can act on it without holding a reference.
        /// </summary>
        public WindowAbout()
        {

            this.Title = "About";
            ///
            ///register
            ///
            Messenger
               .Default
               .Register<Action<Window>>(
                   this,
                   w => w(this));
           
            //
            //unregister
            //
            this.Closed += (sender, e) =>
            {
                // Drops every messenger registration of this window on close, so it no longer
                // receives actions.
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
        /// Writes into the XAML element named message, which exists only after InitializeComponent
        /// has run in the constructor.
        /// </summary>
        public void SetMessage(string message)
        {
            this.message.Text = message;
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
    }
}
