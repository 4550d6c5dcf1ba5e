/*
 * Fetches the XRI configuration over a connection when the form is first shown, loads it into the
 * shared XriConfiguration instance, takes a snapshot, then fills six tabs of four address boxes
 * from it. Each text change runs ValidIpAddress, which normalises and parses that box. A valid
 * entry copies all boxes back into the configuration, and CheckConfigDirty then sets btnSave, rs
 * and rebootNeeded from XriConfiguration.IsDirty. Save validates all 24 boxes, asks for
 * confirmation, serializes the shared instance and sends it in one request. The fetch must run
 * Load, then SnapShot, then GetInstance, and closing with unsaved edits asks the user first.
 */
using System;
using System.IO;
using System.Windows.Forms;
using SollaTra.XRI.Common;
using SytaDor;
using SytaDor.Connections;

namespace SollaTra.XRI.Config
{
	/// <summary>
	/// Settings window for the six LAN ports. The configuration is fetched once the form is shown,
	/// each valid edit is copied into it right away, and Save sends the whole serialized
	/// configuration back over con.
	/// </summary>
	public class XRINetConfigForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Wrapper passed to the second constructor. Only its Con property is read, once, to fill
		/// con.
		/// </summary>
		MelderiaNetConnection selConn = null;
		/// <summary>
		/// Channel for both the configuration fetch and the save request. It stays null after the
		/// parameterless constructor, and GetXriConfiguation then closes the form instead of
		/// sending.
		/// </summary>
		MelderiaConnection con;
		/// <summary>
		/// Stays null until a CyritraXriConfigReturn reply has been loaded. While it is null,
		/// UpdateNetworkSetting and txtIpAddress_TextChanged do nothing with the boxes.
		/// btnSave_Click does not read it; it serializes through GetInstance instead.
		/// </summary>
		private XriConfigurationLib.XriConfiguration config = null;

		private byte[] originalConfig;

		/// <summary>
		/// Starts Clean. CheckConfigDirty moves it between Clean and Dirty, and a successful save
		/// resets it. FormClosing reads it to decide whether to ask before closing.
		/// </summary>
		private RecordStatus rs = RecordStatus.Clean;

		public MelderiaConnection Connection
		{
			get
			{
				return con;
			}
		}

		/// <summary>
		/// Leaves con null, so GetXriConfiguation closes the form on first show.
		/// </summary>
		public XRINetConfigForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// selConn is dereferenced straight away, so passing null throws a NullReferenceException
		/// here.
		/// </summary>
		public XRINetConfigForm(MelderiaNetConnection selConn)
			: base()
		{
			InitializeComponent();
			this.selConn = selConn;
			// The connection is read once here, and the Connection property returns this same
			// value.
			con = selConn.Con;

			// make sure these fields are disabled to start with and on general principles.
			btnSave.Enabled = false;
		}

		/// <summary>
		/// Runs once from the Shown handler, after the fetch. When the fetch failed or was refused,
		/// config is null and the boxes keep their designer values.
		/// </summary>
		private void UpdateNetworkSetting()
		{
			if (config != null)
			{
				// The designer code already attaches TextChanged and Validating to every box.
				// Detaching them here stops the loaded values from running SaveNetworkConfig and
				// CheckConfigDirty while they are written in. KeyDown handlers stay attached.
				UnhookEventHandler();
				DisplayLan1();
				DisplayLan2();
				DisplayLan3();
				DisplayLan4();
				DisplayLan5();
				DisplayLan6();
				// While the handlers are detached, the loaded values are not passed through
				// ValidIpAddress. No error icons appear until a box is edited, loses focus or Save
				// validates everything.
				HookupEventHandler();
			}
		}

		/// <summary>
		/// Call this only after UnhookEventHandler. On its own it would attach each handler a
		/// second time, and every edit would then be processed twice.
		/// </summary>
		private void HookupEventHandler()
		{
			// The 24 boxes are listed in the same LAN and field order as in UnhookEventHandler. A
			// box added to one method must be added to the other, or it is left detached or
			// attached twice.
			this.txtLan1IpAddress.TextChanged += new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan1IpAddress.Validating += new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			this.txtLan1NetMask.TextChanged += new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan1NetMask.Validating += new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			this.txtLan1Gateway.TextChanged += new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan1Gateway.Validating += new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			this.txtLan1Dns.TextChanged += new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan1Dns.Validating += new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			this.txtLan2IpAddress.TextChanged += new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan2IpAddress.Validating += new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			this.txtLan2NetMask.TextChanged += new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan2NetMask.Validating += new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			this.txtLan2Gateway.TextChanged += new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan2Gateway.Validating += new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			this.txtLan2Dns.TextChanged += new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan2Dns.Validating += new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			this.txtLan3IpAddress.TextChanged += new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan3IpAddress.Validating += new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			this.txtLan3NetMask.TextChanged += new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan3NetMask.Validating += new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			this.txtLan3Gateway.TextChanged += new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan3Gateway.Validating += new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			this.txtLan3Dns.TextChanged += new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan3Dns.Validating += new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			this.txtLan4IpAddress.TextChanged += new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan4IpAddress.Validating += new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			this.txtLan4NetMask.TextChanged += new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan4NetMask.Validating += new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			this.txtLan4Gateway.TextChanged += new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan4Gateway.Validating += new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			this.txtLan4Dns.TextChanged += new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan4Dns.Validating += new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			this.txtLan5IpAddress.TextChanged += new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan5IpAddress.Validating += new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			this.txtLan5NetMask.TextChanged += new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan5NetMask.Validating += new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			this.txtLan5Gateway.TextChanged += new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan5Gateway.Validating += new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			this.txtLan5Dns.TextChanged += new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan5Dns.Validating += new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			this.txtLan6IpAddress.TextChanged += new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan6IpAddress.Validating += new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			this.txtLan6NetMask.TextChanged += new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan6NetMask.Validating += new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			this.txtLan6Gateway.TextChanged += new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan6Gateway.Validating += new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			this.txtLan6Dns.TextChanged += new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan6Dns.Validating += new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
		}

