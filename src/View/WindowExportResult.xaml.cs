using System.Windows;

namespace Zenvavan.TalvaVel.Tools.UI.View
{
    /// <summary>Shows where the export was written.</summary>
    public partial class WindowExportResult : Window
    {
        public WindowExportResult()
        {
            InitializeComponent();
        }

        public static readonly DependencyProperty PathProperty =
            DependencyProperty.Register(nameof(Path), typeof(string), typeof(WindowExportResult));

        public string Path
        {
            get => (string)GetValue(PathProperty);
            set => SetValue(PathProperty, value);
        }
    }
}
