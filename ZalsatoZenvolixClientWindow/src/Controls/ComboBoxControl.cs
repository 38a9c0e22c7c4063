/*
 * Empty user control that only runs its designer initialisation.
 */
using System.Windows.Forms;
namespace Zalsato.Zenvolix.Client.Window.Controls {
    public partial class ComboBoxControl : UserControl {
        public ComboBoxControl() {
            InitializeComponent();
        }
    }
}
