/*
 * Provides an attached bool property named Close that shuts the window containing an element once
 * the property becomes true, so a binding can close a view.
 */
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Messaging;
using System.Windows;

namespace Zenvavan.TalvaVel.Tools.UI.View
{
    public static class WindowBehaviours
    {
        public static readonly DependencyProperty CloseProperty =
                DependencyProperty.RegisterAttached("Close",
                typeof(bool),
                typeof(WindowBehaviours),
                new UIPropertyMetadata(false, OnClose));

        public static void SetClose(DependencyObject target, bool value)
        {
            target.SetValue(CloseProperty, value);
        }

        private static void OnClose(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // Only a change to true acts; because the callback runs on changes, setting true while
            // the value is already true does nothing.
            if (e.NewValue is bool && (bool)e.NewValue)
            {
                Window wnd = GetWindow(sender);
                if (wnd != null)
                    wnd.Close();
            }
        }

        /// <summary>
        /// Returns the sender when it is a window, otherwise its hosting window, or null if it has
        /// none.
        /// </summary>
        private static Window GetWindow(DependencyObject sender)
        {
            Window wnd = null;

            if (sender is Window)
                wnd = (Window)sender;

            if (wnd == null)
                wnd = Window.GetWindow(sender);

            return wnd;
        }
    }
}
