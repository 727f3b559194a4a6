using System.Windows;

namespace Zenvavan.TalvaVel.Tools.UI.View
{
    /// <summary>Asks for a new name, shown first with the current one.</summary>
    public partial class WindowRenameFloor : Window
    {
        public WindowRenameFloor(string name)
        {
            InitializeComponent();
            nameFloor.Text = name;
        }

        private void Ok_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
