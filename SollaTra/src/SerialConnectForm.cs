using System.Globalization;
using System.IO.Ports;
using System.Windows.Forms;

namespace SollaTra
{
    /// <summary>
    /// Connect > Serial: the COM port and baud rate of the controller to connect.
    /// </summary>
    public partial class SerialConnectForm : Form
    {
        public SerialConnectForm()
        {
            InitializeComponent();
            cmbPortName.Items.AddRange(SerialPort.GetPortNames());
            if (cmbPortName.Items.Count > 0)
            {
                cmbPortName.SelectedIndex = 0;
            }
            // The baud list always has entries, so index 0 is valid. The port list can be empty,
            // and PortName then returns an empty string.
            cmbBaudRate.SelectedIndex = 0;
        }

        public string PortName
        {
            get { return cmbPortName.Text.Trim(); }
        }

        public int BaudRate
        {
            // SelectedItem is never null because the list is drop-down only and index 0 is
            // selected in the constructor.
            get { return int.Parse((string)cmbBaudRate.SelectedItem, CultureInfo.InvariantCulture); }
        }
    }
}
