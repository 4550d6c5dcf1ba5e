/*
 * Loads the XRI configuration over the connection when the form is shown, copies its SIP contact
 * entries into a list the grid is bound to, and rebuilds the SipContacts of the configuration
 * instance from that list each time the grid raises CheckDirty. The dirty result enables Save and
 * sets the reboot flag. Save serializes the instance, sends it back and, on an accepted reply,
 * marks the form saved and closes it. Every close runs the grid's Cleanup.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using XriConfigurationLib;
using CPFormsControlsLib;
using SytaDor;
using SytaDor.Connections;
using SytaDor.Xri;
using SytaDor.UserRole;

namespace SollaTra.XRI.Contacts
{
    public partial class XRIContacts : Form, IForceClose
    {
        /// <summary>
        /// Set only by the second constructor; the parameterless one leaves con null, so
        /// GetXriConfiguration closes the form as soon as it is shown.
        /// </summary>
        private MelderiaNetConnection selConn = null;
        private MelderiaConnection con = null;
        private XriConfiguration config;  
        private byte[] originalConfig;
        /// <summary>
        /// Read by UpdateDisplay, where only DISPATCHER changes the grid.
        /// </summary>
        private UserRolesEnum contactUserRole;

        /// <summary>
        /// Set true by CheckContactDirty whenever the model is dirty and cleared by ForceClose, so
        /// a caller reading IsRebootNeeded after a forced close sees false.
        /// </summary>
        private bool isRebootNeeded;
        public bool IsRebootNeeded
        {
            get { return isRebootNeeded; }
        }
        /// <summary>
        /// Becomes true only after the server answers the save with something other than null or a
        /// CyritraNak.
        /// </summary>
        private bool isSaved;
        public bool IsSaved
        {
            get { return isSaved; }
        }

        private SollaTra.XRI.Common.RecordStatus rs = SollaTra.XRI.Common.RecordStatus.Clean;
        private bool isPopulatingControls;

        /// <summary>
        /// The grid's data source. UpdateModel rebuilds the configuration from this list, so the
        /// grid's edits must land in these objects to be saved.
        /// </summary>
        private List<ToBindDidContacts> bindContacts = new List<ToBindDidContacts>();

        public XRIContacts()
        {
            InitializeComponent();
            dgvDidContacts.CheckDirty += new EventHandler(dgvDidContacts_CheckDirty);
        }

        public XRIContacts(MelderiaNetConnection selConn)
        {
            InitializeComponent();
            this.selConn = selConn;
            con = selConn.Con;
            contactUserRole = selConn.LastKnowUserRole;
            dgvDidContacts.CheckDirty += new EventHandler(dgvDidContacts_CheckDirty);
        }

        private void DisplayContacts()
        {
            dgvDidContacts.AutoGenerateColumns = false;
            // Cleared first so that a repeated call does not append the same contacts twice.
            bindContacts.Clear();
            // With no configuration the grid keeps whatever data source it had.
            if (config != null)
            {
                ToBindDidContacts bindContact;
                foreach (SipContactLookupEntry item in config.SipContacts)
                {
                    bindContact = new ToBindDidContacts(item.Alias, item.Unit.Type, item.Unit.Id);
                    bindContacts.Add(bindContact);
                }

                BindingSource bindSource = new BindingSource { DataSource = bindContacts };
                dgvDidContacts.DataSource = bindSource;
               
            }
            
        }

        private void XRIContacts_Shown(object sender, EventArgs e)
        {
            // Order matters: the configuration must be fetched before DisplayContacts can fill the
            // list.
            GetXriConfiguration();
            DisplayContacts();
            // The null check skips the empty-list notice when the fetch failed or access was
            // denied.
            if (config != null && config.SipContacts.Count == 0)
            {
                MessageBox.Show(this, Translator.Lang.GetString("@Xri_DidContact_KEY_1"));
            }
            // Save stays off until a CheckDirty event reports a change.
            btnSave.Enabled = false;
            UpdateDisplay();
        }

        private void UpdateDisplay()
        {
            switch (contactUserRole)
            {
                case UserRolesEnum.DISPATCHER:
                    dgvDidContacts.ReadOnly = true;
                    dgvDidContacts.AllowUserToAddRows = false;
                    dgvDidContacts.AllowUserToDeleteRows = false;
                    break;

                default:
                    break;
            }
        }

        private void GetXriConfiguration()
        {
            if (con != null)
            {
                CyritraTrans trans = new CyritraTrans(con);
                CyritraGetConfig get = new CyritraGetConfig();
                this.Cursor = Cursors.WaitCursor;
                // A single attempt with a 20000 ms (20 second) timeout; any other reply type, or
                // no reply, leaves config null.
                trans.MaxAttempts = 1;
                trans.SetTimeout(20000);
                MelderiaNetMsg msg = trans.SendWait(get);

                if (msg != null && CheckAccess(msg) && msg is CyritraXriConfigReturn)
                {
                    CyritraXriConfigReturn cfg = (CyritraXriConfigReturn)msg;
                    originalConfig = cfg.config;
                    // Load parses the bytes and GetInstance then returns the loaded configuration
                    // used by the rest of the form.
                    XriConfiguration.Load(new MemoryStream(cfg.config));
                    config = XriConfiguration.GetInstance();
                }
                this.Cursor = Cursors.Default;
            }
            else
            {
                // The message is shown only when the form is visible; the form is closed either
                // way.
                if (this.Visible)
                {
                    MessageBox.Show(this, Translator.Lang.GetString("@MelderiaConfigForm_KEY_55"));
                }
                this.Close();
            }
        }

        /// <summary>
        /// Returns false and closes the form when the reply reports missing privilege; any other
        /// reply passes.
        /// </summary>
        private bool CheckAccess(MelderiaNetMsg msg)
        {
            bool ret = true;
            if (SiteControlReply.IsNoPrivilege(msg))
            {
                MessageBox.Show(this, Translator.Lang.GetString("@MelderiaConfigForm_KEY_13"));
                ret = false;
                this.Close();
            }
            return ret;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (!CheckError())
            {
                // When a reboot is needed only Yes continues; No and Cancel both abort the save.
                if (!isRebootNeeded || MessageBox.Show(Translator.Lang.GetString("@Xri_Config_KEY_6"), Translator.Lang.GetString("@Xri_Config_KEY_7"), MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
                {
                    // Syncs the configuration with the grid before it is serialized.
                    UpdateModel();
                    
                    MemoryStream stream = new MemoryStream();
                    XriConfiguration.GetInstance().SaveToFile(stream);

                    CyritraTrans trans = new CyritraTrans(con);
                    MelderiaNetMsg msg = trans.SendWait(new CyritraXriSaveConfig(stream.ToArray()));
                    // A missing reply and a CyritraNak show the same failure message and leave the
                    // form open with Save still enabled.
                    if (msg == null)
                    {
                        MessageBox.Show(this, Translator.Lang.GetString("@Xri_Config_KEY_9"));
                    }
                    else if (msg is CyritraNak)
                    {
                        MessageBox.Show(this, Translator.Lang.GetString("@Xri_Config_KEY_9"));
                    }
                    else
                    {
                        MessageBox.Show(this, Translator.Lang.GetString("@Xri_Config_KEY_12"));
                        rs = SollaTra.XRI.Common.RecordStatus.Clean;
                        btnSave.Enabled = false;
                        isSaved = true;
                        Close();
                    }
                }
             }
            
        }

        private void UpdateModel()
        {
            //clear the list before updating. Else you superimpose the
            // current sipcontacts values. You will see duplicate items!!!
            XriConfiguration.GetInstance().SipContacts.Clear();
            XriUnit unit;
            SipContactLookupEntry sipConn;
            // Each row becomes a new XriUnit and entry in list order, so three rows give three
            // SipContacts.
            foreach (ToBindDidContacts bindContact in bindContacts)
            {
                unit = new XriUnit();
                unit.Id = bindContact.Id;
                unit.Type = bindContact.Type;
                sipConn = new SipContactLookupEntry();
                sipConn.Alias = bindContact.Alias;
                sipConn.Unit = unit;
                XriConfiguration.GetInstance().SipContacts.Add(sipConn);
            }
        }

        /// <summary>
        /// Returns true if any row or cell has a non-empty ErrorText; the inner break only leaves
        /// the cell loop, but the result stays true.
        /// </summary>
        private bool CheckError()
        {
            //try and detect a datagridview error, if there is one, Save is not allowed.
            bool isError = false;
            foreach (DataGridViewRow row in dgvDidContacts.Rows)
            {
                if (!String.IsNullOrEmpty(row.ErrorText))
                {
                    isError = true;
                    break;
                }
                foreach (DataGridViewCell cellInError in row.Cells)
                {
                    if (cellInError.ErrorText.Length > 0)
                    {
                        isError = true;
                        break;
                    }
                }
            }
            return isError;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void dgvDidContacts_CheckDirty(object sender, EventArgs e)
        {
            CheckContactDirty();
        }

        private void CheckContactDirty()
        {
            // Writes the grid into the model first, so IsDirty judges the current grid contents.
            UpdateModel();

            
            if (!XriConfiguration.IsDirty())
            {
                btnSave.Enabled = false;
                isRebootNeeded = false;
                rs = SollaTra.XRI.Common.RecordStatus.Clean;
            }
            else
            {
                btnSave.Enabled = true;
                isRebootNeeded = true;
                rs = SollaTra.XRI.Common.RecordStatus.Dirty;
            }
        }

        public void ForceClose()
        {
            // Cleanup runs here and again in XRIContacts_FormClosing when Close fires that event.
            dgvDidContacts.Cleanup();
            isRebootNeeded = false;
            Close();
        }

        private void XRIContacts_FormClosing(object sender, FormClosingEventArgs e)
        {
            dgvDidContacts.Cleanup();
            // Closing is never cancelled, even with unsaved changes.
            e.Cancel = false;
        }
    }
}
