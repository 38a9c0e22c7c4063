/*
 * Notice form holding the main form, which its Load handler hands to MagneticMagnager.
 */
using System.Windows.Forms;
namespace Zalsato.Zenvolix.Client.Window.MMForms {
    public partial class ConnCompletedForm : FormBase.FormBase {

        public Form MainForm { get; set; }

        public ConnCompletedForm(Form mForm) {
            MainForm = mForm;
            InitializeComponent();
        }
    }
}
