using System.Windows.Controls;

namespace Zenvavan.TalvaVel.Tools.UI.View
{
    public partial class ControlArea :  UserControl
    {
        /// <summary>
        /// Builds only the visual tree declared in the XAML.
        /// </summary>
        public ControlArea()
        {
            InitializeComponent();
        }
    }
}
