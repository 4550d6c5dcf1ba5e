/*
 * A modal login dialog: it shows the connection's name and prefills the user name from the
 * connection's earlier login. Only the OK button's click fills UserLoginArgs, before ShowDialog
 * returns OK, so the caller reads it after an OK result. Cancel, Escape or closing the window
 * leaves it null.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using SytaDor.auth;
using SytaDor.Connections;
using Trident;

namespace CPFormsControlsLib.XclControlsLib
{
    /// <summary>
    /// Asks for the user and password to reconnect a site with. On OK, UserLoginArgs holds them,
    /// the password encrypted both ways.
    /// </summary>
    public class SiteReconnectForm : Form
    {
        private IContainer components = null;
        private Label lblSite;
        private Label lblUserName;
        private TextBox txtUserName;
        private Label lblPassword;
        private TextBox txtPassword;
        private Button btnOk;
        private Button btnCancel;

        public SiteReconnectForm(MelderiaNetConnection conn)
        {
            InitializeComponent();

            lblSite.Text = conn.Args.ConnectionName;
            // Without earlier login args, the user name box stays empty.
            if (conn.UserLoginArgs != null)
            {
                txtUserName.Text = conn.UserLoginArgs.Username;
            }
        }

        public UserArgs UserLoginArgs { get; private set; }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Enter also comes here through AcceptButton. UserArgs gets no plain password, only
            // its ASCII-based legacy encoding and its UTF-8 one.
            UserLoginArgs = new UserArgs
            {
                Username = txtUserName.Text,
                EncryptedPasswordLegacy = ByteShift.EncryptPasswordAscii(txtPassword.Text),
                EncryptedPassword = ByteShift.EncryptPasswordUtf8(txtPassword.Text)
            };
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SiteReconnectForm));
            lblSite = new Label();
            lblUserName = new Label();
            txtUserName = new TextBox();
            lblPassword = new Label();
            txtPassword = new TextBox();
            btnOk = new Button();
            btnCancel = new Button();
            SuspendLayout();
            // 
            // lblSite
            // 
            resources.ApplyResources(lblSite, "lblSite");
            lblSite.Name = "lblSite";
            // 
            // lblUserName
            // 
            resources.ApplyResources(lblUserName, "lblUserName");
            lblUserName.Name = "lblUserName";
            // 
            // txtUserName
            // 
            resources.ApplyResources(txtUserName, "txtUserName");
            txtUserName.Name = "txtUserName";
            // 
            // lblPassword
            // 
            resources.ApplyResources(lblPassword, "lblPassword");
            lblPassword.Name = "lblPassword";
            // 
            // txtPassword
            // 
            resources.ApplyResources(txtPassword, "txtPassword");
            txtPassword.Name = "txtPassword";
            txtPassword.UseSystemPasswordChar = true;
            // 
            // btnOk
            // 
            resources.ApplyResources(btnOk, "btnOk");
            btnOk.DialogResult = DialogResult.OK;
            btnOk.Name = "btnOk";
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += new EventHandler(btnOk_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Name = "btnCancel";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // SiteReconnectForm
            // 
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(lblSite);
            Controls.Add(lblUserName);
            Controls.Add(txtUserName);
            Controls.Add(lblPassword);
            Controls.Add(txtPassword);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SiteReconnectForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
