using System.Windows.Forms;

namespace SollaTra
{
    /// <summary>
    /// Help > About: the program's version and the licence acknowledgement.
    /// </summary>
    public partial class AboutForm : Form
    {
        public AboutForm()
        {
            InitializeComponent();
            this.lblVersion.Text = Main.VERSION;
            this.tbAcknowledgement.Text = Properties.Resources.Acknowledgement_for_licenseagreement;
        }
    }
}
