/*
 * Handles the site-related part of the main MDI form: it shows details of the selected connection
 * in status-bar labels, enables or disables menu items by user role, and opens child windows for
 * the site. Most menu handlers read SelectedConnection, mark their menu item as open by disabling
 * it and appending OPEN_MENU_ITEM_SUFFIX, create the child form as an MDI child with a window
 * button kept in its Tag, and attach a FormClosed handler. Each closed handler re-enables its menu
 * item, strips the suffix and removes the window button from flpWindowButtons; some also call
 * RebootSite when the child reports that a reboot is needed. When the selected connection changes,
 * HandleXriSelConnChanged closes open windows, loads the dashboard and refreshes the details on
 * the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using CPFormsControlsLib;
using CPFormsControlsLib.Firmware;
using CPFormsControlsLib.UserRoles;
using SytaDor;
using SytaDor.Connections;
using SytaDor.UserRole;
using SollaTra.XRI.DeviceControl;
using SollaTra.XRI.Log;
using SollaTra.XRI.Log.CallLog;
using SollaTra.XRI.Log.EventLog;
using SollaTra.XRI.Backup;
using SollaTra.XRI.Config;
using SollaTra.XRI.Contacts;

namespace SollaTra
{
    /// <summary>
    /// Main SollaTra form
    /// </summary>
    public partial class Main : Form, IMainFrm
    {
        /// <summary>
        /// Fills the status-bar labels and role fields from the data the selected connection has
        /// cached: handshake info, configuration, connection args and user role. When called off
        /// the UI thread it re-posts itself with BeginInvoke and returns, so all label updates
        /// happen on the UI thread.
        /// </summary>
        private void DisplayXRISiteDetails()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(DisplayXRISiteDetails));
                return;
            }
            // SelectedConnection is read once into a local, so every check below works on the same
            // connection object.
            MelderiaNetConnection selCon = SelectedConnection;
            CyritraMelderiaInfoResp nir;
            if (selCon != null)
            {
                // Display info gathered in handshake with site
                if ((nir = selCon.LastKnownMelderiaInfo) != null)
                {
                    // DisplayVersion turns the version type number into a name, or an empty string
                    // for an unknown number.
                    String melderiaVersion = DisplayVersion(nir);
                    // CurrentUserRole here still holds its value from before this call, because it
                    // is only reassigned from LastKnowUserRole further down.
                    EnableXriMainMenuItems();
                    // A reboot count of zero is shown as the @Main_KEY_15 text in place of a
                    // number; any other count, for example 3, is formatted into @Main_KEY_14 as
                    // "3".
                    tssNumberOfReboots.Text = String.Format(Translator.Lang.GetString("@Main_KEY_14"), nir.MelderiaReboots != (ulong)0 ? nir.MelderiaReboots.ToString() : Translator.Lang.GetString("@Main_KEY_15"));
                    // The version label takes two values: the GetMelderiaVersion value and the
                    // type name from DisplayVersion, which may be empty.
                    tssSiteVersion.Text = String.Format(Translator.Lang.GetString("@Main_KEY_94"), nir.GetMelderiaVersion, melderiaVersion);
                    tssSiteOsVersion.Text = "";
                    // Role and state from the handshake are kept in fields so other parts of Main
                    // can read them without a new request.
                    this.selectedControlRole = nir.Role;
                    selectedControlState = nir.State;
                }
                else
                {
                    tssControllerRole.Text = "";
                    // Without handshake info the version label shows the fixed @Main_KEY_17 text
                    // and the role label is cleared.
                    tssSiteVersion.Text = String.Format(Translator.Lang.GetString("@Main_KEY_17"));
                }

                // Display info collected when connected
                if (selCon.LastKnownConfiguration != null)
                {
                    // Network id and site number come from the cached configuration; LOCAL_SITE_ID
                    // is also kept in siteId.
                    tssNetworkId.Text = String.Format(Translator.Lang.GetString("@Main_KEY_18"), selCon.LastKnownConfiguration.LOCAL_NET_ID.ToString());
                    tssSiteNumber.Text = String.Format(Translator.Lang.GetString("@Main_KEY_19"), selCon.LastKnownConfiguration.LOCAL_SITE_ID.ToString());
                    siteId = selCon.LastKnownConfiguration.LOCAL_SITE_ID;
                }
                else
                {
                    tssNetworkId.Text = "";
                    tssSiteNumber.Text = "";
                }
                if (selCon.Args != null)
                {
                    // Only socket connection args give a host and port to show; with any other
                    // args type tssStatus keeps its previous text.
                    if (selCon.Args is MelderiaSocketConnectionArgs)
                    {
                        MelderiaSocketConnectionArgs args = selCon.Args as MelderiaSocketConnectionArgs;
                        tssStatus.Text = String.Format(Translator.Lang.GetString("@Main_KEY_21"), args.Host, args.Port.ToString());
                        IPAddress ipAddress;
                        // localIpAddress changes only when Host is a literal IP address; a host
                        // name fails TryParse and leaves the previous value in place.
                        if (IPAddress.TryParse(args.Host, out ipAddress))
                        {
                            localIpAddress = ipAddress;
                        }
                    }
                    // The role is taken from the connection only when Args is set; otherwise
                    // CurrentUserRole keeps its earlier value.
                    CurrentUserRole = selCon.LastKnowUserRole;
                    // isDispalyUserRole makes the role text get appended to the window title once;
                    // without the flag each refresh would add another copy to this.Text.
                    if (this.isDispalyUserRole == false)
                    {
                        this.Text += String.Format(Translator.Lang.GetString("@Main_KEY_23"), CurrentUserRole.Description());
                        this.isDispalyUserRole = true;
                    }
                }
                else
                {
                    // Missing Args gives the same @Main_KEY_22 status text as having no connection
                    // at all.
                    tssStatus.Text = Translator.Lang.GetString("@Main_KEY_22");
                }
                // Menu items are set from the connection's own role, which may differ from what
                // EnableXriMainMenuItems used above.
                SetXriMenuStatus(selCon.LastKnowUserRole);
                // Reached also when Args is null, in which case the appended role is whatever
                // CurrentUserRole already held.
                if (this.isDispalyUserRole == false)
                {
                    this.Text += String.Format(Translator.Lang.GetString("@Main_KEY_23"), CurrentUserRole.Description());
                    this.isDispalyUserRole = true;
                }
            }
            else
            {
                // With no connection the menus are switched off and every site label is cleared,
                // while the status shows @Main_KEY_22.
                SetMenuStatus(false);
                tssSiteVersion.Text = "";
                tssSiteNumber.Text = "";
                tssNetworkId.Text = "";
                tssControllerRole.Text = "";
                tssStatus.Text = Translator.Lang.GetString("@Main_KEY_22");
            }
        }

        /// <summary>
        /// Sets Enabled on menu items by role, and only while a connection is selected. Each case
        /// touches just some items; any item a case does not name keeps its current Enabled state,
        /// so the outcome depends on earlier calls such as EnableXriMainMenuItems.
        /// </summary>
        private void SetXriMenuStatus(UserRolesEnum role)
        {
            MelderiaNetConnection selCon = SelectedConnection;
            if (selCon != null)
            {
                switch (role)
                {
                    case UserRolesEnum.ADMIN:
                    {
                        this.xriSettingToolStripMenuItem.Enabled = true;
                        this.xriNetworkToolStripMenuItem.Enabled = true;
                        this.xriSiteCtrlToolStripMenuItem.Enabled = true;
                        this.xriLogToolStripMenuItem.Enabled = true;

                        // A dashboard item whose text ends with the suffix has its window open, so
                        // it stays disabled; otherwise it is enabled. The same test is repeated in
                        // the MANAGER and MONITOR cases.
                        if (xriSiteDashboardToolStripMenuItem.Text.EndsWith(OPEN_MENU_ITEM_SUFFIX))
                        {
                            this.xriSiteDashboardToolStripMenuItem.Enabled = false;
                        }
                        else
                        {
                            this.xriSiteDashboardToolStripMenuItem.Enabled = true;
                        }
                        break;
                    }
                    case UserRolesEnum.MANAGER:
                    {
                        this.xriSettingToolStripMenuItem.Enabled = true;
                        this.xriNetworkToolStripMenuItem.Enabled = true;
                        this.xriSiteCtrlToolStripMenuItem.Enabled = true;

                        // MANAGER gets the top-level settings, network and site control menus, but
                        // not upload, user roles or firmware; of the logs only the event log is
                        // enabled.
                        this.xriUploadToolStripMenuItem.Enabled = false;
                        this.xriUserRoleToolStripMenuItem.Enabled = false;
                        this.xriFirmwareToolStripMenuItem.Enabled = false;

                        this.xriLogToolStripMenuItem.Enabled = true;
                        this.callLogToolStripMenuItem.Enabled = false;
                        this.eventLogToolStripMenuItem.Enabled = true;

                        if (xriSiteDashboardToolStripMenuItem.Text.EndsWith(OPEN_MENU_ITEM_SUFFIX))
                        {
                            this.xriSiteDashboardToolStripMenuItem.Enabled = false;
                        }
                        else
                        {
                            this.xriSiteDashboardToolStripMenuItem.Enabled = true;
                        }
                        break;
                    }
                    case UserRolesEnum.MONITOR:
                    {
                        // MONITOR sets the largest number of items: configuration, multi-sites,
                        // site control, logs and notification stay usable, while date and time,
                        // backup and restore, network, reboot, upload, firmware, user roles, call
                        // log, SMTP, switch-to and the crStripMenuItem item are disabled.
                        this.xriSettingToolStripMenuItem.Enabled = true;
                        this.xriConfigurationToolStripMenuItem.Enabled = true;
                        if (xriSiteDashboardToolStripMenuItem.Text.EndsWith(OPEN_MENU_ITEM_SUFFIX))
                        {
                            this.xriSiteDashboardToolStripMenuItem.Enabled = false;
                        }
                        else
                        {
                            this.xriSiteDashboardToolStripMenuItem.Enabled = true;
                        }
                        this.xriMultiSitesToolStripMenuItem.Enabled = true;
                        this.xriDateTimeToolStripMenuItem.Enabled = false;
                        this.xriBackupRestoreToolStripMenuItem.Enabled = false;

                        this.xriNetworkToolStripMenuItem.Enabled = false;

                        this.xriSiteCtrlToolStripMenuItem.Enabled = true;
                        this.xriRebootToolStripMenuItem.Enabled = false;
                        this.xriUploadToolStripMenuItem.Enabled = false;
                        this.xriFirmwareToolStripMenuItem.Enabled = false;
                        this.xriUserRoleToolStripMenuItem.Enabled = false;
                        this.xriLogToolStripMenuItem.Enabled = true;
                        this.callLogToolStripMenuItem.Enabled = false;
                        this.clearCallLogToolStripMenuItem.Enabled = false;
                        this.eventLogToolStripMenuItem.Enabled = true;

                        this.managementStripMenuItem.Enabled = true;
                        this.notificationStripMenuItem.Enabled = true;
                        this.smtpStripMenuItem.Enabled = false;
                        this.switchToToolStripMenuItem.Enabled = false;
                        this.crStripMenuItem.Enabled = false;

                        break;
                    }
                    case UserRolesEnum.ACCOUNTANT:
                    {
                        // ACCOUNTANT loses settings, network and site control, and is limited to
                        // the call log items; the event log is disabled.
                        this.xriSettingToolStripMenuItem.Enabled = false;
                        this.xriNetworkToolStripMenuItem.Enabled = false;
                        this.xriSiteCtrlToolStripMenuItem.Enabled = false;

                        this.callLogToolStripMenuItem.Enabled = true;
                        this.clearCallLogToolStripMenuItem.Enabled = true;
                        this.eventLogToolStripMenuItem.Enabled = false;
                        break;
                    }
                    // Any other role only enables the dashboard item, without the open-suffix test
                    // the named roles use.
                    default:
                        this.xriSiteDashboardToolStripMenuItem.Enabled = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Applies a role-specific menu set chosen by CurrentUserRole; a role with no case of its
        /// own gets the ADMIN set.
        /// </summary>
        private void EnableXriMainMenuItems()
        {
            switch (CurrentUserRole)
            {
                case UserRolesEnum.ADMIN:
                    SetAdminXriMenuItems();
                    break;
                case UserRolesEnum.ACCOUNTANT:
                    SetAccountantXriMenuItems();
                    break;
                case UserRolesEnum.MANAGER:
                    SetManagerXriMenuItems();
                    break;
                case UserRolesEnum.MONITOR:
                    SetMonitorXriMenuItems();
                    break;
                default:
                    SetAdminXriMenuItems();
                    break;
            }
        }

        private void SetMonitorXriMenuItems() {
        }

        private void SetManagerXriMenuItems() {
        }

        /// <summary>
        /// Unlike the ACCOUNTANT case in SetXriMenuStatus, this also disables the dashboard item
        /// and leaves the call log items untouched.
        /// </summary>
        private void SetAccountantXriMenuItems()
        {
            this.xriSiteDashboardToolStripMenuItem.Enabled = false;
            this.xriSettingToolStripMenuItem.Enabled = false;
            this.xriSiteCtrlToolStripMenuItem.Enabled = false;
            this.xriNetworkToolStripMenuItem.Enabled = false;
            this.eventLogToolStripMenuItem.Enabled = false;
        }

        /// <summary>
        /// Enables settings, site control, network and log menus, and the dashboard only when its
        /// window is not marked open.
        /// </summary>
        private void SetAdminXriMenuItems() {
            if (xriSiteDashboardToolStripMenuItem.Text.EndsWith(OPEN_MENU_ITEM_SUFFIX)) {
                this.xriSiteDashboardToolStripMenuItem.Enabled = false;
            }
            else {
                this.xriSiteDashboardToolStripMenuItem.Enabled = true;
            }
            this.xriSettingToolStripMenuItem.Enabled = true;
                this.xriSiteCtrlToolStripMenuItem.Enabled = true;
                this.xriNetworkToolStripMenuItem.Enabled = true;
                this.xriLogToolStripMenuItem.Enabled = true;
        }

        /// <summary>
        /// Maps the numeric version type to the matching Tvt member name by comparing with each
        /// member cast to int. For example, a MelderiaVersionTypeNum equal to (int)Tvt.B returns
        /// "B". A null response or a number matching none of the six cases returns "".
        /// </summary>
        private String DisplayVersion(CyritraMelderiaInfoResp cyritraMelderiaInfoResp) {
            String melderiaVersion = "";
            if (cyritraMelderiaInfoResp != null) {
                switch (cyritraMelderiaInfoResp.MelderiaVersionTypeNum) {
                    case (int)Tvt.A:
                        melderiaVersion = Tvt.A.ToString();
                        break;
                    case (int)Tvt.B:
                        melderiaVersion = Tvt.B.ToString();
                        break;
                    case (int)Tvt.C:
                        melderiaVersion = Tvt.C.ToString();
                        break;
                    case (int)Tvt.D:
                        melderiaVersion = Tvt.D.ToString();
                        break;
                    case (int)Tvt.R:
                        melderiaVersion = Tvt.R.ToString();
                        break;
                    case (int)Tvt.U:
                        melderiaVersion = Tvt.U.ToString();
                        break;
                    default:
                        melderiaVersion = "";
                        break;
                }
            }
            return melderiaVersion;
        }

        // a new site selected to query...
        private void HandleXriSelConnChanged(SelConnChangedEventArgs args)
        {
            // The anonymous delegate captures args, so the same event data reaches the method
            // again on the UI thread.
            if (this.InvokeRequired)
            {
                MethodInvoker invoker = delegate
                {
                    this.HandleXriSelConnChanged(args);
                };
                this.BeginInvoke(invoker);
                return;
            }
            try
            {
                // Open windows are closed first, then the dashboard is loaded and the labels
                // refreshed, so the details shown afterwards belong to the newly selected
                // connection.
                CloseAllXriForms();
                CloseAllForms();
                LoadXriSiteDashBoard();
                this.DisplayXRISiteDetails();
            }
            catch (ObjectDisposedException ode)
            {
                // An ObjectDisposedException from any step is written to the console and the
                // remaining steps are skipped; any other exception type propagates to the caller.
                Console.WriteLine("HandleXriSelConnChanged - exception: " + ode.ToString());
            }
        }

        private void CloseAllXriForms()
        {
        }

        /// <summary>
        /// Opens the dashboard window through LoadXriSiteDashBoard, the same call used when the
        /// selected connection changes.
        /// </summary>
        private void xriSiteDashboardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LoadXriSiteDashBoard();
        }

        /// <summary>
        /// Always sets Enabled to true and removes every occurrence of the suffix from the text; on
        /// an item without the suffix only Enabled changes.
        /// </summary>
        private void ToggleMenuItemEnabled(ToolStripMenuItem menuItem)
        {
            menuItem.Enabled = true;
            menuItem.Text = menuItem.Text.Replace(OPEN_MENU_ITEM_SUFFIX, "");
        }

        /// <summary>
        /// Marks source as open and keeps the contacts window and the shared configuration form
        /// apart: opening contacts disables both Configuration and Multi-sites, while opening
        /// either of those disables only Contacts. The other item of the Configuration and
        /// Multi-sites pair stays enabled, so it can switch the already open form to its own tab.
        /// </summary>
        private void ToggleXriConfigMenuItemsOpen(ToolStripMenuItem source)
        {
            source.Enabled = false;
            source.Text += OPEN_MENU_ITEM_SUFFIX;
            if (source == xriContactsToolStripMenuItem)
            {
                xriConfigurationToolStripMenuItem.Enabled = false;
                xriMultiSitesToolStripMenuItem.Enabled = false;
            }
            else
            {
                xriContactsToolStripMenuItem.Enabled = false;
            }
        }

        /// <summary>
        /// Resets all three items together, whichever window closed or failed to open, since any
        /// one of them may have disabled the others.
        /// </summary>
        private void ToggleXriConfigMenuItemsClosed()
        {
            this.ToggleMenuItemEnabled(xriConfigurationToolStripMenuItem);
            this.ToggleMenuItemEnabled(xriMultiSitesToolStripMenuItem);
            this.ToggleMenuItemEnabled(xriContactsToolStripMenuItem);
        }

        /// <summary>
        /// Opens the configuration form on its Configuration tab, or switches an existing one to
        /// that tab.
        /// </summary>
        private void xriConfigurationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MelderiaNetConnection selCon = SelectedConnection;
            if (selCon != null)
            {
                ToggleXriConfigMenuItemsOpen(xriConfigurationToolStripMenuItem);
                // A new XRIConfigForm is created when none exists, its title is empty, or no open
                // form carries its title (IsNoFormOpenTitled returns true). Otherwise the existing
                // form is switched to the Configuration tab.
                if (xriConfigForm == null || xriConfigForm.Text == "" || (xriConfigForm != null && IsNoFormOpenTitled(xriConfigForm.Text)))
                {
                    // Without handshake info no form is created, so the open marking set above is
                    // undone.
                    if (selCon.LastKnownMelderiaInfo != null)
                    {
                        // The form gets the connection, the tab index and the long version value;
                        // AddWindowButton's result goes into Tag so the close handler can find and
                        // remove that button.
                        xriConfigForm = new XRIConfigForm(selCon, (int)XRIConfigForm.XriTabType.Configuration, selCon.LastKnownMelderiaInfo.GetMelderiaVersionLong);
                        xriConfigForm.FormClosed += new FormClosedEventHandler(xriConfigForm_Closed);
                        xriConfigForm.MdiParent = this;
                        xriConfigForm.Tag = AddWindowButton(xriConfigForm);
                        xriConfigForm.Show();
                    }
                    else
                    {
                        ToggleXriConfigMenuItemsClosed();
                    }
                }else {
                    // An existing, still open form is reused and handed the current connection and
                    // the Configuration tab, so no second form is created.
                    xriConfigForm.UpdateConfigForm(selCon, (int)XRIConfigForm.XriTabType.Configuration);
                }
            }
        }

        /// <summary>
        /// Shared close handler for the configuration form, whichever tab opened it.
        /// </summary>
        private void xriConfigForm_Closed(object sender, FormClosedEventArgs e)
        {
            this.ToggleXriConfigMenuItemsClosed();
            XRIConfigForm frm = (XRIConfigForm)sender;
            // The window button is removed only when Tag holds a Button.
            if (frm.Tag != null && frm.Tag is Button)
            {
                flpWindowButtons.Controls.Remove((Button)frm.Tag);
            }
            //need close the frm and do reboot
            if (frm.IsRebootNeeded)
            {
                // The connection is taken from the form before it is disposed, and the reboot goes
                // to that connection rather than to whichever one is selected now.
                MelderiaConnection connObj = frm.Connection;
                frm.Dispose();
                RebootSite(connObj, true);                
            }
        }

        /// <summary>
        /// Opens a new contacts window each time; repeated opening is blocked only by the menu item
        /// being disabled while one is open.
        /// </summary>
        private void xriContactsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MelderiaNetConnection selCon = SelectedConnection;
            if (selCon != null)
            {
                ToggleXriConfigMenuItemsOpen(xriContactsToolStripMenuItem);
                XRIContacts frmContact = new XRIContacts(selCon);
                frmContact.FormClosed += new FormClosedEventHandler(xriContactForm_Closed);
                frmContact.MdiParent = this;
                frmContact.Tag = AddWindowButton(frmContact);
                frmContact.Show();
            }
        }

        private void xriContactForm_Closed(object sender, FormClosedEventArgs e)
        {
            this.ToggleXriConfigMenuItemsClosed();

            XRIContacts frm = (XRIContacts)sender;
            if (frm.Tag != null && frm.Tag is Button)
            {
                flpWindowButtons.Controls.Remove((Button)frm.Tag);
            }
            // A reboot runs only when the contacts were saved and a reboot is needed. It targets
            // SelectedConnection at close time, and is skipped when no connection is selected.
            if (frm.IsSaved && frm.IsRebootNeeded)
            {
                MelderiaNetConnection melderiaConnect = this.SelectedConnection;
                frm.Dispose();                
                if (melderiaConnect != null)
                {
                    RebootSite(melderiaConnect.Con, true);
                }
            }
        }

        /// <summary>
        /// Multi-sites counterpart of the Configuration handler, sharing the same xriConfigForm
        /// field, the same create-or-reuse test and the same close handler.
        /// </summary>
        private void xriMultiSitesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MelderiaNetConnection selCon = SelectedConnection;
            if (selCon != null)
            {
                ToggleXriConfigMenuItemsOpen(xriMultiSitesToolStripMenuItem);
                // Same test as for Configuration, so an open Configuration form is switched to the
                // Multisite tab rather than a second form being opened.
                if (xriConfigForm == null || xriConfigForm.Text == "" || (xriConfigForm != null && IsNoFormOpenTitled(xriConfigForm.Text)))
                {
                    // This path reads LastKnownMelderiaInfo after the same null check that the
                    // Configuration path has.
                    if (selCon.LastKnownMelderiaInfo != null)
                    {
                        xriConfigForm = new XRIConfigForm(selCon, (int)XRIConfigForm.XriTabType.Multisite, selCon.LastKnownMelderiaInfo.GetMelderiaVersionLong);
                        xriConfigForm.FormClosed += new FormClosedEventHandler(xriConfigForm_Closed);
                        xriConfigForm.MdiParent = this;
                        xriConfigForm.Tag = AddWindowButton(xriConfigForm);
                        xriConfigForm.Show();
                    }
                    else
                    {
                        ToggleXriConfigMenuItemsClosed();
                    }
                }
                else
                {
                    // Switches the existing form to the Multisite tab for the current connection.
                    xriConfigForm.UpdateConfigForm(selCon, (int)XRIConfigForm.XriTabType.Multisite);
                }
            }
        }

        /// <summary>
        /// Returns true when no open form has the given title. Title matching treats any form with the
        /// same text as the same window.
        /// </summary>
        private bool IsNoFormOpenTitled(String prmStr) {
            // Scans every open form, including this one and all MDI children, and does not stop at
            // the first match; the result is true only if no form's Text equals prmStr.
            bool isNoneOpen = true;
            foreach (Form frm in Application.OpenForms)
            {
                if(frm.Text == prmStr)
                    isNoneOpen = false;
            }
            return isNoneOpen;
        }

        /// <summary>
        /// Opens backup and restore only when CheckForOpenSettings returns true and a connection is
        /// selected; the form is also subscribed to UDP traffic through SubscribeToUdp.
        /// </summary>
        private void xriBackupRestoreToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MelderiaNetConnection selCon = SelectedConnection;
            if((CheckForOpenSettings()) && (selCon != null) ){
                XriBackup xriBr = new XriBackup(selCon, myPath);
                xriBr.Tag = AddWindowButton(xriBr);
                xriBr.FormClosed += new FormClosedEventHandler(xriBr_FormClosed);
                this.SubscribeToUdp(xriBr);
                xriBr.MdiParent = this;
                xriBr.Show();
                // The menu item is marked open only after the form is shown, so a failed check
                // leaves it enabled.
                xriBackupRestoreToolStripMenuItem.Enabled = false;
                xriBackupRestoreToolStripMenuItem.Text += OPEN_MENU_ITEM_SUFFIX;
            }
        }

        /// <summary>
        /// Undoes the open marking and removes the window button; when the form sets rebootNeeded,
        /// the reboot uses the form's own connection, read before disposal.
        /// </summary>
        private void xriBr_FormClosed(object sender, FormClosedEventArgs e) {
            xriBackupRestoreToolStripMenuItem.Enabled = true;
            xriBackupRestoreToolStripMenuItem.Text = xriBackupRestoreToolStripMenuItem.Text.Replace(OPEN_MENU_ITEM_SUFFIX, "");
            XriBackup xriBr = (XriBackup)sender;

            if (xriBr.Tag != null && xriBr.Tag is Button)
            {
                flpWindowButtons.Controls.Remove((Button)xriBr.Tag);
            }

            if (xriBr.rebootNeeded)
            {
                MelderiaConnection connObj = xriBr.Connection;
                xriBr.Dispose();
                RebootSite(connObj, true);
            }
        }

        /// <summary>
        /// Opens the voice prompt manager for the selected connection and marks its menu item open
        /// until the window closes.
        /// </summary>
        private void xriPromptToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MelderiaNetConnection selCon = SelectedConnection;
            if (selCon != null)
            {
                xriPromptToolStripMenuItem.Enabled = false;
                xriPromptToolStripMenuItem.Text += OPEN_MENU_ITEM_SUFFIX;
                XRIVoicePromptManager xriVp = new XRIVoicePromptManager(selCon);
                xriVp.FormClosed += new FormClosedEventHandler(xriVpForm_Closed);
                xriVp.MdiParent = this;
                xriVp.Tag = AddWindowButton(xriVp);
                xriVp.Show();
            }
        }

        /// <summary>
        /// Restores the prompt menu item and removes the window button; no reboot follows this
        /// window.
        /// </summary>
        private void xriVpForm_Closed(object sender, FormClosedEventArgs e)
        {
            xriPromptToolStripMenuItem.Enabled = true;
            xriPromptToolStripMenuItem.Text = xriPromptToolStripMenuItem.Text.Replace(OPEN_MENU_ITEM_SUFFIX, "");
            XRIVoicePromptManager xriVp = (XRIVoicePromptManager)sender;
            if (xriVp.Tag != null && xriVp.Tag is Button)
            {
                flpWindowButtons.Controls.Remove((Button)xriVp.Tag);
            }
        }

        /// <summary>
        /// Opens the firmware form under the same CheckForOpenSettings gate as backup, subscribing
        /// it to UDP traffic.
        /// </summary>
        private void xriFirmwareToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MelderiaNetConnection selCon = SelectedConnection;
            if ((CheckForOpenSettings()) && (selCon != null))
            {
                MelderiaFirmwareForm ffm = new MelderiaFirmwareForm(selCon);
                ffm.Tag = AddWindowButton(ffm);

                ffm.FormClosed += new FormClosedEventHandler(xriFf_FormClosed);
                this.SubscribeToUdp(ffm);
                ffm.MdiParent = this;
                ffm.Show();
                xriFirmwareToolStripMenuItem.Enabled = false;
                xriFirmwareToolStripMenuItem.Text += OPEN_MENU_ITEM_SUFFIX;
            }
        }

        private void xriFf_FormClosed(object sender, FormClosedEventArgs e)
        {
            xriFirmwareToolStripMenuItem.Enabled = true;
            xriFirmwareToolStripMenuItem.Text = xriFirmwareToolStripMenuItem.Text.Replace(OPEN_MENU_ITEM_SUFFIX, "");
            MelderiaFirmwareForm ffm = (MelderiaFirmwareForm)sender;
            ffm.Hide();
            ffm.FormClosed -= ff_FormClosed;
            if (ffm.Tag != null && ffm.Tag is Button)
            {
                flpWindowButtons.Controls.Remove((Button)ffm.Tag);
            }
            // UDP unsubscription and clearing of the UDP process states pair with the
            // SubscribeToUdp call made when the form was opened.
            this.UnsubscribeFromUdp(ffm);
            this.ClearUdpProcessStates();

            // Uses SelectedConnection at close time. When the form chose a firmware upgrade, a
            // modal MelderiaFirmwareUpgradeStatus built from the connection, the chosen file name
            // and the last configuration is shown, and ShowDialog returns only when that dialog
            // closes.
            MelderiaNetConnection connObj = this.SelectedConnection;
            if ((connObj != null) && (ffm.IsFirmwareUpgrade))
            {
                MelderiaFirmwareUpgradeStatus fus = new MelderiaFirmwareUpgradeStatus(connObj.Con, ffm.FirmwareUpgradeFileName, connObj.LastKnownConfiguration, false);
                fus.ShowDialog(this);
                // A successful upgrade disconnects the connection; after a failed upgrade the
                // connection stays and this path does not reapply the role menus.
                if (fus.IsUpgradeSuccessful)
                {
                    connObj.Disconnect();
                }
            }
            else
            {
                // Without an upgrade, the menus are reapplied for CurrentUserRole.
                this.EnableXriMainMenuItems();
            }
        }

        /// <summary>
        /// Opens the site status window, gated by CheckForOpenSettings like backup and firmware,
        /// and marks the menu item open.
        /// </summary>
        private void xriSiteStatusToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MelderiaNetConnection selCon = SelectedConnection;
            if ((CheckForOpenSettings()) && (selCon != null))
            {
                XriSiteStatus xriSs = new XriSiteStatus(selCon);
                xriSs.Tag = AddWindowButton(xriSs);
                xriSs.FormClosed += new FormClosedEventHandler(xriSs_FormClosed);
                xriSs.MdiParent = this;
                xriSs.Show();
                xriSiteStatusToolStripMenuItem.Enabled = false;
                xriSiteStatusToolStripMenuItem.Text += OPEN_MENU_ITEM_SUFFIX;
            }
        }

        private void xriSs_FormClosed(object sender, FormClosedEventArgs e)
        {
            xriSiteStatusToolStripMenuItem.Enabled = true;
            xriSiteStatusToolStripMenuItem.Text = xriSiteStatusToolStripMenuItem.Text.Replace(OPEN_MENU_ITEM_SUFFIX, "");
            Form xriSs = (Form)sender;
            if (xriSs.Tag != null && xriSs.Tag is Button)
            {
                flpWindowButtons.Controls.Remove((Button)xriSs.Tag);
            }
        }

        /// <summary>
        /// Opens the gateway status window for the selected connection, with no
        /// CheckForOpenSettings gate.
        /// </summary>
        private void xriGatewayToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MelderiaNetConnection selCon = SelectedConnection;
            if (selCon != null)
            {
                xriGatewayToolStripMenuItem.Enabled = false;
                xriGatewayToolStripMenuItem.Text += OPEN_MENU_ITEM_SUFFIX;
                XRIGatewayStatus xriGs = new XRIGatewayStatus(selCon);
                xriGs.FormClosed += new FormClosedEventHandler(xriGsForm_Closed);
                xriGs.MdiParent = this;
                xriGs.Tag = AddWindowButton(xriGs);
                xriGs.Show();
            }
        }

        private void xriGsForm_Closed(object sender, FormClosedEventArgs e)
        {
            xriGatewayToolStripMenuItem.Enabled = true;
            xriGatewayToolStripMenuItem.Text = xriGatewayToolStripMenuItem.Text.Replace(OPEN_MENU_ITEM_SUFFIX, "");
            Form xriGs = (Form)sender;
            if (xriGs.Tag != null && xriGs.Tag is Button)
            {
                flpWindowButtons.Controls.Remove((Button)xriGs.Tag);
            }
        }

        /// <summary>
        /// Opens the user role manager without the CheckForOpenSettings gate; the menu item is
        /// marked open after the form is shown.
        /// </summary>
        private void xriUserRoleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MelderiaNetConnection selCon = SelectedConnection;
            if (selCon != null)
            {
                UserRoleManager xriUr = new UserRoleManager(selCon);
                xriUr.Tag = AddWindowButton(xriUr);
                xriUr.FormClosed += new FormClosedEventHandler(xriUr_FormClosed);
                xriUr.MdiParent = this;
                xriUr.Show();
                xriUserRoleToolStripMenuItem.Enabled = false;
                xriUserRoleToolStripMenuItem.Text += OPEN_MENU_ITEM_SUFFIX;
            }
        }

        /// <summary>
        /// All cleanup runs inside the try, so an ObjectDisposedException is written to the console
        /// and any remaining steps are skipped.
        /// </summary>
        private void xriUr_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                xriUserRoleToolStripMenuItem.Enabled = true;
                xriUserRoleToolStripMenuItem.Text = xriUserRoleToolStripMenuItem.Text.Replace(OPEN_MENU_ITEM_SUFFIX, "");
                Form xriUr = (Form)sender;
                if (xriUr.Tag != null && xriUr.Tag is Button)
                {
                    flpWindowButtons.Controls.Remove((Button)xriUr.Tag);
                }
            }
            catch (ObjectDisposedException ode)
            {
                Console.WriteLine("ur_FormClosed - ode : " + ode.ToString());
            }
        }

        /// <summary>
        /// Opens the network configuration window and marks its menu item open before the form is
        /// built.
        /// </summary>
        private void xriNetworkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MelderiaNetConnection selCon = SelectedConnection;
            if (selCon != null)
            {
                xriNetworkToolStripMenuItem.Enabled = false;
                xriNetworkToolStripMenuItem.Text += OPEN_MENU_ITEM_SUFFIX;
                XRINetConfigForm xriNet = new XRINetConfigForm(selCon);
                xriNet.FormClosed += new FormClosedEventHandler(xriNetForm_Closed);
                xriNet.MdiParent = this;
                xriNet.Tag = AddWindowButton(xriNet);
                xriNet.Show();
            }
        }

        private void xriNetForm_Closed(object sender, FormClosedEventArgs e)
        {
            xriNetworkToolStripMenuItem.Enabled = true;
            xriNetworkToolStripMenuItem.Text = xriNetworkToolStripMenuItem.Text.Replace(OPEN_MENU_ITEM_SUFFIX, "");
            XRINetConfigForm xriNet = (XRINetConfigForm)sender;
            if (xriNet.Tag != null && xriNet.Tag is Button)
            {
                flpWindowButtons.Controls.Remove((Button)xriNet.Tag);
            }
            // The network form can ask for a reboot; the form's own connection is read before
            // disposal and used for the reboot.
            if (xriNet.rebootNeeded)
            {
                MelderiaConnection connObj = xriNet.Connection;
                xriNet.Dispose();
                RebootSite(connObj, true);
            }
        }

        /// <summary>
        /// Opens the call log download window, passing false as the second constructor argument.
        /// </summary>
        private void downLoadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MelderiaNetConnection selCon = SelectedConnection;
            if (selCon != null)
            {
                downLoadToolStripMenuItem.Enabled = false;
                downLoadToolStripMenuItem.Text += OPEN_MENU_ITEM_SUFFIX;
                XRICallLog xriCLog = new XRICallLog(selCon, false);
                xriCLog.FormClosed += new FormClosedEventHandler(xriClForm_Closed);
                xriCLog.MdiParent = this;
                xriCLog.Tag = AddWindowButton(xriCLog);
                xriCLog.Show();
            }
        }

        private void xriClForm_Closed(object sender, FormClosedEventArgs e)
        {
            downLoadToolStripMenuItem.Enabled = true;
            downLoadToolStripMenuItem.Text = downLoadToolStripMenuItem.Text.Replace(OPEN_MENU_ITEM_SUFFIX, "");
            XRICallLog xriCl = (XRICallLog)sender;
            if (xriCl.Tag != null && xriCl.Tag is Button)
            {
                flpWindowButtons.Controls.Remove((Button)xriCl.Tag);
            }
        }

        /// <summary>
        /// Asks for confirmation with Yes, No and Cancel; only Yes goes on, and No and Cancel do
        /// nothing.
        /// </summary>
        private void clearCallLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DialogResult dr = MessageBox.Show(this, Translator.Lang.GetString("@Xri_CallLog_Clear_KEY_1"), Translator.Lang.GetString("@Xri_CallLog_Clear_KEY_2"), MessageBoxButtons.YesNoCancel);
            if (dr == DialogResult.Yes)
            {
                MelderiaNetConnection selCon = SelectedConnection;
                if (selCon != null)
                {
                    // Sends a call log clear request on the selected connection's Con and waits
                    // for the reply; a null reply shows no message at all.
                    CyritraTrans nt = new CyritraTrans(selCon.Con);
                    CyritraAirLoggerClear nalc = new CyritraAirLoggerClear();
                    MelderiaNetMsg resp = nt.SendWait(nalc);

                    // The reply must also pass CheckAccess. An acknowledgement shows the
                    // @Xri_CallLog_Clear_KEY_3 message, and any other reply type shows
                    // @Xri_CallLog_Clear_KEY_4.
                    if ((resp != null) && CheckAccess(resp))
                    {
                        if (resp is CyritraAck)
                        {
                            MessageBox.Show(this, Translator.Lang.GetString("@Xri_CallLog_Clear_KEY_3"));
                        }
                        else
                        {
                            MessageBox.Show(this, Translator.Lang.GetString("@Xri_CallLog_Clear_KEY_4"));
                        }
                    }
                }
            }
        }
    }
}
