using System;
using System.ComponentModel;
using System.Windows.Forms;
using SytaDor.Connections;

namespace SollaTra.XRI.Log.CallLog
{
    /// <summary>
    /// The XRI's call log window, opened to view the log or (isExport) to export it. For now it
    /// shows the list's frame only: the download of the log is not part of it yet.
    /// </summary>
    public class XRICallLog : Form
    {
        private MelderiaNetConnection selConn;
        private bool isExport;

        private IContainer components = null;
        private ListView lvCallLog;
        private Panel pnlButtons;
        private Button btnClose;

        public XRICallLog(MelderiaNetConnection selConn, bool isExport)
        {
            InitializeComponent();
            this.selConn = selConn;
            this.isExport = isExport;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(XRICallLog));
            lvCallLog = new ListView();
            pnlButtons = new Panel();
            btnClose = new Button();
            pnlButtons.SuspendLayout();
            SuspendLayout();
            // 
            // lvCallLog
            // 
            resources.ApplyResources(lvCallLog, "lvCallLog");
            lvCallLog.FullRowSelect = true;
            lvCallLog.Name = "lvCallLog";
            lvCallLog.UseCompatibleStateImageBehavior = false;
            lvCallLog.View = View.Details;
            // 
            // pnlButtons
            // 
            pnlButtons.Controls.Add(btnClose);
            resources.ApplyResources(pnlButtons, "pnlButtons");
            pnlButtons.Name = "pnlButtons";
            // 
            // btnClose
            // 
            resources.ApplyResources(btnClose, "btnClose");
            btnClose.Name = "btnClose";
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += new EventHandler(btnClose_Click);
            // 
            // XRICallLog
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(lvCallLog);
            Controls.Add(pnlButtons);
            Name = "XRICallLog";
            ShowIcon = false;
            pnlButtons.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
