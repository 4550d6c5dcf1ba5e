namespace SollaTra.RealTimeDisplay {
    partial class RtdHost {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Integration.ElementHost elementHost;
        private XRC9000WpfLib.Rtd.Views.RtdViewUc rtdViewUc;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RtdHost));
            this.elementHost = new System.Windows.Forms.Integration.ElementHost();
            this.rtdViewUc = new XRC9000WpfLib.Rtd.Views.RtdViewUc();
            this.SuspendLayout();
            // 
            // elementHost
            // 
            resources.ApplyResources(this.elementHost, "elementHost");
            this.elementHost.Name = "elementHost";
            this.elementHost.Child = this.rtdViewUc;
            // 
            // RtdHost
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.elementHost);
            this.Name = "RtdHost";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RtdHost_FormClosing);
            this.Load += new System.EventHandler(this.RtdHost_Load);
            this.Shown += new System.EventHandler(this.RtdHost_Shown);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
