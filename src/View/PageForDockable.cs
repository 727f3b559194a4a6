/*
 * Scales a dockable WPF page so its layout is measured in device pixels rather than
 * DPI-independent units, while enlarging its font by the same DPI factor.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenvavan.TalvaVel.Tools.UI.View
{
    public class PageForDockable : Page
    {
        public PageForDockable()
        {
            double fontSize = 0;
            this.Loaded += new RoutedEventHandler(delegate(object s, RoutedEventArgs e)
            {
                // At 150% scaling, M11 and M22 are 1.5, so the layout transform is 1/1.5 (about
                // 0.667).
                Matrix m = PresentationSource.FromVisual(this).CompositionTarget.TransformToDevice;
                ScaleTransform dpiTransform = new ScaleTransform(1.0 / m.M11, 1.0 / m.M22);
                if (dpiTransform.CanFreeze)
                {
                    dpiTransform.Freeze();
                }
                this.LayoutTransform = dpiTransform;

                // Scaled from the size before the first load, so a later Loaded does not scale it again.
                if (fontSize == 0)
                {
                    // The saved size is multiplied by M11, so 12 at 150% becomes 18.
                    fontSize = this.FontSize;
                }
                this.FontSize = fontSize * m.M11;

            });
        }
    }
}