		/// <summary>
		/// A delegate built from the same method on the same instance compares equal to the one the
		/// designer attached, so each -= removes that subscription. Removing a handler that is not
		/// attached has no effect.
		/// </summary>
		private void UnhookEventHandler()
		{
			this.txtLan1IpAddress.TextChanged -= new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan1IpAddress.Validating -= new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			this.txtLan1NetMask.TextChanged -= new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan1NetMask.Validating -= new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			this.txtLan1Gateway.TextChanged -= new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan1Gateway.Validating -= new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			this.txtLan1Dns.TextChanged -= new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan1Dns.Validating -= new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			this.txtLan2IpAddress.TextChanged -= new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan2IpAddress.Validating -= new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			this.txtLan2NetMask.TextChanged -= new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan2NetMask.Validating -= new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			this.txtLan2Gateway.TextChanged -= new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan2Gateway.Validating -= new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			this.txtLan2Dns.TextChanged -= new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan2Dns.Validating -= new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			this.txtLan3IpAddress.TextChanged -= new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan3IpAddress.Validating -= new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			this.txtLan3NetMask.TextChanged -= new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan3NetMask.Validating -= new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			this.txtLan3Gateway.TextChanged -= new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan3Gateway.Validating -= new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			this.txtLan3Dns.TextChanged -= new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan3Dns.Validating -= new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			this.txtLan4IpAddress.TextChanged -= new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan4IpAddress.Validating -= new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			this.txtLan4NetMask.TextChanged -= new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan4NetMask.Validating -= new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			this.txtLan4Gateway.TextChanged -= new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan4Gateway.Validating -= new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			this.txtLan4Dns.TextChanged -= new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan4Dns.Validating -= new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			this.txtLan5IpAddress.TextChanged -= new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan5IpAddress.Validating -= new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			this.txtLan5NetMask.TextChanged -= new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan5NetMask.Validating -= new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			this.txtLan5Gateway.TextChanged -= new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan5Gateway.Validating -= new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			this.txtLan5Dns.TextChanged -= new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan5Dns.Validating -= new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			this.txtLan6IpAddress.TextChanged -= new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan6IpAddress.Validating -= new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			this.txtLan6NetMask.TextChanged -= new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan6NetMask.Validating -= new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			this.txtLan6Gateway.TextChanged -= new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan6Gateway.Validating -= new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			this.txtLan6Dns.TextChanged -= new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan6Dns.Validating -= new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
		}

		private void DisplayLan6()
		{
			// A missing LAN section leaves its four boxes as they were.
			if (config.Lan6 != null)
			{
				txtLan6IpAddress.Text = config.Lan6.IpAddress;
				txtLan6NetMask.Text = config.Lan6.NetMask;
				txtLan6Gateway.Text = config.Lan6.Gateway;
				txtLan6Dns.Text = config.Lan6.DNS;
			}
		}

		private void DisplayLan5()
		{
			if (config.Lan5 != null)
			{
				txtLan5IpAddress.Text = config.Lan5.IpAddress;
				txtLan5NetMask.Text = config.Lan5.NetMask;
				txtLan5Gateway.Text = config.Lan5.Gateway;
				txtLan5Dns.Text = config.Lan5.DNS;
			}
		}

		private void DisplayLan4()
		{
			if (config.Lan4 != null)
			{
				txtLan4IpAddress.Text = config.Lan4.IpAddress;
				txtLan4NetMask.Text = config.Lan4.NetMask;
				txtLan4Gateway.Text = config.Lan4.Gateway;
				txtLan4Dns.Text = config.Lan4.DNS;
			}
		}

		private void DisplayLan3()
		{
			if (config.Lan3 != null)
            {
				txtLan3IpAddress.Text = config.Lan3.IpAddress;
				txtLan3NetMask.Text = config.Lan3.NetMask;
				txtLan3Gateway.Text = config.Lan3.Gateway;
				txtLan3Dns.Text = config.Lan3.DNS;
			}
		}

		private void DisplayLan2()
		{
			if (config.Lan2 != null)
			{
				txtLan2IpAddress.Text = config.Lan2.IpAddress;
				txtLan2NetMask.Text = config.Lan2.NetMask;
				txtLan2Gateway.Text = config.Lan2.Gateway;
				txtLan2Dns.Text = config.Lan2.DNS;
			}
			
		}

		/// <summary>
		/// All six DisplayLan methods read config without a null check of their own. They rely on
		/// the guard in UpdateNetworkSetting, which is their only caller.
		/// </summary>
		private void DisplayLan1()
		{
			if (config.Lan1 != null)
			{
				txtLan1IpAddress.Text = config.Lan1.IpAddress;
				txtLan1NetMask.Text = config.Lan1.NetMask;
				txtLan1Gateway.Text = config.Lan1.Gateway;
				txtLan1Dns.Text = config.Lan1.DNS;
			}
		}

		/// <summary>
		/// Public so the caller can read it after the form closes. CheckConfigDirty sets it when
		/// the configuration is dirty and clears it when it is not. FormClosing clears it when
		/// unsaved edits are discarded.
		/// </summary>
		public bool rebootNeeded = false;

