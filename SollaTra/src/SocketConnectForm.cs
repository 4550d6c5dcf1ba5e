using System;
using System.Windows.Forms;

namespace SollaTra
{
    /// <summary>
    /// Connect > Socket: the host and TCP port of the controller to connect.
    /// </summary>
    public partial class SocketConnectForm : Form
    {
        public SocketConnectForm()
        {
            InitializeComponent();
        }

        public string Host
        {
            get { return txtHost.Text.Trim(); }
            set { txtHost.Text = value; }
        }

        public int Port
        {
            get { return (int)nudPort.Value; }
            set { nudPort.Value = value; }
        }
    }
}
