/*
 * Sets which main-menu items are enabled for each user role, and opens and closes the windows
 * launched from some of those items. Each Set…RoleMenu method walks the top-level items of
 * menuStrip1 and matches items by reference. It sets Enabled from its isEnabled argument, combined
 * with the selected control's failover role and state and, for the admin role, the selected
 * connection's feature flags. An item whose text carries OPEN_MENU_ITEM_SUFFIX is treated as
 * having its window open: click handlers append the suffix and disable the item, and FormClosed
 * handlers strip the suffix, re-enable the item and remove the window's button from
 * flpWindowButtons. A lock-guarded collection, openUploadDownloadProcesses, records which
 * upload/download types are in progress, fed by the UploadDownloadStateChange event of forms that
 * implement IUploadDownload.
 */
using System;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using SytaDor;
using SytaDor.Connections;
using SytaDor.Failover;
using SollaTra.Fgps.TrackingWindow;
using SollaTra.SiteDashboard;
using CPFormsControlsLib;
using CPFormsControlsLib.FileUpload;
using CPFormsControlsLib.UserHealthTool;

namespace SollaTra
{
    public partial class Main : Form, IMainFrm
    {
        #region Account / Role Methods

        /// <summary>
        /// Account role: only the Logs menu follows isEnabled, and Disconnect, Windows and Help are
        /// forced on. Every other top-level item is not touched and keeps whatever Enabled value an
        /// earlier call gave it.
        /// </summary>
        private void SetAccountRoleMenu(bool isEnabled)
        {
            // menuStrip1.Items can also hold items that are not ToolStripMenuItem. The 'as' cast
            // yields null for them, so they are skipped unchanged.
            foreach (var item in menuStrip1.Items)
            {
                var toolStripMenuItem = item as ToolStripMenuItem;
                if (toolStripMenuItem != null)
                {
                    // Items with an empty Name are skipped and keep their current Enabled value;
                    // every role method below applies the same filter.
                    if (toolStripMenuItem.Name.Length > 0)
                    {
                        if (toolStripMenuItem == logsToolStripMenuItem)
                        {
                            logsToolStripMenuItem.Enabled = isEnabled;

                            foreach (ToolStripItem subItem in toolStripMenuItem.DropDownItems)
                            {
                                if (subItem.Name.Length > 0)
                                {
                                    // Only these two log entries follow isEnabled. For example,
                                    // with isEnabled true, Air Time and FGPS historical logging
                                    // are enabled and every other named Logs entry is disabled;
                                    // with isEnabled false, all of them end up disabled.
                                    if (subItem == airTimeLogsToolStripMenuItem || subItem == fgpsHistoricalDataLoggingToolStripMenuItem)
                                    {
                                        subItem.Enabled = isEnabled;
                                    }
                                    else
                                    {
                                        subItem.Enabled = false;
                                    }
                                }
                            }
                        }
                        else if (toolStripMenuItem == disconnectToolStripMenuItem1 || toolStripMenuItem == windowsToolStripMenuItem ||
                            toolStripMenuItem == helpToolStripMenuItem)
                        {
                            // These three stay enabled whatever isEnabled is, so the account role
                            // can still disconnect, switch windows and reach Help.
                            toolStripMenuItem.Enabled = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Monitor role: Logs, Fault, Site Control and Settings each allow only a short list of
        /// entries, Network is always off, and every other named top-level item follows isEnabled
        /// unless its window is open. Unlike the account and admin methods, Disconnect, Windows and
        /// Help are not special-cased here, so they fall into the last branch and follow isEnabled.
        /// </summary>
        private void SetMonitorRoleMenu(bool isEnabled)
        {
            foreach (var item in menuStrip1.Items)
            {
                var toolStripMenuItem = item as ToolStripMenuItem;
                if (toolStripMenuItem != null)
                {
                    if (toolStripMenuItem.Name.Length > 0)
                    {
                        if (toolStripMenuItem == logsToolStripMenuItem)
                        {
                            logsToolStripMenuItem.Enabled = isEnabled;

                            foreach (ToolStripItem subItem in toolStripMenuItem.DropDownItems)
                            {
                                if (subItem.Name.Length > 0)
                                {
                                    // Air Time logs are never available to the monitor role, even
                                    // when isEnabled is true.
                                    if (subItem == airTimeLogsToolStripMenuItem)
                                    {
                                        subItem.Enabled = false;
                                    }
                                    else if (subItem.Text.EndsWith(OPEN_MENU_ITEM_SUFFIX))
                                    {
                                        subItem.Enabled = false;
                                    }
                                    else
                                    {
                                        subItem.Enabled = isEnabled;
                                    }
                                }
                            }
                        }
                        else if (toolStripMenuItem == realTimeDisplayToolStripMenuItem)
                        {
                            // Real-time display follows isEnabled only when its window is not
                            // already open.
                            if (toolStripMenuItem.Text.EndsWith(OPEN_MENU_ITEM_SUFFIX))
                            {
                                toolStripMenuItem.Enabled = false;
                            }
                            else
                            {
                                toolStripMenuItem.Enabled = isEnabled;
                            }
                        }
                        else if (toolStripMenuItem == faultToolStripMenuItem)
                        {
                            // The Fault menu itself follows isEnabled. Inside it, only Management
                            // and Notification can be enabled, and each only while its own window
                            // is closed.
                            faultToolStripMenuItem.Enabled = isEnabled;

                            foreach (ToolStripItem subItem in toolStripMenuItem.DropDownItems)
                            {
                                if (subItem.Name.Length > 0)
                                {
                                    if (subItem == managementStripMenuItem || subItem == notificationStripMenuItem)
                                    {
                                        if (subItem.Text.EndsWith(OPEN_MENU_ITEM_SUFFIX))
                                        {
                                            subItem.Enabled = false;
                                        }
                                        else
                                        {
                                            subItem.Enabled = isEnabled;
                                        }
                                    }
                                    else
                                    {
                                        subItem.Enabled = false;
                                    }
                                }
                            }
                        }
                        else if (toolStripMenuItem == networkToolStripMenuItem)
                        {
                            // Network stays disabled for the monitor role regardless of isEnabled.
                            toolStripMenuItem.Enabled = false;
                        }
                        else if (toolStripMenuItem == siteControlToolStripMenuItem)
                        {
                            // Under Site Control, only Status and Find User can be enabled for
                            // this role. Every other named entry, including reboot and upload, is
                            // forced off.
                            siteControlToolStripMenuItem.Enabled = isEnabled;

                            foreach (ToolStripItem subItem in toolStripMenuItem.DropDownItems)
                            {
                                if (subItem.Name.Length > 0)
                                {
                                    if (subItem == statusToolStripMenuItem || subItem == findUserToolStripMenuItem)
                                    {
                                        if (subItem.Text.EndsWith(OPEN_MENU_ITEM_SUFFIX))
                                        {
                                            subItem.Enabled = false;
                                        }
                                        else
                                        {
                                            subItem.Enabled = isEnabled;
                                        }
                                    }
                                    else
                                    {
                                        subItem.Enabled = false;
                                    }
                                }
                            }
                        }
                        else if (toolStripMenuItem == settingsToolStripMenuItem)
                        {
                            // Under Settings, only Configuration, Multi-Site and Features are
                            // available to the monitor role, and only while their windows are
                            // closed.
                            settingsToolStripMenuItem.Enabled = isEnabled;
                            
                            foreach (ToolStripItem subItem in toolStripMenuItem.DropDownItems)
                            {
                                if (subItem.Name.Length > 0)
                                {
                                    if (subItem == configurationToolStripMenuItem || subItem == multiSiteToolStripMenuItem || subItem == featuresToolStripMenuItem)
                                    {
                                        if (subItem.Text.EndsWith(OPEN_MENU_ITEM_SUFFIX))
                                        {
                                            subItem.Enabled = false;
                                        }
                                        else
                                        {
                                            subItem.Enabled = isEnabled;
                                        }
                                    }
                                    else
                                    {
                                        subItem.Enabled = false;
                                    }
                                }
                            }
                        }
                        else
                        { 
                            // Fallback for every other named top-level item: disabled while its
                            // window is open, otherwise it follows isEnabled.
                            if (toolStripMenuItem.Text.EndsWith(OPEN_MENU_ITEM_SUFFIX))
                            {
                                toolStripMenuItem.Enabled = false;
                            }
                            else
                            {
                                toolStripMenuItem.Enabled = isEnabled;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Manager role: Logs and Site Control get per-entry rules, and every other named top-level
        /// item takes the open-window/isEnabled fallback. The Switch To entry ignores isEnabled;
        /// its text and state come only from selectedControlRole and selectedControlState.
        /// </summary>
        private void SetManagerRoleMenu(bool isEnabled)
        {
            foreach (var item in menuStrip1.Items)
            {
                var toolStripMenuItem = item as ToolStripMenuItem;
                if (toolStripMenuItem != null)
                {
                    if (toolStripMenuItem.Name.Length > 0)
                    {
                        if (toolStripMenuItem == logsToolStripMenuItem)
                        {
                            logsToolStripMenuItem.Enabled = isEnabled;

                            foreach (ToolStripItem subItem in toolStripMenuItem.DropDownItems)
                            {
                                if (subItem.Name.Length > 0)
                                {
                                    // As for the monitor role, Air Time logs are always off here.
                                    if (subItem == airTimeLogsToolStripMenuItem)
                                    {
                                        subItem.Enabled = false;
                                    }
                                    else if (subItem.Text.EndsWith(OPEN_MENU_ITEM_SUFFIX))
                                    {
                                        subItem.Enabled = false;
                                    }
                                    else
                                    {
                                        subItem.Enabled = isEnabled;
                                    }
                                }
                            }
                        }
                        else if (toolStripMenuItem == siteControlToolStripMenuItem)
                        {
                            siteControlToolStripMenuItem.Enabled = isEnabled;

                            foreach (ToolStripItem subItem in toolStripMenuItem.DropDownItems)
                            {
                                if (subItem.Name.Length > 0)
                                {
                                    // These four Site Control entries follow isEnabled when their
                                    // windows are closed. Compared with the monitor role, this
                                    // adds Reboot and User Health.
                                    if (subItem == statusToolStripMenuItem || subItem == findUserToolStripMenuItem ||
                                        subItem == rebootToolStripMenuItem || subItem == userHealthToolStripMenuItem)
                                    {
                                        if (subItem.Text.EndsWith(OPEN_MENU_ITEM_SUFFIX))
                                        {
                                            subItem.Enabled = false;
                                        }
                                        else
                                        {
                                            subItem.Enabled = isEnabled;
                                        }
                                    }
                                    else if (subItem == switchToToolStripMenuItem)
                                    {
                                        // A role value outside these three cases leaves the item's
                                        // text and Enabled exactly as they were.
                                        switch (selectedControlRole)
                                        {
                                            // On the primary the item only shows the primary label
                                            // and is always disabled.
                                            case FailoverRole.PRIMARY:
                                                switchToToolStripMenuItem.Text =
                                                    Translator.Lang.GetString("@Main_KEY_86");
                                                switchToToolStripMenuItem.Enabled = false;
                                                break;

                                            case FailoverRole.Standby:
                                                this.switchToToolStripMenuItem.Text =
                                                    Translator.Lang.GetString("@Main_KEY_87");
                                                // Standby: the switch is offered only while the
                                                // control is Active. For example, Standby plus
                                                // Inactive gives a disabled item.
                                                if (selectedControlState == FailoverState.Active)
                                                {
                                                    switchToToolStripMenuItem.Enabled = true;
                                                }
                                                else
                                                {
                                                    switchToToolStripMenuItem.Enabled = false;
                                                }
                                                break;

                                            // Secondary follows the same Active-only rule as
                                            // Standby, with its own label.
                                            case FailoverRole.SECONDARY:
                                                this.switchToToolStripMenuItem.Text =
                                                    Translator.Lang.GetString("@Main_KEY_88");
                                                if (selectedControlState == FailoverState.Active)
                                                {
                                                    switchToToolStripMenuItem.Enabled = true;
                                                }
                                                else
                                                {
                                                    switchToToolStripMenuItem.Enabled = false;
                                                }
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        subItem.Enabled = false;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Fallback for the remaining named top-level items, which here include
                            // Disconnect, Windows and Help.
                            if (toolStripMenuItem.Text.EndsWith(OPEN_MENU_ITEM_SUFFIX))
                            {
                                toolStripMenuItem.Enabled = false;
                            }
                            else
                            {
                                toolStripMenuItem.Enabled = isEnabled;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Admin role: on top of isEnabled, the rules look at the connection's 11/12/14 feature
        /// flags and at the failover pair. A non-primary control in the Inactive state mostly loses
        /// the items that change the site. The open-window check here uses Contains, so the suffix
        /// counts anywhere in the text.
        /// </summary>
        private void SetAdminRoleMenu(bool isEnabled)
        {
            // SelectedConnection is read once, so every check in this pass sees the same
            // connection. A null value leaves several items below unchanged instead of setting
            // them.
            var selectedConnection = SelectedConnection;

            // Iterates as ToolStripItem and filters with 'as' below, so items that are not menu
            // items are skipped.
            foreach (ToolStripItem item in menuStrip1.Items)
            {
                var toolStripMenuItem = item as ToolStripMenuItem;
                if (toolStripMenuItem != null)
                {
                    if (toolStripMenuItem.Name.Length > 0)
                    {
                        if (toolStripMenuItem == sitedashboardToolStripMenuItem)
                        {
                            // The dashboard item only needs its window closed; it is not gated on
                            // connection features or failover state.
                            if (toolStripMenuItem.Text.Contains(OPEN_MENU_ITEM_SUFFIX))
                            {
                                toolStripMenuItem.Enabled = false;
                            }
                            else
                            {
                                toolStripMenuItem.Enabled = isEnabled;
                            }
                        }
                        else if (toolStripMenuItem == realTimeDisplayToolStripMenuItem)
                        {
                            if (toolStripMenuItem.Text.Contains(OPEN_MENU_ITEM_SUFFIX))
                            {
                                toolStripMenuItem.Enabled = false;
                            }
                            else
                            {
                                // With no selected connection and no open window, the real-time
                                // display item is not assigned at all and keeps its previous
                                // state.
                                if (selectedConnection != null)
                                {
                                    // A connection without the 11 and 12 feature sets has no
                                    // failover check applied; the item simply follows isEnabled.
                                    if (!selectedConnection.IsSupport11Features &&
                                        !selectedConnection.IsSupport12Features)
                                    {
                                        toolStripMenuItem.Enabled = isEnabled;
                                    }
                                    else
                                    {
                                        // Example: SECONDARY with Inactive gives disabled even
                                        // when isEnabled is true, while PRIMARY with Inactive, or
                                        // any role with Active, gives isEnabled.
                                        if (selectedControlRole != FailoverRole.PRIMARY &&
                                             selectedControlState == FailoverState.Inactive)
                                        {
                                            toolStripMenuItem.Enabled = false;
                                        }
                                        else
                                        {
                                            toolStripMenuItem.Enabled = isEnabled;
                                        }
                                    }
                                }
                            }
                        }
                        else if (toolStripMenuItem == faultToolStripMenuItem)
                        {
                            // Fault has no open-window check. With no connection it is left
                            // unchanged, and a connection lacking both 11 and 12 features disables
                            // it outright.
                            if (selectedConnection != null)
                            {
                                if (!selectedConnection.IsSupport11Features &&
                                    !selectedConnection.IsSupport12Features)
                                {
                                    toolStripMenuItem.Enabled = false;
                                }
                                else
                                {
                                    if (selectedControlRole != FailoverRole.PRIMARY &&
                                        selectedControlState == FailoverState.Inactive)
                                    {
                                        toolStripMenuItem.Enabled = false;
                                    }
                                    else
                                    {
                                        toolStripMenuItem.Enabled = isEnabled;
                                    }
                                }
                            }
                        }
                        else if (toolStripMenuItem == siteControlToolStripMenuItem)
                        {
                            // Site Control itself follows isEnabled. Named entries that match none
                            // of the branches below are not touched.
                            toolStripMenuItem.Enabled = isEnabled;

                            foreach (ToolStripItem subItem in toolStripMenuItem.DropDownItems)
                            {
                                if (subItem.Name.Length > 0)
                                {
                                    // Find User uses the same feature and failover gates as Fault,
                                    // and is also kept off while its window is open.
                                    if (subItem == findUserToolStripMenuItem)
                                    {
                                        if (selectedConnection != null)
                                        {
                                            if (!selectedConnection.IsSupport11Features &&
                                                !selectedConnection.IsSupport12Features)
                                            {
                                                subItem.Enabled = false;
                                            }
                                            else
                                            {
                                                if (selectedControlRole != FailoverRole.PRIMARY &&
                                                     selectedControlState == FailoverState.Inactive)
                                                {
                                                    subItem.Enabled = false;
                                                }
                                                else if (subItem.Text.Contains(OPEN_MENU_ITEM_SUFFIX) && isEnabled != false)
                                                {
                                                    subItem.Enabled = false;
                                                }
                                                else
                                                {
                                                    subItem.Enabled = isEnabled;
                                                }
                                            }
                                        }
                                    }
                                    else if (subItem == uploadToolStripMenuItem ||
                                             subItem == statusToolStripMenuItem ||
                                             subItem == userRolesToolStripMenuItem)

                                    {
                                        // Upload, Status and User Roles lose most of their
                                        // function on an inactive non-primary control. The
                                        // exception is Upload on a 12-feature connection, which
                                        // stays usable for the properties-change file only.
                                        if (selectedControlRole != FailoverRole.PRIMARY &&
                                            selectedControlState == FailoverState.Inactive)
                                        {
                                            // When there is no selected connection, this test is
                                            // false and control goes to the else branch, the same
                                            // as for a 12-feature connection.
                                            if (selectedConnection != null &&
                                                !selectedConnection.IsSupport12Features)
                                            {
                                                subItem.Enabled = false;
                                            }
                                            else
                                            {
                                                // Upload is forced on here whatever isEnabled is,
                                                // but its drop-down is narrowed to the single
                                                // properties-change entry.
                                                if (subItem == uploadToolStripMenuItem)
                                                {
                                                    subItem.Enabled = true;

                                                    // Upload's own drop-down is walked here; its entries
                                                    // are not reached by the outer loop.
                                                    var recordsToolStripMenuItem =
                                                        subItem as ToolStripMenuItem;
                                                    foreach (ToolStripItem subToolStripMenuItem in
                                                        recordsToolStripMenuItem.DropDownItems)
                                                    {
                                                        if (subToolStripMenuItem ==
                                                            propertiesChangeFileToolStripMenuItem)
                                                        {
                                                            // The click handler appends the suffix to the
                                                            // property-change item while its window is open.
                                                            if (subToolStripMenuItem.Text
                                                                .EndsWith(OPEN_MENU_ITEM_SUFFIX))
                                                            {
                                                                subToolStripMenuItem.Enabled =
                                                                    false;
                                                            }
                                                            else
                                                            {
                                                                subToolStripMenuItem.Enabled = true;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // Every other Upload entry is disabled in this
                                                            // state.
                                                            subToolStripMenuItem.Enabled = false;
                                                        }
                                                    }
                                                }
                                                else //It's other buttons on the menu that are disabled when FB is active.
                                                {
                                                    subItem.Enabled = false;
                                                }
                                            }
                                        }
                                    else if (subItem.Text.Contains(OPEN_MENU_ITEM_SUFFIX) && isEnabled != false)
                                        {
                                            subItem.Enabled = false;
                                        }

                                        else
                                        {
                                            subItem.Enabled = isEnabled;
                                        }
                                    }
                                    else if (subItem == switchToToolStripMenuItem)
                                    {
                                        // Unlike the other entries, Switch To is disabled if
                                        // either condition holds. For example, STANDBY with
                                        // Inactive is off, PRIMARY with Active is off, and STANDBY
                                        // with Active follows the open-window and isEnabled
                                        // checks.
                                        if (selectedControlRole == FailoverRole.PRIMARY ||
                                            selectedControlState == FailoverState.Inactive)
                                        {
                                            subItem.Enabled = false;
                                        }
                                        else if (subItem.Text.Contains(OPEN_MENU_ITEM_SUFFIX) && isEnabled != false)
                                        {
                                            subItem.Enabled = false;
                                        }
                                        else
                                        {
                                            subItem.Enabled = isEnabled;
                                        }

                                    }
                                    else if (subItem == userHealthToolStripMenuItem)
                                    {
                                        // User Health is off whenever the control is Inactive,
                                        // whatever its role, and also when the connection is
                                        // missing or lacks the 14 feature set.
                                        if (selectedControlState == FailoverState.Inactive)
                                        {
                                            subItem.Enabled = false;
                                        }
                                        else if (selectedConnection == null ||
                                                 !selectedConnection.IsSupports14Features)
                                        {
                                            subItem.Enabled = false;
                                        }
                                        else if (subItem.Text.Contains(OPEN_MENU_ITEM_SUFFIX) && isEnabled != false)
                                        {
                                            subItem.Enabled = false;
                                        }
                                        else
                                        {
                                            // When every gate passes, this entry is set to true
                                            // directly rather than to isEnabled. A call with
                                            // isEnabled false therefore still enables it, for
                                            // example on an active, 14-capable connection with its
                                            // window closed.
                                            subItem.Enabled = true;
                                        }
                                    }
                                }
                            }
                        }
                        else if (toolStripMenuItem == settingsToolStripMenuItem)
                        {
                            toolStripMenuItem.Enabled = isEnabled;

                            foreach (ToolStripItem subItem in toolStripMenuItem.DropDownItems)
                            {
                                if (subItem.Name.Length > 0)
                                {
                                    // Configuration, Users and Multi-Site are disabled on an
                                    // inactive non-primary control. Other named Settings entries
                                    // skip that check and use only the open-window/isEnabled rule
                                    // below.
                                    if (subItem == configurationToolStripMenuItem || subItem == usersToolStripMenuItem ||
                                        subItem == multiSiteToolStripMenuItem)
                                    {
                                        if (selectedControlRole != FailoverRole.PRIMARY &&
                                            selectedControlState == FailoverState.Inactive)
                                        {
                                            subItem.Enabled = false;
                                        }
                                        else if (subItem.Text.Contains(OPEN_MENU_ITEM_SUFFIX) && isEnabled != false)
                                        {
                                            subItem.Enabled = false;
                                        }
                                        else
                                        {
                                            subItem.Enabled = isEnabled;
                                        }
                                    }
                                    else if (subItem.Text.Contains(OPEN_MENU_ITEM_SUFFIX) && isEnabled != false)
                                    {
                                        subItem.Enabled = false;
                                    }
                                    else
                                    {
                                        subItem.Enabled = isEnabled;
                                    }
                                }
                            }
                        }
                        else if (toolStripMenuItem == disconnectToolStripMenuItem1 ||
                            toolStripMenuItem == windowsToolStripMenuItem || toolStripMenuItem == helpToolStripMenuItem)
                        {
                            toolStripMenuItem.Enabled = true;
                        }
                        else if (toolStripMenuItem.Text.Contains(OPEN_MENU_ITEM_SUFFIX))
                        {
                            toolStripMenuItem.Enabled = false;
                        }
                        else
                        {
                            toolStripMenuItem.Enabled = isEnabled;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens the properties-file upload as an MDI child. It does this only when
        /// CheckForOpenSettings returns true and a connection is selected; otherwise the click does
        /// nothing.
        /// </summary>
        private void propertiesChangeFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var selectedConnection = SelectedConnection;
            if (CheckForOpenSettings() && selectedConnection != null)
            {
                // The window receives the connection and the MELDERIA version taken from the last known
                // info. LastKnownMelderiaInfo must be non-null here, or this line throws.
                var upload = new MelderiaPropertiesFileUpload(selectedConnection.Con,
                    (ulong)selectedConnection.LastKnownMelderiaInfo.GetMelderiaVersionLong);
                // AddWindowButton's result is kept in Tag so the close handler can remove that
                // button from flpWindowButtons.
                var window = AddWindowButton(upload);
                upload.Tag = window;
                // The close handler is attached before Show, so closing the window always restores
                // the menu item and handles reboot/disconnect.
                upload.FormClosed += propertiesChangeFileToolStripMenuItem_FormClosed;
                // As an MDI child shown with Show, the window is non-modal and this method returns
                // while it stays open.
                upload.MdiParent = this;
                upload.Show();
                // Disabling the item and adding the suffix marks the window as open.
                // SetAdminRoleMenu reads that suffix to keep the item disabled on later passes.
                propertiesChangeFileToolStripMenuItem.Enabled = false;
                propertiesChangeFileToolStripMenuItem.Text += OPEN_MENU_ITEM_SUFFIX;
            }
        }

        /// <summary>
        /// Reverses the click handler's marking. It then either disconnects (reboot required) or
        /// turns the main menu back on.
        /// </summary>
        private void propertiesChangeFileToolStripMenuItem_FormClosed(object sender, FormClosedEventArgs e)
        {
            propertiesChangeFileToolStripMenuItem.Enabled = true;
            propertiesChangeFileToolStripMenuItem.Text =
                propertiesChangeFileToolStripMenuItem.Text.Replace(OPEN_MENU_ITEM_SUFFIX, "");

            // The direct cast assumes the sender is the upload form; this handler is attached only
            // to MelderiaPropertiesFileUpload instances.
            var upload = (MelderiaPropertiesFileUpload) sender;
            // The Button check guards against a Tag that was never set or holds something else; in
            // that case no button is removed.
            if (upload.Tag != null && upload.Tag is Button)
            {
                flpWindowButtons.Controls.Remove((Button) upload.Tag);
            }

            // If the uploaded properties need a reboot, the menu is switched off and the selected
            // connection is dropped. Otherwise the menu is simply re-enabled.
            if (upload.IsRebootRequired)
            {
                // The menu is disabled before Disconnect, so the user cannot start new actions on
                // a connection that is being closed.
                ToggleMainMenuStatePreserveX(false);
                var selectedConnection = SelectedConnection;
                if (selectedConnection != null)
                {
                    selectedConnection.Disconnect();
                }
            }
            else
            {
                ToggleMainMenuStatePreserveX(true);
            }
        }

        /// <summary>
        /// Sends a reset-configuration request and then closes the connection. A null connection
        /// makes this a no-op.
        /// </summary>
        private void FactoryDefaultMelderiaConfiguration(MelderiaConnection con)
        {
            if (con != null)
            {
                var transaction = new CyritraTrans(con);
                var cyritraResetConfiguration = new CyritraResetConfiguration();
                cyritraResetConfiguration.ResetFlags = 1;
                // Disconnect is called only after SendWait returns, so the reset request goes out
                // over the still-open connection.
                transaction.SendWait(cyritraResetConfiguration);

                con.Disconnect();
            }
        }

        /// <summary>
        /// Factory-resets the selected site after a Yes/No/Cancel confirmation. Only Yes proceeds;
        /// No and Cancel both leave the site untouched.
        /// </summary>
        private void resetSiteConfigurationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var con = SelectedConnection;
            if (con != null)
            {
                var strBldr = new StringBuilder();
                strBldr.Append(Translator.Lang.GetString("@Main_KEY_89"));

                var result = MessageBox.Show(this, strBldr.ToString(), Translator.Lang.GetString("@Main_KEY_90"),
                    MessageBoxButtons.YesNoCancel);

                if (result == DialogResult.Yes)
                {
                    // Passes con.Con, the underlying connection object that
                    // FactoryDefaultMelderiaConfiguration builds its transaction on.
                    FactoryDefaultMelderiaConfiguration(con.Con);
                }
            }
        }

        /// <summary>
        /// Exposes the stored local address with no validation; null is accepted and stored as is.
        /// </summary>
        public IPAddress LocalIpAddress
        {
            get { return localIpAddress; }
            set { localIpAddress = value; }
        }

        /// <summary>
        /// Public event handler that copies the event's upload/download type and in-progress flag
        /// into the shared tracking set.
        /// </summary>
        public void HandleUploadDownloadInProgress(object sender, UploadDownloadStateChangedEventArgs e)
        {
            SetUdpProcessState(e.UdType, e.IsUploadingDownloading);
        }

        /// <summary>
        /// Reports whether one specific upload/download type is in progress. The lock is released
        /// only if Monitor.Enter actually took it, which the lockTaken flag records.
        /// </summary>
        private bool IsUploadDownloadProcessOpen(UploadDownloadType udType)
        {
            bool isOpen = false;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(openUploadDownloadProcesses, ref lockTaken);
                isOpen = openUploadDownloadProcesses.Contains(udType);
            }
            finally
            {
                if (lockTaken) Monitor.Exit(openUploadDownloadProcesses);
            }

            return isOpen;
        }

        /// <summary>
        /// Public overload that answers whether any upload/download of any type is in progress, by
        /// checking for a non-zero count under the same lock.
        /// </summary>
        public bool IsUploadDownloadProcessOpen()
        {
            var count = 0;
            var lockTaken = false;
            try
            {
                Monitor.Enter(openUploadDownloadProcesses, ref lockTaken);
                count = openUploadDownloadProcesses.Count;
            }
            finally
            {
                if (lockTaken) Monitor.Exit(openUploadDownloadProcesses);
            }

            return count > 0;
        }

        /// <summary>
        /// Adds the type when isOpen is true and removes it when isOpen is false, all under the
        /// shared lock, so concurrent event raisers cannot corrupt the collection.
        /// </summary>
        private void SetUdpProcessState(UploadDownloadType udType, bool isOpen)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(openUploadDownloadProcesses, ref lockTaken);
                if (isOpen)
                {
                    // The Contains check keeps at most one entry per type. For example, two 'open'
                    // events for the same type still leave one entry, and a single 'closed' event
                    // clears it, so the count drops back to zero.
                    if (!openUploadDownloadProcesses.Contains(udType))
                    {
                        openUploadDownloadProcesses.Add(udType);
                    }
                }
                else
                {
                    openUploadDownloadProcesses.Remove(udType);
                }
            }
            finally
            {
                if (lockTaken) Monitor.Exit(openUploadDownloadProcesses);
            }
        }

        /// <summary>
        /// Drops every recorded upload/download state at once under the same lock.
        /// </summary>
        private void ClearUdpProcessStates()
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(openUploadDownloadProcesses, ref lockTaken);
                openUploadDownloadProcesses.Clear();
            }
            finally
            {
                if (lockTaken) Monitor.Exit(openUploadDownloadProcesses);
            }
        }

        /// <summary>
        /// Forms that do not implement IUploadDownload are ignored. For forms that do, their
        /// progress events start feeding openUploadDownloadProcesses.
        /// </summary>
        private void SubscribeToUdp(Form form)
        {
            var iud = form as IUploadDownload;
            if (iud != null)
            {
                iud.UploadDownloadStateChange += HandleUploadDownloadInProgress;
            }
        }

        /// <summary>
        /// Counterpart to SubscribeToUdp. Without it, the handler stays attached and a closed form
        /// could still change the tracked state.
        /// </summary>
        private void UnsubscribeFromUdp(Form form)
        {
            var iud = form as IUploadDownload;
            if (iud != null)
            {
                iud.UploadDownloadStateChange -= HandleUploadDownloadInProgress;
            }
        }

        /// <summary>
        /// Opens User Health as a modal dialog owned by this form, but only when
        /// CheckForOpenSettings passes and a connection is selected.
        /// </summary>
        private void userHeathToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var con = SelectedConnection;
            if (CheckForOpenSettings() && con != null)
            {
                var uht = new UserHealthTool(con, con.LastKnownSiteNum);
                var window = AddWindowButton(uht);
                uht.Tag = window;
                uht.FormClosed += ut_FormClosed;
                uht.Owner = this;
                uht.StartPosition = FormStartPosition.CenterParent;
                // The menu item is marked before ShowDialog because ShowDialog blocks until the
                // dialog closes. ut_FormClosed has already cleared the marking by the time
                // ShowDialog returns.
                userHealthToolStripMenuItem.Enabled = false;
                userHealthToolStripMenuItem.Text += OPEN_MENU_ITEM_SUFFIX;
                uht.ShowDialog();
            }
        }

        /// <summary>
        /// Clears the open marking on the User Health item and removes its window button. It uses
        /// the same Tag/Button check as the other close handlers.
        /// </summary>
        private void ut_FormClosed(object sender, FormClosedEventArgs e)
        {
            userHealthToolStripMenuItem.Text = userHealthToolStripMenuItem.Text.Replace(OPEN_MENU_ITEM_SUFFIX, "");
            userHealthToolStripMenuItem.Enabled = true;
            var uht = (UserHealthTool) sender;
            if (uht.Tag != null && uht.Tag is Button)
            {
                flpWindowButtons.Controls.Remove((Button) uht.Tag);
            }
        }

        #endregion

        #region Fgps Methods

        /// <summary>
        /// Menu entry point: opens or focuses the FGPS tracking window without preselecting a
        /// repeater.
        /// </summary>
        private void fastGPSTrackingWindowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowFgpsTrackingWindow();
        }

        /// <summary>
        /// Keeps a single tracking window in fgpsTrackingWindow. The first call creates it, and
        /// later calls re-focus it and optionally switch its selected repeater/slot. Calls from
        /// other threads are re-posted with BeginInvoke, so they return before the window appears.
        /// </summary>
        private void ShowFgpsTrackingWindow(int repeaterId = -1, int slotId = -1)
        {
            if (InvokeRequired)
            {
                MethodInvoker launchFgpsTrackingWindowDlgt = () => ShowFgpsTrackingWindow(repeaterId, slotId);
                BeginInvoke(launchFgpsTrackingWindowDlgt);
            }
            else
            {
                if (fgpsTrackingWindow == null)
                {
                    var uniConn = SelectedConnection;
                    if (uniConn != null)
                    {
                        // A repeaterId of -1, the default, means no preselection. For example, (5,
                        // 2) opens the window on repeater 5, slot 2, while () uses the plain
                        // constructor.
                        if (repeaterId > -1)
                            fgpsTrackingWindow = new MelderiaFgpsRchTrackingForm(this, uniConn, repeaterId, slotId);
                        else
                            fgpsTrackingWindow = new MelderiaFgpsRchTrackingForm(this, uniConn);
                        // The window button is stored in Tag so fgpsTrackingWindow_FormClosed can
                        // remove it.
                        fgpsTrackingWindow.Tag = AddWindowButton(fgpsTrackingWindow);
                        fgpsTrackingWindow.MdiParent = this;
                        fgpsTrackingWindow.FormClosed += fgpsTrackingWindow_FormClosed;
                        fgpsTrackingWindow.StartPosition = FormStartPosition.CenterParent;
                        fgpsTwToolStripMenuItem.Enabled = false;
                        fgpsTwToolStripMenuItem.Text += OPEN_MENU_ITEM_SUFFIX;
                        fgpsTrackingWindow.Show();
                    }
                }
                else
                {
                    // An existing window is switched only when a repeater is given. It is then
                    // restored from minimized or maximized and brought to the front.
                    if (repeaterId > -1)
                        fgpsTrackingWindow.SwitchSelectedRch(repeaterId, slotId);
                    fgpsTrackingWindow.WindowState = FormWindowState.Normal;
                    fgpsTrackingWindow.BringToFront();
                }
            }
        }

        /// <summary>
        /// Un-marks the menu item and removes the button, then clears the field so the next
        /// ShowFgpsTrackingWindow call builds a new window.
        /// </summary>
        private void fgpsTrackingWindow_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (fgpsTrackingWindow != null)
            {
                fgpsTwToolStripMenuItem.Enabled = true;
                fgpsTwToolStripMenuItem.Text =
                    fgpsTwToolStripMenuItem.Text.Replace(OPEN_MENU_ITEM_SUFFIX, "");

                if (fgpsTrackingWindow.Tag != null && fgpsTrackingWindow.Tag is Button)
                    flpWindowButtons.Controls.Remove((Button) fgpsTrackingWindow.Tag);
            }
            // The field is reset even when it was already null, so the single-instance check
            // always starts clean after a close.
            fgpsTrackingWindow = null;
        }

        #endregion

        /// <summary>
        /// Shows the site dashboard as a single MDI child, creating it on first call and restoring
        /// it when minimized. Calls from other threads are re-posted with BeginInvoke and return at
        /// once.
        /// </summary>
        private void LoadXriSiteDashBoard()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(LoadXriSiteDashBoard));
                return;
            }

            xriDisconnectToolStripMenuItem.Enabled = true; //Added to enable disconnect before share dash8board panel

            // Creation and restore both depend on CheckForOpenSettings; the Disconnect item above
            // is enabled either way.
            if (CheckForOpenSettings())
            {
                if (siteDashboard == null)
                {
                    siteDashboard = new SiteDashboardForm(this, netConnMgr);
                    siteDashboard.StartPosition = FormStartPosition.Manual;
                    var window = AddWindowButton(siteDashboard);
                    siteDashboard.Tag = window;
                    siteDashboard.FormClosed += siteDashboard_FormClosed;
                    siteDashboard.MdiParent = this;
                    siteDashboard.Show();
                    xriSiteDashboardToolStripMenuItem.Enabled = false;
                    // The Contains check stops the suffix being appended twice, since
                    // SetXRIMainMenuItem can add it to the same item independently.
                    if (!xriSiteDashboardToolStripMenuItem.Text.Contains(OPEN_MENU_ITEM_SUFFIX))
                        xriSiteDashboardToolStripMenuItem.Text += OPEN_MENU_ITEM_SUFFIX;

                }
                else if (siteDashboard.WindowState == FormWindowState.Minimized)
                {
                    siteDashboard.WindowState = FormWindowState.Normal;
                }
            }
        }

        /// <summary>
        /// Switches between the standard and XRI menu strips. Invoke is used rather than
        /// BeginInvoke, so a background caller waits until the switch is done.
        /// </summary>
        private void SetXRIMainMenuItem(bool prmBool)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => SetXRIMainMenuItem(prmBool)));
                return;
            }

            // Exactly one of the two strips is visible after this, chosen by prmBool.
            menuStrip1.Visible = !prmBool;
            xriMenuStrip.Visible = prmBool;
            // Form.MainMenuStrip is pointed at the visible strip so WinForms uses that strip for
            // keyboard access and MDI menu merging.
            if (menuStrip1.Visible)
            {
                MainMenuStrip = menuStrip1;
            }
            else
            {
                MainMenuStrip = xriMenuStrip;
            }

            // Switching to the XRI strip marks the dashboard item as open and disabled. Switching
            // back does not remove the suffix or re-enable the item.
            if (prmBool && !xriSiteDashboardToolStripMenuItem.Text.Contains(OPEN_MENU_ITEM_SUFFIX))
            {
                xriSiteDashboardToolStripMenuItem.Enabled = false;
                xriSiteDashboardToolStripMenuItem.Text += OPEN_MENU_ITEM_SUFFIX;
            }
        }
    }
}
