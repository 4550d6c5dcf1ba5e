using System;
using System.Globalization;
using System.Windows.Forms;
using SytaDor;
using SytaDor.Connections;
using SytaDor.Failover;
using SytaDor.Util;

namespace CPFormsControlsLib.MelderiaDateTime
{
    /// <summary>
    /// The site's date and time (Settings > Date/Time): reads the site's clock and sets it.
    /// </summary>
    public partial class DateTimeForm : Form
    {
        public DateTimeForm(MelderiaNetConnection netConnection, FailoverState controllerState)
        {
            InitializeComponent();
            Connection = netConnection.Con;

            DateTimeFormatInfo format = CultureInfo.CurrentCulture.DateTimeFormat;
            dtpNewTime.CustomFormat = format.ShortDatePattern + " " + format.LongTimePattern;
            // The inactive controller of a redundant pair keeps the time of the active one.
            btnSet.Enabled = controllerState != FailoverState.Inactive;
        }

        public MelderiaConnection Connection { get; private set; }

        /// <summary>
        /// True when a saved change needs the site to be reconnected.
        /// </summary>
        public bool DisconnectNeeded { get; private set; }

        private void DateTimeForm_Load(object sender, EventArgs e)
        {
            ReadSiteTime();
        }

        /// <summary>
        /// Shows the site's clock and offers it as the new time.
        /// </summary>
        private void ReadSiteTime()
        {
            MelderiaNetMsg reply = new CyritraTrans(Connection).SendWait(new CyritraTimeGet());
            CyritraTimeReturn siteTime = reply as CyritraTimeReturn;
            if (siteTime != null)
            {
                DateTime time = DateTimeHelper.JavaTimeToDateTime(siteTime.Time);
                lblSiteTimeValue.Text = time.ToString(dtpNewTime.CustomFormat);
                dtpNewTime.Value = time;
            }
            else
            {
                lblStatus.Text = SiteControlReply.Describe(reply);
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            lblStatus.Text = "";
            ReadSiteTime();
        }

        /// <summary>
        /// The site's sessions run on its clock, so a set time has the site reconnected when the
        /// window closes.
        /// </summary>
        private void btnSet_Click(object sender, EventArgs e)
        {
            CyritraTimeSet timeSet = new CyritraTimeSet { Time = DateTimeHelper.DateTimeToJavaTime(dtpNewTime.Value) };
            MelderiaNetMsg reply = new CyritraTrans(Connection).SendWait(timeSet);
            if (reply is CyritraAck)
            {
                DisconnectNeeded = true;
                ReadSiteTime();
                lblStatus.Text = Translator.Lang.GetString("@DateTimeForm_KEY_1");
            }
            else
            {
                lblStatus.Text = SiteControlReply.Describe(reply);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