		/// <summary>
		/// When any box is invalid, no prompt appears and nothing is sent; the error icons set
		/// during validation show which boxes failed. Validation can rewrite a box's text, and the
		/// TextChanged this raises copies valid values into the configuration before the payload is
		/// built.
		/// </summary>
		private void btnSave_Click(object sender, EventArgs e)
		{
			bool isValid = this.AreAllAddressesValid();
			// Only Yes sends. No and Cancel both leave the edits pending and the form open.
			if (isValid && MessageBox.Show(Translator.Lang.GetString("@Xri_Network_Setting_KEY_1"),
				Translator.Lang.GetString("@Xri_Network_Setting_KEY_2"), MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
			{
				// ToArray returns every byte written, whatever the stream position is after
				// SaveToFile.
				MemoryStream memStm = new MemoryStream();
				// Serializes XriConfiguration.GetInstance(), the same call config was assigned
				// from. SaveNetworkConfig is not called here, so the payload holds whatever the
				// last valid edits copied in.
				XriConfigurationLib.XriConfiguration.GetInstance().SaveToFile(memStm);

				// Unlike the fetch, this transaction keeps whatever MaxAttempts and timeout
				// CyritraTrans starts with. SendWait returns the reply directly, so the UI thread
				// waits here with no wait cursor.
				SytaDor.Connections.CyritraTrans t = new SytaDor.Connections.CyritraTrans(con);
				var retMsg = t.SendWait(new SytaDor.Xri.CyritraXriSaveConfig(memStm.ToArray()));
				// On no reply or a NAK the method returns before rs is reset. The form stays dirty
				// and Save stays enabled for another try.
				if (retMsg == null)
				{
					MessageBox.Show("Response message is NULL");
					return;
				}

				if (retMsg is CyritraNak)
				{
					MessageBox.Show("Got CyritraNak Message");
					return;
				}

				// Any reply that is neither null nor a CyritraNak is treated as success; its type
				// is not checked further.
				MessageBox.Show(this, Translator.Lang.GetString("@Xri_Config_KEY_12"));

				// rs must be Clean before the Close below; otherwise FormClosing would ask about
				// unsaved changes that were just sent.
				rs = RecordStatus.Clean;

				// Save stays disabled until a later valid edit makes CheckConfigDirty find the
				// configuration dirty again.
				btnSave.Enabled = false;
				// Save is enabled only by CheckConfigDirty, in the same branch that sets
				// rebootNeeded. So after a successful save of changes this flag is true and the
				// form closes.
				if (rebootNeeded)
                {
					Close();
				}

			}

		}

		/// <summary>
		/// Writes the boxes of every LAN section the configuration holds, not only the one that
		/// changed, on each valid entry.
		/// </summary>
		private void SaveNetworkConfig()
		{
			// Each section present in config receives the current text of its four boxes, copied
			// without further checks. A single valid edit therefore copies all 24 boxes in
			// whatever state they are in at that moment.
			if (config.Lan1 != null)
			{
				config.Lan1.IpAddress = txtLan1IpAddress.Text;
				config.Lan1.NetMask = txtLan1NetMask.Text;
				config.Lan1.Gateway = txtLan1Gateway.Text;
				config.Lan1.DNS = txtLan1Dns.Text;
			}
			if (config.Lan2 != null)
			{
				config.Lan2.IpAddress = txtLan2IpAddress.Text;
				config.Lan2.NetMask = txtLan2NetMask.Text;
				config.Lan2.Gateway = txtLan2Gateway.Text;
				config.Lan2.DNS = txtLan2Dns.Text;
			}
			if (config.Lan3 != null)
			{
				config.Lan3.IpAddress = txtLan3IpAddress.Text;
				config.Lan3.NetMask = txtLan3NetMask.Text;
				config.Lan3.Gateway = txtLan3Gateway.Text;
				config.Lan3.DNS = txtLan3Dns.Text;
			}
			if (config.Lan4 != null)
			{
				config.Lan4.IpAddress = txtLan4IpAddress.Text;
				config.Lan4.NetMask = txtLan4NetMask.Text;
				config.Lan4.Gateway = txtLan4Gateway.Text;
				config.Lan4.DNS = txtLan4Dns.Text;
			}
			if (config.Lan5 != null)
			{
				config.Lan5.IpAddress = txtLan5IpAddress.Text;
				config.Lan5.NetMask = txtLan5NetMask.Text;
				config.Lan5.Gateway = txtLan5Gateway.Text;
				config.Lan5.DNS = txtLan5Dns.Text;
			}
			if (config.Lan6 != null)
			{
				config.Lan6.IpAddress = txtLan6IpAddress.Text;
				config.Lan6.NetMask = txtLan6NetMask.Text;
				config.Lan6.Gateway = txtLan6Gateway.Text;
				config.Lan6.DNS = txtLan6Dns.Text;
			}
		}

		/// <summary>
		/// Returns true when every box holds a parseable address; the caller stores this in
		/// isValid. Results are combined with |= rather than || so all 24 boxes are checked and
		/// each invalid one gets its error icon, not only the first.
		/// </summary>
		private bool AreAllAddressesValid()
		{
			bool errors = false;
			// Check all the tabs for accuracy
			errors |= !IsLan1Valid();

			errors |= !IsLan2Valid();

			errors |= !IsLan3Valid();

			errors |= !IsLan4Valid();

			errors |= !IsLan5Valid();

			errors |= !IsLan6Valid();
			// True only when all six tabs passed. For example, an empty box is invalid: the split
			// yields one component, normalisation is skipped, and IPAddress.TryParse rejects the
			// empty string.
			return !errors;
		}

		private bool IsLan6Valid()
		{
			// Same rule per tab: all four boxes are validated and marked even after one fails.
			bool error = false;
			error |= !ValidIpAddress(txtLan6IpAddress);
			error |= !ValidIpAddress(txtLan6NetMask);
			error |= !ValidIpAddress(txtLan6Gateway);
			error |= !ValidIpAddress(txtLan6Dns);
			return !error;
		}

		private bool IsLan5Valid()
		{
			bool error = false;
			error |= !ValidIpAddress(txtLan5IpAddress);
			error |= !ValidIpAddress(txtLan5NetMask);
			error |= !ValidIpAddress(txtLan5Gateway);
			error |= !ValidIpAddress(txtLan5Dns);
			return !error;
		}

		private bool IsLan4Valid()
		{
			bool error = false;
			error |= !ValidIpAddress(txtLan4IpAddress);
			error |= !ValidIpAddress(txtLan4NetMask);
			error |= !ValidIpAddress(txtLan4Gateway);
			error |= !ValidIpAddress(txtLan4Dns);
			return !error;
		}

		private bool IsLan3Valid()
		{
			bool error = false;
			error |= !ValidIpAddress(txtLan3IpAddress);
			error |= !ValidIpAddress(txtLan3NetMask);
			error |= !ValidIpAddress(txtLan3Gateway);
			error |= !ValidIpAddress(txtLan3Dns);
			return !error;
		}

		private bool IsLan2Valid()
		{
			bool error = false;
			error |= !ValidIpAddress(txtLan2IpAddress);
			error |= !ValidIpAddress(txtLan2NetMask);
			error |= !ValidIpAddress(txtLan2Gateway);
			error |= !ValidIpAddress(txtLan2Dns);
			return !error;
		}

		/// <summary>
		/// The six IsLan methods differ only in the boxes they pass. They check boxes whether or
		/// not config holds that LAN section, so the boxes of an absent section must still parse
		/// for Save to go ahead.
		/// </summary>
		private bool IsLan1Valid()
		{
			bool error = false;
			error |= !ValidIpAddress(txtLan1IpAddress);
			error |= !ValidIpAddress(txtLan1NetMask);
			error |= !ValidIpAddress(txtLan1Gateway);
			error |= !ValidIpAddress(txtLan1Dns);
			return !error;
		}

		/// <summary>
		/// Close raises FormClosing, which asks the user first if edits are unsaved.
		/// </summary>
		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void txtIpAddress_TextChanged(object sender, EventArgs e)
		{
			// This handler is attached only to the 24 address boxes, so the cast gets a TextBox.
			TextBox txtBox = sender as TextBox;

			// Empty text is skipped, so clearing a box never reaches the configuration. Only a
			// valid entry copies the boxes into the configuration. An invalid entry leaves the
			// last valid values in place, and the dirty state reflects those.
			if (txtBox.Text != "" && this.ValidIpAddress(txtBox) && config != null)
            {
				// SaveNetworkConfig runs first so that IsDirty is asked only after the edit has
				// reached the configuration. Because config is checked last in the condition,
				// ValidIpAddress still normalises the text before the configuration has loaded.
				this.SaveNetworkConfig();
				this.CheckConfigDirty();
			}
		}

		private bool ValidIpAddress(TextBox txtBox)
		{
			bool error = false;
			System.Net.IPAddress ipAddress = null;

			// Assigning Text raises TextChanged again when the value differs, so this method
			// re-enters itself through txtIpAddress_TextChanged. The second pass sees text that is
			// already normalised and leaves it unchanged.
			txtBox.Text = txtBox.Text.Replace("_", "");

			// The rewrite below happens only when there are at least two components, so a dot must
			// be present.
			string[] components = txtBox.Text.Split('.');

			if (components.Length > 1)
			{
				string ipAddrSubcomponent = "";
				bool numeric = true;
				for (int x = 0; x < components.Length; x++)
				{
					if (components[x] != "")
					{
						int subval;
						if (!int.TryParse(components[x], out subval))
						{
							numeric = false;
							break;
						}

						// Index 3 is the fourth octet and gets no trailing dot. Every other index
						// gets one. For example, "10.0.0" becomes "10.0.0.", and an empty
						// component keeps its place as a bare dot.
						if (x != 3)
							ipAddrSubcomponent += subval.ToString() + ".";
						else
							ipAddrSubcomponent += subval.ToString();
					}
					else
					{
						if (x != 3)
							ipAddrSubcomponent += ".";
					}
				}
				// When any component is not an integer, the text keeps its original form after
				// underscore removal, and TryParse alone decides the result.
				if (numeric)
					txtBox.Text = ipAddrSubcomponent;
			}

			// SetError with an empty string clears the icon. On failure the localised message
			// stays on the box until a later pass succeeds.
			if (System.Net.IPAddress.TryParse(txtBox.Text, out ipAddress))
				netError.SetError(txtBox, "");
			else
			{
				netError.SetError(txtBox, Translator.Lang.GetString("@Xri_Net_Config_KEY_3"));
				error = true;
			}
			return !error;
		}


		/// <summary>
		/// Keeps btnSave, rs and rebootNeeded in step with XriConfiguration.IsDirty. Editing a
		/// value back so that IsDirty returns false turns all three off again.
		/// </summary>
		private void CheckConfigDirty()
		{
			// IsDirty depends on the snapshot taken in GetXriConfiguation. Before a successful
			// fetch, this method is not reached, because txtIpAddress_TextChanged requires config.
			bool dirty = XriConfigurationLib.XriConfiguration.IsDirty();
			if (dirty)
            {
				this.btnSave.Enabled = true;
				rs = RecordStatus.Dirty;
				rebootNeeded = true;
			}
			else
			{
				this.btnSave.Enabled = false;
				rs = RecordStatus.Clean;
				rebootNeeded = false;
			}
		}

		/// <summary>
		/// Nothing happens at Load; the fetch and display run from the Shown handler.
		/// </summary>
		private void XRINetConfigForm_Load(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Fetching in Shown rather than Load means the form is already on screen, so the wait
		/// cursor and any error message appear over it.
		/// </summary>
		private void XRINetConfigForm_Shown(object sender, EventArgs e)
		{
			// Build from Data Model
			GetXriConfiguation();
			// If the fetch closed the form or got no usable reply, config is null and this call
			// changes nothing.
			UpdateNetworkSetting();
		}

		/// <summary>
		/// Sends one CyritraGetConfig request and accepts only a CyritraXriConfigReturn reply. A
		/// null reply, a refusal or any other type leaves config unset.
		/// </summary>
		private void GetXriConfiguation()
		{
			if (this.con != null)
			{
				SytaDor.Connections.CyritraTrans t = new SytaDor.Connections.CyritraTrans(con);
				CyritraGetConfig msg = new CyritraGetConfig();
				this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
				// Makes a single attempt. SendWait returns the reply directly, so the UI thread
				// waits until a reply or the timeout, with the wait cursor as the only sign.
				t.MaxAttempts = 1;
				t.SetTimeout(20000);
				MelderiaNetMsg retMsg = t.SendWait(msg);
				// CheckAccess runs before the type test so that a refusal is reported and the form
				// closed. Any other reply that is not CyritraXriConfigReturn leaves config null, and
				// UpdateNetworkSetting then shows nothing.
				if (retMsg != null && this.CheckAccess(retMsg) && retMsg is SytaDor.Xri.CyritraXriConfigReturn)
				{
					SytaDor.Xri.CyritraXriConfigReturn fpm = (SytaDor.Xri.CyritraXriConfigReturn)retMsg;
					// fpm.config holds the serialized configuration bytes, wrapped in a stream for
					// XriConfiguration.Load.
					XriConfigurationLib.XriConfiguration.Load(new MemoryStream(fpm.config));
					// The snapshot is taken straight after Load, before any edit can reach the
					// instance.
					XriConfigurationLib.XriConfiguration.SnapShot();

					// config is assigned only after Load and SnapShot have both succeeded, so
					// every early exit leaves it null.
					this.config = XriConfigurationLib.XriConfiguration.GetInstance();
				}
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}
			else
			{
				// con is null when the parameterless constructor was used; the form then closes as
				// soon as it is shown.
				if (this.Visible)
					MessageBox.Show(Translator.Lang.GetString("@MelderiaConfigForm_KEY_55"));
				this.Close();
			}
		}

		/// <summary>
		/// Returns false only for a NAK carrying the no-privilege code. That case shows a message
		/// and closes the form. Any other message, including other NAKs, returns true.
		/// </summary>
		private bool CheckAccess(MelderiaNetMsg msg)
		{
			bool accessAllowed = true;
			if (msg is SytaDor.CyritraNak)
			{
				// Only reason code 12 is handled as a refusal. Any other NAK returns true here and
				// is then rejected by the caller's type test.
				if (((SytaDor.CyritraNak)msg).NakReasonCode == CPFormsControlsLib.SiteControlReply.NAK_NO_PRIVILEGE)
				{
					MessageBox.Show(Translator.Lang.GetString("@MelderiaConfigForm_KEY_13"));
					accessAllowed = false;
					// The form is closed while still inside Shown. rs is still Clean, so
					// FormClosing does not prompt.
					this.Close();
				}
			}
			return accessAllowed;
		}

		/// <summary>
		/// Handles every way the form closes, including btnClose, Close after a successful save,
		/// and the refusal path in CheckAccess.
		/// </summary>
		private void XRINetConfigForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// While edits are unsaved, any answer other than Yes cancels the close.
			if (rs != RecordStatus.Clean)
				if (MessageBox.Show(Translator.Lang.GetString("@Xri_Net_Config_KEY_1"), Translator.Lang.GetString("@Xri_Net_Config_KEY_2"),
					MessageBoxButtons.YesNoCancel) != DialogResult.Yes)
				{
					e.Cancel = true;
					return;
				}
			// Reached with unsaved edits only when the user chose Yes. Clearing the flag means
			// discarded edits do not leave rebootNeeded true after the form closes.
			if (rs != RecordStatus.Clean)
            {
				rebootNeeded = false;
            }
		}
			
		/// <summary>
		/// Attached to the KeyDown event of all 24 boxes by the designer code. UnhookEventHandler
		/// does not touch it, so it stays active while values are loaded. The keystroke is passed
		/// to the library mask routine.
		/// </summary>
		private void IpAddressMask(object sender, KeyEventArgs e)
		{
			if (sender is TextBox)
				CPFormsControlsLib.Masks.TextboxMasks.IpMask(sender as TextBox, e);
		}

		/// <summary>
		/// Normalising the text in ValidIpAddress can raise TextChanged. Leaving a box can
		/// therefore copy the boxes into the configuration and update the dirty state as well.
		/// </summary>
		private void txtIpAddress_Validating(object sender, System.ComponentModel.CancelEventArgs  e)
		{
			// Never sets e.Cancel, so focus can leave an invalid box; the only effect is the error
			// icon.
			TextBox txtBox = sender as TextBox;

			this.ValidIpAddress(txtBox);
		}

		/// <summary>
		/// Created by InitializeComponent. netError is constructed with this container, so Dispose
		/// also disposes the error provider.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the six tabs and the button panel, takes layout and text from the form's
		/// resources, and attaches TextChanged, KeyDown and Validating to each address box. It must
		/// run before any other member touches the controls, as both constructors ensure.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XRINetConfigForm));
			this.tabNetwork = new System.Windows.Forms.TabControl();
			this.tabLan1 = new System.Windows.Forms.TabPage();
			this.txtLan1Dns = new System.Windows.Forms.TextBox();
			this.txtLan1Gateway = new System.Windows.Forms.TextBox();
			this.txtLan1NetMask = new System.Windows.Forms.TextBox();
			this.txtLan1IpAddress = new System.Windows.Forms.TextBox();
			this.lblLan1Dns = new System.Windows.Forms.Label();
			this.lblLan1Gateway = new System.Windows.Forms.Label();
			this.lblLan1NetMask = new System.Windows.Forms.Label();
			this.lblLan1IpAddress = new System.Windows.Forms.Label();
			this.tabLan2 = new System.Windows.Forms.TabPage();
			this.txtLan2Dns = new System.Windows.Forms.TextBox();
			this.txtLan2Gateway = new System.Windows.Forms.TextBox();
			this.txtLan2NetMask = new System.Windows.Forms.TextBox();
			this.txtLan2IpAddress = new System.Windows.Forms.TextBox();
			this.lblLan2Dns = new System.Windows.Forms.Label();
			this.lblLan2Gateway = new System.Windows.Forms.Label();
			this.lblLan2NetMask = new System.Windows.Forms.Label();
			this.lblLan2IpAddress = new System.Windows.Forms.Label();
			this.tabLan3 = new System.Windows.Forms.TabPage();
			this.txtLan3Dns = new System.Windows.Forms.TextBox();
			this.txtLan3Gateway = new System.Windows.Forms.TextBox();
			this.txtLan3NetMask = new System.Windows.Forms.TextBox();
			this.txtLan3IpAddress = new System.Windows.Forms.TextBox();
			this.lblLan3Dns = new System.Windows.Forms.Label();
			this.lblLan3Gateway = new System.Windows.Forms.Label();
			this.lblLan3NetMask = new System.Windows.Forms.Label();
			this.lblLan3IpAddress = new System.Windows.Forms.Label();
			this.tabLan4 = new System.Windows.Forms.TabPage();
			this.txtLan4Dns = new System.Windows.Forms.TextBox();
			this.txtLan4Gateway = new System.Windows.Forms.TextBox();
			this.txtLan4NetMask = new System.Windows.Forms.TextBox();
			this.txtLan4IpAddress = new System.Windows.Forms.TextBox();
			this.lblLan4Dns = new System.Windows.Forms.Label();
			this.lblLan4Gateway = new System.Windows.Forms.Label();
			this.lblLan4NetMask = new System.Windows.Forms.Label();
			this.lblLan4IpAddress = new System.Windows.Forms.Label();
			this.tabLan5 = new System.Windows.Forms.TabPage();
			this.txtLan5Dns = new System.Windows.Forms.TextBox();
			this.txtLan5Gateway = new System.Windows.Forms.TextBox();
			this.txtLan5NetMask = new System.Windows.Forms.TextBox();
			this.txtLan5IpAddress = new System.Windows.Forms.TextBox();
			this.lblLan5Dns = new System.Windows.Forms.Label();
			this.lblLan5Gateway = new System.Windows.Forms.Label();
			this.lblLan5NetMask = new System.Windows.Forms.Label();
			this.lblLan5IpAddress = new System.Windows.Forms.Label();
			this.tabLan6 = new System.Windows.Forms.TabPage();
			this.txtLan6Dns = new System.Windows.Forms.TextBox();
			this.txtLan6Gateway = new System.Windows.Forms.TextBox();
			this.txtLan6NetMask = new System.Windows.Forms.TextBox();
			this.txtLan6IpAddress = new System.Windows.Forms.TextBox();
			this.lblLan6Dns = new System.Windows.Forms.Label();
			this.lblLan6Gateway = new System.Windows.Forms.Label();
			this.lblNetMask = new System.Windows.Forms.Label();
			this.lblLan6IpAddress = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.netError = new System.Windows.Forms.ErrorProvider(this.components);
			this.tabNetwork.SuspendLayout();
			this.tabLan1.SuspendLayout();
			this.tabLan2.SuspendLayout();
			this.tabLan3.SuspendLayout();
			this.tabLan4.SuspendLayout();
			this.tabLan5.SuspendLayout();
			this.tabLan6.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.netError)).BeginInit();
			this.SuspendLayout();
			// 
			// tabNetwork
			// 
			this.tabNetwork.Controls.Add(this.tabLan1);
			this.tabNetwork.Controls.Add(this.tabLan2);
			this.tabNetwork.Controls.Add(this.tabLan3);
			this.tabNetwork.Controls.Add(this.tabLan4);
			this.tabNetwork.Controls.Add(this.tabLan5);
			this.tabNetwork.Controls.Add(this.tabLan6);
			resources.ApplyResources(this.tabNetwork, "tabNetwork");
			this.tabNetwork.Name = "tabNetwork";
			this.tabNetwork.SelectedIndex = 0;
			// 
			// tabLan1
			// 
			this.tabLan1.Controls.Add(this.txtLan1Dns);
			this.tabLan1.Controls.Add(this.txtLan1Gateway);
			this.tabLan1.Controls.Add(this.txtLan1NetMask);
			this.tabLan1.Controls.Add(this.txtLan1IpAddress);
			this.tabLan1.Controls.Add(this.lblLan1Dns);
			this.tabLan1.Controls.Add(this.lblLan1Gateway);
			this.tabLan1.Controls.Add(this.lblLan1NetMask);
			this.tabLan1.Controls.Add(this.lblLan1IpAddress);
			resources.ApplyResources(this.tabLan1, "tabLan1");
			this.tabLan1.Name = "tabLan1";
			this.tabLan1.UseVisualStyleBackColor = true;
			// 
			// txtLan1Dns
			// 
			resources.ApplyResources(this.txtLan1Dns, "txtLan1Dns");
			this.txtLan1Dns.Name = "txtLan1Dns";
			this.txtLan1Dns.TextChanged += new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan1Dns.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IpAddressMask);
			this.txtLan1Dns.Validating += new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			// 
			// txtLan1Gateway
			// 
			resources.ApplyResources(this.txtLan1Gateway, "txtLan1Gateway");
			this.txtLan1Gateway.Name = "txtLan1Gateway";
			this.txtLan1Gateway.TextChanged += new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan1Gateway.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IpAddressMask);
			this.txtLan1Gateway.Validating += new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			// 
			// txtLan1NetMask
			// 
			resources.ApplyResources(this.txtLan1NetMask, "txtLan1NetMask");
			this.txtLan1NetMask.Name = "txtLan1NetMask";
			this.txtLan1NetMask.TextChanged += new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan1NetMask.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IpAddressMask);
			this.txtLan1NetMask.Validating += new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			// 
			// txtLan1IpAddress
			// 
			resources.ApplyResources(this.txtLan1IpAddress, "txtLan1IpAddress");
			this.txtLan1IpAddress.Name = "txtLan1IpAddress";
			this.txtLan1IpAddress.TextChanged += new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan1IpAddress.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IpAddressMask);
			this.txtLan1IpAddress.Validating += new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			// 
			// lblLan1Dns
			// 
			resources.ApplyResources(this.lblLan1Dns, "lblLan1Dns");
			this.lblLan1Dns.Name = "lblLan1Dns";
			// 
			// lblLan1Gateway
			// 
			resources.ApplyResources(this.lblLan1Gateway, "lblLan1Gateway");
			this.lblLan1Gateway.Name = "lblLan1Gateway";
			// 
			// lblLan1NetMask
			// 
			resources.ApplyResources(this.lblLan1NetMask, "lblLan1NetMask");
			this.lblLan1NetMask.Name = "lblLan1NetMask";
			// 
			// lblLan1IpAddress
			// 
			resources.ApplyResources(this.lblLan1IpAddress, "lblLan1IpAddress");
			this.lblLan1IpAddress.Name = "lblLan1IpAddress";
			// 
			// tabLan2
			// 
			this.tabLan2.Controls.Add(this.txtLan2Dns);
			this.tabLan2.Controls.Add(this.txtLan2Gateway);
			this.tabLan2.Controls.Add(this.txtLan2NetMask);
			this.tabLan2.Controls.Add(this.txtLan2IpAddress);
			this.tabLan2.Controls.Add(this.lblLan2Dns);
			this.tabLan2.Controls.Add(this.lblLan2Gateway);
			this.tabLan2.Controls.Add(this.lblLan2NetMask);
			this.tabLan2.Controls.Add(this.lblLan2IpAddress);
			resources.ApplyResources(this.tabLan2, "tabLan2");
			this.tabLan2.Name = "tabLan2";
			this.tabLan2.UseVisualStyleBackColor = true;
			// 
			// txtLan2Dns
			// 
			resources.ApplyResources(this.txtLan2Dns, "txtLan2Dns");
			this.txtLan2Dns.Name = "txtLan2Dns";
			this.txtLan2Dns.TextChanged += new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan2Dns.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IpAddressMask);
			this.txtLan2Dns.Validating += new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			// 
			// txtLan2Gateway
			// 
			resources.ApplyResources(this.txtLan2Gateway, "txtLan2Gateway");
			this.txtLan2Gateway.Name = "txtLan2Gateway";
			this.txtLan2Gateway.TextChanged += new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan2Gateway.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IpAddressMask);
			this.txtLan2Gateway.Validating += new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			// 
			// txtLan2NetMask
			// 
			resources.ApplyResources(this.txtLan2NetMask, "txtLan2NetMask");
			this.txtLan2NetMask.Name = "txtLan2NetMask";
			this.txtLan2NetMask.TextChanged += new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan2NetMask.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IpAddressMask);
			this.txtLan2NetMask.Validating += new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			// 
			// txtLan2IpAddress
			// 
			resources.ApplyResources(this.txtLan2IpAddress, "txtLan2IpAddress");
			this.txtLan2IpAddress.Name = "txtLan2IpAddress";
			this.txtLan2IpAddress.TextChanged += new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan2IpAddress.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IpAddressMask);
			this.txtLan2IpAddress.Validating += new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			// 
			// lblLan2Dns
			// 
			resources.ApplyResources(this.lblLan2Dns, "lblLan2Dns");
			this.lblLan2Dns.Name = "lblLan2Dns";
			// 
			// lblLan2Gateway
			// 
			resources.ApplyResources(this.lblLan2Gateway, "lblLan2Gateway");
			this.lblLan2Gateway.Name = "lblLan2Gateway";
			// 
			// lblLan2NetMask
			// 
			resources.ApplyResources(this.lblLan2NetMask, "lblLan2NetMask");
			this.lblLan2NetMask.Name = "lblLan2NetMask";
			// 
			// lblLan2IpAddress
			// 
			resources.ApplyResources(this.lblLan2IpAddress, "lblLan2IpAddress");
			this.lblLan2IpAddress.Name = "lblLan2IpAddress";
			// 
			// tabLan3
			// 
			this.tabLan3.Controls.Add(this.txtLan3Dns);
			this.tabLan3.Controls.Add(this.txtLan3Gateway);
			this.tabLan3.Controls.Add(this.txtLan3NetMask);
			this.tabLan3.Controls.Add(this.txtLan3IpAddress);
			this.tabLan3.Controls.Add(this.lblLan3Dns);
			this.tabLan3.Controls.Add(this.lblLan3Gateway);
			this.tabLan3.Controls.Add(this.lblLan3NetMask);
			this.tabLan3.Controls.Add(this.lblLan3IpAddress);
			resources.ApplyResources(this.tabLan3, "tabLan3");
			this.tabLan3.Name = "tabLan3";
			this.tabLan3.UseVisualStyleBackColor = true;
			// 
			// txtLan3Dns
			// 
			resources.ApplyResources(this.txtLan3Dns, "txtLan3Dns");
			this.txtLan3Dns.Name = "txtLan3Dns";
			this.txtLan3Dns.TextChanged += new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan3Dns.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IpAddressMask);
			this.txtLan3Dns.Validating += new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			// 
			// txtLan3Gateway
			// 
			resources.ApplyResources(this.txtLan3Gateway, "txtLan3Gateway");
			this.txtLan3Gateway.Name = "txtLan3Gateway";
			this.txtLan3Gateway.TextChanged += new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan3Gateway.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IpAddressMask);
			this.txtLan3Gateway.Validating += new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			// 
			// txtLan3NetMask
			// 
			resources.ApplyResources(this.txtLan3NetMask, "txtLan3NetMask");
			this.txtLan3NetMask.Name = "txtLan3NetMask";
			this.txtLan3NetMask.TextChanged += new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan3NetMask.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IpAddressMask);
			this.txtLan3NetMask.Validating += new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			// 
			// txtLan3IpAddress
			// 
			resources.ApplyResources(this.txtLan3IpAddress, "txtLan3IpAddress");
			this.txtLan3IpAddress.Name = "txtLan3IpAddress";
			this.txtLan3IpAddress.TextChanged += new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan3IpAddress.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IpAddressMask);
			this.txtLan3IpAddress.Validating += new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			// 
			// lblLan3Dns
			// 
			resources.ApplyResources(this.lblLan3Dns, "lblLan3Dns");
			this.lblLan3Dns.Name = "lblLan3Dns";
			// 
			// lblLan3Gateway
			// 
			resources.ApplyResources(this.lblLan3Gateway, "lblLan3Gateway");
			this.lblLan3Gateway.Name = "lblLan3Gateway";
			// 
			// lblLan3NetMask
			// 
			resources.ApplyResources(this.lblLan3NetMask, "lblLan3NetMask");
			this.lblLan3NetMask.Name = "lblLan3NetMask";
			// 
			// lblLan3IpAddress
			// 
			resources.ApplyResources(this.lblLan3IpAddress, "lblLan3IpAddress");
			this.lblLan3IpAddress.Name = "lblLan3IpAddress";
			// 
			// tabLan4
			// 
			this.tabLan4.Controls.Add(this.txtLan4Dns);
			this.tabLan4.Controls.Add(this.txtLan4Gateway);
			this.tabLan4.Controls.Add(this.txtLan4NetMask);
			this.tabLan4.Controls.Add(this.txtLan4IpAddress);
			this.tabLan4.Controls.Add(this.lblLan4Dns);
			this.tabLan4.Controls.Add(this.lblLan4Gateway);
			this.tabLan4.Controls.Add(this.lblLan4NetMask);
			this.tabLan4.Controls.Add(this.lblLan4IpAddress);
			resources.ApplyResources(this.tabLan4, "tabLan4");
			this.tabLan4.Name = "tabLan4";
			this.tabLan4.UseVisualStyleBackColor = true;
			// 
			// txtLan4Dns
			// 
			resources.ApplyResources(this.txtLan4Dns, "txtLan4Dns");
			this.txtLan4Dns.Name = "txtLan4Dns";
			this.txtLan4Dns.TextChanged += new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan4Dns.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IpAddressMask);
			this.txtLan4Dns.Validating += new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			// 
			// txtLan4Gateway
			// 
			resources.ApplyResources(this.txtLan4Gateway, "txtLan4Gateway");
			this.txtLan4Gateway.Name = "txtLan4Gateway";
			this.txtLan4Gateway.TextChanged += new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan4Gateway.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IpAddressMask);
			this.txtLan4Gateway.Validating += new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			// 
			// txtLan4NetMask
			// 
			resources.ApplyResources(this.txtLan4NetMask, "txtLan4NetMask");
			this.txtLan4NetMask.Name = "txtLan4NetMask";
			this.txtLan4NetMask.TextChanged += new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan4NetMask.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IpAddressMask);
			this.txtLan4NetMask.Validating += new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			// 
			// txtLan4IpAddress
			// 
			resources.ApplyResources(this.txtLan4IpAddress, "txtLan4IpAddress");
			this.txtLan4IpAddress.Name = "txtLan4IpAddress";
			this.txtLan4IpAddress.TextChanged += new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan4IpAddress.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IpAddressMask);
			this.txtLan4IpAddress.Validating += new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			// 
			// lblLan4Dns
			// 
			resources.ApplyResources(this.lblLan4Dns, "lblLan4Dns");
			this.lblLan4Dns.Name = "lblLan4Dns";
			// 
			// lblLan4Gateway
			// 
			resources.ApplyResources(this.lblLan4Gateway, "lblLan4Gateway");
			this.lblLan4Gateway.Name = "lblLan4Gateway";
			// 
			// lblLan4NetMask
			// 
			resources.ApplyResources(this.lblLan4NetMask, "lblLan4NetMask");
			this.lblLan4NetMask.Name = "lblLan4NetMask";
			// 
			// lblLan4IpAddress
			// 
			resources.ApplyResources(this.lblLan4IpAddress, "lblLan4IpAddress");
			this.lblLan4IpAddress.Name = "lblLan4IpAddress";
			// 
			// tabLan5
			// 
			this.tabLan5.Controls.Add(this.txtLan5Dns);
			this.tabLan5.Controls.Add(this.txtLan5Gateway);
			this.tabLan5.Controls.Add(this.txtLan5NetMask);
			this.tabLan5.Controls.Add(this.txtLan5IpAddress);
			this.tabLan5.Controls.Add(this.lblLan5Dns);
			this.tabLan5.Controls.Add(this.lblLan5Gateway);
			this.tabLan5.Controls.Add(this.lblLan5NetMask);
			this.tabLan5.Controls.Add(this.lblLan5IpAddress);
			resources.ApplyResources(this.tabLan5, "tabLan5");
			this.tabLan5.Name = "tabLan5";
			this.tabLan5.UseVisualStyleBackColor = true;
			// 
			// txtLan5Dns
			// 
			resources.ApplyResources(this.txtLan5Dns, "txtLan5Dns");
			this.txtLan5Dns.Name = "txtLan5Dns";
			this.txtLan5Dns.TextChanged += new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan5Dns.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IpAddressMask);
			this.txtLan5Dns.Validating += new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			// 
			// txtLan5Gateway
			// 
			resources.ApplyResources(this.txtLan5Gateway, "txtLan5Gateway");
			this.txtLan5Gateway.Name = "txtLan5Gateway";
			this.txtLan5Gateway.TextChanged += new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan5Gateway.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IpAddressMask);
			this.txtLan5Gateway.Validating += new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			// 
			// txtLan5NetMask
			// 
			resources.ApplyResources(this.txtLan5NetMask, "txtLan5NetMask");
			this.txtLan5NetMask.Name = "txtLan5NetMask";
			this.txtLan5NetMask.TextChanged += new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan5NetMask.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IpAddressMask);
			this.txtLan5NetMask.Validating += new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			// 
			// txtLan5IpAddress
			// 
			resources.ApplyResources(this.txtLan5IpAddress, "txtLan5IpAddress");
			this.txtLan5IpAddress.Name = "txtLan5IpAddress";
			this.txtLan5IpAddress.TextChanged += new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan5IpAddress.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IpAddressMask);
			this.txtLan5IpAddress.Validating += new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			// 
			// lblLan5Dns
			// 
			resources.ApplyResources(this.lblLan5Dns, "lblLan5Dns");
			this.lblLan5Dns.Name = "lblLan5Dns";
			// 
			// lblLan5Gateway
			// 
			resources.ApplyResources(this.lblLan5Gateway, "lblLan5Gateway");
			this.lblLan5Gateway.Name = "lblLan5Gateway";
			// 
			// lblLan5NetMask
			// 
			resources.ApplyResources(this.lblLan5NetMask, "lblLan5NetMask");
			this.lblLan5NetMask.Name = "lblLan5NetMask";
			// 
			// lblLan5IpAddress
			// 
			resources.ApplyResources(this.lblLan5IpAddress, "lblLan5IpAddress");
			this.lblLan5IpAddress.Name = "lblLan5IpAddress";
			// 
			// tabLan6
			// 
			this.tabLan6.Controls.Add(this.txtLan6Dns);
			this.tabLan6.Controls.Add(this.txtLan6Gateway);
			this.tabLan6.Controls.Add(this.txtLan6NetMask);
			this.tabLan6.Controls.Add(this.txtLan6IpAddress);
			this.tabLan6.Controls.Add(this.lblLan6Dns);
			this.tabLan6.Controls.Add(this.lblLan6Gateway);
			this.tabLan6.Controls.Add(this.lblNetMask);
			this.tabLan6.Controls.Add(this.lblLan6IpAddress);
			resources.ApplyResources(this.tabLan6, "tabLan6");
			this.tabLan6.Name = "tabLan6";
			this.tabLan6.UseVisualStyleBackColor = true;
			// 
			// txtLan6Dns
			// 
			resources.ApplyResources(this.txtLan6Dns, "txtLan6Dns");
			this.txtLan6Dns.Name = "txtLan6Dns";
			this.txtLan6Dns.TextChanged += new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan6Dns.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IpAddressMask);
			this.txtLan6Dns.Validating += new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			// 
			// txtLan6Gateway
			// 
			resources.ApplyResources(this.txtLan6Gateway, "txtLan6Gateway");
			this.txtLan6Gateway.Name = "txtLan6Gateway";
			this.txtLan6Gateway.TextChanged += new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan6Gateway.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IpAddressMask);
			this.txtLan6Gateway.Validating += new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			// 
			// txtLan6NetMask
			// 
			resources.ApplyResources(this.txtLan6NetMask, "txtLan6NetMask");
			this.txtLan6NetMask.Name = "txtLan6NetMask";
			this.txtLan6NetMask.TextChanged += new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan6NetMask.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IpAddressMask);
			this.txtLan6NetMask.Validating += new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			// 
			// txtLan6IpAddress
			// 
			resources.ApplyResources(this.txtLan6IpAddress, "txtLan6IpAddress");
			this.txtLan6IpAddress.Name = "txtLan6IpAddress";
			this.txtLan6IpAddress.TextChanged += new System.EventHandler(this.txtIpAddress_TextChanged);
			this.txtLan6IpAddress.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IpAddressMask);
			this.txtLan6IpAddress.Validating += new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
			// 
			// lblLan6Dns
			// 
			resources.ApplyResources(this.lblLan6Dns, "lblLan6Dns");
			this.lblLan6Dns.Name = "lblLan6Dns";
			// 
			// lblLan6Gateway
			// 
			resources.ApplyResources(this.lblLan6Gateway, "lblLan6Gateway");
			this.lblLan6Gateway.Name = "lblLan6Gateway";
			// 
			// lblNetMask
			// 
			resources.ApplyResources(this.lblNetMask, "lblNetMask");
			this.lblNetMask.Name = "lblNetMask";
			// 
			// lblLan6IpAddress
			// 
			resources.ApplyResources(this.lblLan6IpAddress, "lblLan6IpAddress");
			this.lblLan6IpAddress.Name = "lblLan6IpAddress";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnSave);
			this.panel1.Controls.Add(this.btnClose);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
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
			// netError
			// 
			this.netError.ContainerControl = this;
			// 
			// XRINetConfigForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tabNetwork);
			this.Controls.Add(this.panel1);
			this.Name = "XRINetConfigForm";
			this.ShowIcon = false;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.XRINetConfigForm_FormClosing);
			this.Load += new System.EventHandler(this.XRINetConfigForm_Load);
			this.Shown += new System.EventHandler(this.XRINetConfigForm_Shown);
			this.tabNetwork.ResumeLayout(false);
			this.tabLan1.ResumeLayout(false);
			this.tabLan1.PerformLayout();
			this.tabLan2.ResumeLayout(false);
			this.tabLan2.PerformLayout();
			this.tabLan3.ResumeLayout(false);
			this.tabLan3.PerformLayout();
			this.tabLan4.ResumeLayout(false);
			this.tabLan4.PerformLayout();
			this.tabLan5.ResumeLayout(false);
			this.tabLan5.PerformLayout();
			this.tabLan6.ResumeLayout(false);
			this.tabLan6.PerformLayout();
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.netError)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// The designer fields below are created in InitializeComponent. Each tab holds four text
		/// boxes and four labels.
		/// </summary>
		private System.Windows.Forms.TabControl tabNetwork;
		private System.Windows.Forms.TabPage tabLan1;
		private System.Windows.Forms.TabPage tabLan2;
		private System.Windows.Forms.TabPage tabLan3;
		private System.Windows.Forms.TabPage tabLan4;
		private System.Windows.Forms.TabPage tabLan5;
		private System.Windows.Forms.TabPage tabLan6;
		private System.Windows.Forms.TextBox txtLan1Dns;
		private System.Windows.Forms.TextBox txtLan1Gateway;
		private System.Windows.Forms.TextBox txtLan1NetMask;
		private System.Windows.Forms.TextBox txtLan1IpAddress;
		private System.Windows.Forms.Label lblLan1Dns;
		private System.Windows.Forms.Label lblLan1Gateway;
		private System.Windows.Forms.Label lblLan1NetMask;
		private System.Windows.Forms.Label lblLan1IpAddress;
		private System.Windows.Forms.TextBox txtLan2Dns;
		private System.Windows.Forms.TextBox txtLan2Gateway;
		private System.Windows.Forms.TextBox txtLan2NetMask;
		private System.Windows.Forms.TextBox txtLan2IpAddress;
		private System.Windows.Forms.Label lblLan2Dns;
		private System.Windows.Forms.Label lblLan2Gateway;
		private System.Windows.Forms.Label lblLan2NetMask;
		private System.Windows.Forms.Label lblLan2IpAddress;
		private System.Windows.Forms.TextBox txtLan3Dns;
		private System.Windows.Forms.TextBox txtLan3Gateway;
		private System.Windows.Forms.TextBox txtLan3NetMask;
		private System.Windows.Forms.TextBox txtLan3IpAddress;
		private System.Windows.Forms.Label lblLan3Dns;
		private System.Windows.Forms.Label lblLan3Gateway;
		private System.Windows.Forms.Label lblLan3NetMask;
		private System.Windows.Forms.Label lblLan3IpAddress;
		private System.Windows.Forms.TextBox txtLan4Dns;
		private System.Windows.Forms.TextBox txtLan4Gateway;
		private System.Windows.Forms.TextBox txtLan4NetMask;
		private System.Windows.Forms.TextBox txtLan4IpAddress;
		private System.Windows.Forms.Label lblLan4Dns;
		private System.Windows.Forms.Label lblLan4Gateway;
		private System.Windows.Forms.Label lblLan4NetMask;
		private System.Windows.Forms.Label lblLan4IpAddress;
		private System.Windows.Forms.TextBox txtLan5Dns;
		private System.Windows.Forms.TextBox txtLan5Gateway;
		private System.Windows.Forms.TextBox txtLan5NetMask;
		private System.Windows.Forms.TextBox txtLan5IpAddress;
		private System.Windows.Forms.Label lblLan5Dns;
		private System.Windows.Forms.Label lblLan5Gateway;
		private System.Windows.Forms.Label lblLan5NetMask;
		private System.Windows.Forms.Label lblLan5IpAddress;
		private System.Windows.Forms.TextBox txtLan6Dns;
		private System.Windows.Forms.TextBox txtLan6Gateway;
		private System.Windows.Forms.TextBox txtLan6NetMask;
		private System.Windows.Forms.TextBox txtLan6IpAddress;
		private System.Windows.Forms.Label lblLan6Dns;
		private System.Windows.Forms.Label lblLan6Gateway;
		/// <summary>
		/// Label for the net mask box on the LAN6 tab. Unlike the other tabs' labels, its name has
		/// no Lan6 part.
		/// </summary>
		private System.Windows.Forms.Label lblNetMask;
		private System.Windows.Forms.Label lblLan6IpAddress;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnClose;
		/// <summary>
		/// Set up with the form as its ContainerControl. ValidIpAddress uses it to set or clear the
		/// error icon on each box.
		/// </summary>
		private System.Windows.Forms.ErrorProvider netError;
	}
}
