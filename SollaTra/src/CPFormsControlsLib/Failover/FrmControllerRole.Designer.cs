namespace CPFormsControlsLib.Failover
{
    partial class FrmControllerRole
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmControllerRole));
            this.lblRole = new System.Windows.Forms.Label();
            this.cmbRole = new System.Windows.Forms.ComboBox();
            this.lblState = new System.Windows.Forms.Label();
            this.lblStateValue = new System.Windows.Forms.Label();
            this.lblActiveIp = new System.Windows.Forms.Label();
            this.txtActiveIp = new System.Windows.Forms.TextBox();
            this.lblInactiveIp = new System.Windows.Forms.Label();
            this.txtInactiveIp = new System.Windows.Forms.TextBox();
            this.lblSubnetMask = new System.Windows.Forms.Label();
            this.txtSubnetMask = new System.Windows.Forms.TextBox();
            this.lblGateway = new System.Windows.Forms.Label();
            this.txtGateway = new System.Windows.Forms.TextBox();
            this.lblDns1 = new System.Windows.Forms.Label();
            this.txtDns1 = new System.Windows.Forms.TextBox();
            this.lblDns2 = new System.Windows.Forms.Label();
            this.txtDns2 = new System.Windows.Forms.TextBox();
            this.lblPrimaryFailoverNetIp = new System.Windows.Forms.Label();
            this.txtPrimaryFailoverNetIp = new System.Windows.Forms.TextBox();
            this.lblSecondaryFailoverNetIp = new System.Windows.Forms.Label();
            this.txtSecondaryFailoverNetIp = new System.Windows.Forms.TextBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblRole
            // 
            resources.ApplyResources(this.lblRole, "lblRole");
            this.lblRole.Name = "lblRole";
            // 
            // cmbRole
            // 
            this.cmbRole.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbRole, "cmbRole");
            this.cmbRole.Name = "cmbRole";
            // 
            // lblState
            // 
            resources.ApplyResources(this.lblState, "lblState");
            this.lblState.Name = "lblState";
            // 
            // lblStateValue
            // 
            resources.ApplyResources(this.lblStateValue, "lblStateValue");
            this.lblStateValue.Name = "lblStateValue";
            // 
            // lblActiveIp
            // 
            resources.ApplyResources(this.lblActiveIp, "lblActiveIp");
            this.lblActiveIp.Name = "lblActiveIp";
            // 
            // txtActiveIp
            // 
            resources.ApplyResources(this.txtActiveIp, "txtActiveIp");
            this.txtActiveIp.Name = "txtActiveIp";
            this.txtActiveIp.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtAddress_KeyDown);
            // 
            // lblInactiveIp
            // 
            resources.ApplyResources(this.lblInactiveIp, "lblInactiveIp");
            this.lblInactiveIp.Name = "lblInactiveIp";
            // 
            // txtInactiveIp
            // 
            resources.ApplyResources(this.txtInactiveIp, "txtInactiveIp");
            this.txtInactiveIp.Name = "txtInactiveIp";
            this.txtInactiveIp.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtAddress_KeyDown);
            // 
            // lblSubnetMask
            // 
            resources.ApplyResources(this.lblSubnetMask, "lblSubnetMask");
            this.lblSubnetMask.Name = "lblSubnetMask";
            // 
            // txtSubnetMask
            // 
            resources.ApplyResources(this.txtSubnetMask, "txtSubnetMask");
            this.txtSubnetMask.Name = "txtSubnetMask";
            this.txtSubnetMask.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtAddress_KeyDown);
            // 
            // lblGateway
            // 
            resources.ApplyResources(this.lblGateway, "lblGateway");
            this.lblGateway.Name = "lblGateway";
            // 
            // txtGateway
            // 
            resources.ApplyResources(this.txtGateway, "txtGateway");
            this.txtGateway.Name = "txtGateway";
            this.txtGateway.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtAddress_KeyDown);
            // 
            // lblDns1
            // 
            resources.ApplyResources(this.lblDns1, "lblDns1");
            this.lblDns1.Name = "lblDns1";
            // 
            // txtDns1
            // 
            resources.ApplyResources(this.txtDns1, "txtDns1");
            this.txtDns1.Name = "txtDns1";
            this.txtDns1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtAddress_KeyDown);
            // 
            // lblDns2
            // 
            resources.ApplyResources(this.lblDns2, "lblDns2");
            this.lblDns2.Name = "lblDns2";
            // 
            // txtDns2
            // 
            resources.ApplyResources(this.txtDns2, "txtDns2");
            this.txtDns2.Name = "txtDns2";
            this.txtDns2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtAddress_KeyDown);
            // 
            // lblPrimaryFailoverNetIp
            // 
            resources.ApplyResources(this.lblPrimaryFailoverNetIp, "lblPrimaryFailoverNetIp");
            this.lblPrimaryFailoverNetIp.Name = "lblPrimaryFailoverNetIp";
            // 
            // txtPrimaryFailoverNetIp
            // 
            resources.ApplyResources(this.txtPrimaryFailoverNetIp, "txtPrimaryFailoverNetIp");
            this.txtPrimaryFailoverNetIp.Name = "txtPrimaryFailoverNetIp";
            this.txtPrimaryFailoverNetIp.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtAddress_KeyDown);
            // 
            // lblSecondaryFailoverNetIp
            // 
            resources.ApplyResources(this.lblSecondaryFailoverNetIp, "lblSecondaryFailoverNetIp");
            this.lblSecondaryFailoverNetIp.Name = "lblSecondaryFailoverNetIp";
            // 
            // txtSecondaryFailoverNetIp
            // 
            resources.ApplyResources(this.txtSecondaryFailoverNetIp, "txtSecondaryFailoverNetIp");
            this.txtSecondaryFailoverNetIp.Name = "txtSecondaryFailoverNetIp";
            this.txtSecondaryFailoverNetIp.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtAddress_KeyDown);
            // 
            // lblStatus
            // 
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.Name = "lblStatus";
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FrmControllerRole
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblRole);
            this.Controls.Add(this.cmbRole);
            this.Controls.Add(this.lblState);
            this.Controls.Add(this.lblStateValue);
            this.Controls.Add(this.lblActiveIp);
            this.Controls.Add(this.txtActiveIp);
            this.Controls.Add(this.lblInactiveIp);
            this.Controls.Add(this.txtInactiveIp);
            this.Controls.Add(this.lblSubnetMask);
            this.Controls.Add(this.txtSubnetMask);
            this.Controls.Add(this.lblGateway);
            this.Controls.Add(this.txtGateway);
            this.Controls.Add(this.lblDns1);
            this.Controls.Add(this.txtDns1);
            this.Controls.Add(this.lblDns2);
            this.Controls.Add(this.txtDns2);
            this.Controls.Add(this.lblPrimaryFailoverNetIp);
            this.Controls.Add(this.txtPrimaryFailoverNetIp);
            this.Controls.Add(this.lblSecondaryFailoverNetIp);
            this.Controls.Add(this.txtSecondaryFailoverNetIp);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnClose);
            this.Name = "FrmControllerRole";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.FrmControllerRole_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblRole;
        private System.Windows.Forms.ComboBox cmbRole;
        private System.Windows.Forms.Label lblState;
        private System.Windows.Forms.Label lblStateValue;
        private System.Windows.Forms.Label lblActiveIp;
        private System.Windows.Forms.TextBox txtActiveIp;
        private System.Windows.Forms.Label lblInactiveIp;
        private System.Windows.Forms.TextBox txtInactiveIp;
        private System.Windows.Forms.Label lblSubnetMask;
        private System.Windows.Forms.TextBox txtSubnetMask;
        private System.Windows.Forms.Label lblGateway;
        private System.Windows.Forms.TextBox txtGateway;
        private System.Windows.Forms.Label lblDns1;
        private System.Windows.Forms.TextBox txtDns1;
        private System.Windows.Forms.Label lblDns2;
        private System.Windows.Forms.TextBox txtDns2;
        private System.Windows.Forms.Label lblPrimaryFailoverNetIp;
        private System.Windows.Forms.TextBox txtPrimaryFailoverNetIp;
        private System.Windows.Forms.Label lblSecondaryFailoverNetIp;
        private System.Windows.Forms.TextBox txtSecondaryFailoverNetIp;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnClose;
    }
}
