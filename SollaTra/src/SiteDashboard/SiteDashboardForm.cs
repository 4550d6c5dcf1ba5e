/*
 * Shows each non-null site connection held by the connection manager as one list view row, with
 * columns for site number, address, state, status, alerts, alarms and role, a colored status box
 * icon, and a sortable column header. Load builds the icons and columns, fills the rows,
 * subscribes to each connection's status and alert events, and selects the row of the manager's
 * current connection. Connection events and the refresh task can arrive off the UI thread; the
 * helpers move their work onto the UI thread with BeginInvoke, or with Invoke when they must
 * return a value, and do nothing once isFormClosing is set. User selections are checked by
 * IsValidSelection and passed to the manager, while selections made in code go through
 * ChangeSelectedLvi so they are not passed back. Column resizing and sorting are grouped through
 * two timers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using CPFormsControlsLib;
using CPFormsControlsLib.General;
using CPFormsControlsLib.XclControlsLib;
using SytaDor.AlertsAlarms;
using SytaDor.Connections;
using SytaDor.Failover;
using SollaTra.Properties;

namespace SollaTra.SiteDashboard
{
    public partial class SiteDashboardForm : Form, IForceClose
    {
        /// <summary>
        /// Values match the order of the two items in the view combo box, so they double as its
        /// SelectedIndex: 0 is Details and 1 is small icons.
        /// </summary>
        private enum SiteViews { Details = 0, Icon = 1 };
        public delegate ListViewItem GetLviForSiteDel(MelderiaNetConnection netCon);
        /// <summary>
        /// Replaces the 500 ms interval the designer gives the resize timer each time ResizeColumns
        /// starts it.
        /// </summary>
        private const int COL_RESIZE_DEBOUNCE_MS = 250;

        /// <summary>
        /// Set as the list view's ListViewItemSorter in Load. Column clicks change its SortColumn
        /// and SortOrder, and SetColumnsToSortIcon reads them to place the header arrows.
        /// </summary>
        private SiteDashboardTcpIpColumnSorter lvSorter = new SiteDashboardTcpIpColumnSorter();
        /// <summary>
        /// Supplies the connections shown and the currently selected connection, and receives
        /// selection changes, reconnects and disconnects.
        /// </summary>
        private MelderiaNetConnMgr netConnMgr;
        /// <summary>
        /// IsValidSelection asks it whether an upload/download process or site windows are open
        /// before a row may be selected.
        /// </summary>
        private Main main;
        /// <summary>
        /// Row under the last right click. The context menu's enabled state and its Connect and
        /// Disconnect actions all work on this row's connection.
        /// </summary>
        private ListViewItem lastRtClickedItem;
        /// <summary>
        /// Holds the cancellation token source created by each refresh click; FormClosed disposes
        /// them all.
        /// </summary>
        private List<IDisposable> objectsToDisposeUponClose = new List<IDisposable>();
        /// <summary>
        /// Set when closing starts. Every UI update helper checks it and does nothing once it is
        /// true, including calls queued with BeginInvoke that arrive after closing began.
        /// </summary>
        private bool isFormClosing = false;
        /// <summary>
        /// Replaces the designer's 500 ms interval on the sort timer each time SortLvw starts it.
        /// </summary>
        private int LVW_SORT_DEBOUNCE_MS = 100;
        
        public SiteDashboardForm(Main main, MelderiaNetConnMgr netConnMgr)
        {
            // Must run first, because it creates the list view and the other controls that the
            // following lines use.
            InitializeComponent();
            this.lvSiteDashBoard.SetDoubleBuffering(true);
            this.main = main;
            this.netConnMgr = netConnMgr;
        }

        private void SiteDashboardForm_Load(object sender, EventArgs e)
        {
            // Icons must exist before anything uses image keys: row status boxes and header sort
            // arrows are both looked up in imageListSmall by key.
            CreateIcons();
            // Columns must exist before rows are added, since each row gets one subitem per cached
            // column and SetColumnsToSortIcon walks the column collection.
            CreateLvColumns();
            // Hooks the custom list view's events. Right clicks open the context menu at the click
            // point, clicked rows are checked by IsValidSelection, and the four navigation events
            // move to the nearest valid row.
            this.lvSiteDashBoard.RightClickPrevented += new EventHandler<RightClickPreventedArgs>(LvSiteDashBoardRightClickPrevented);
            this.lvSiteDashBoard.ValidateItemSelection += new EventHandler<ValidateItemSelectionCancelArgs>(lvSiteDashBoard_ValidateItemSelection);
            this.lvSiteDashBoard.SelectValidPrevItem += new EventHandler(lvSiteDashBoard_SelectValidPrevItem);
            this.lvSiteDashBoard.SelectValidNextItem += new EventHandler(lvSiteDashBoard_SelectValidNextItem);
            this.lvSiteDashBoard.SelectValidPrevItemVert += new EventHandler(lvSiteDashBoard_SelectValidPrevItemVert);
            this.lvSiteDashBoard.SelectValidNextItemVert += new EventHandler(lvSiteDashBoard_SelectValidNextItemVert);            
            this.lvSiteDashBoard.View = View.Details;
            // The sorter is attached before PopulateSiteDashboard, so the grouped sort it requests
            // orders rows by connection state, ascending.
            this.lvSiteDashBoard.ListViewItemSorter = this.lvSorter;
            this.lvSorter.SortColumn = SiteDashboardColumns.ConnState;
            this.lvSorter.SortOrder = SortOrder.Ascending;
            SetColumnsToSortIcon();
            // Both connection actions start disabled; SetContextMenuConnItems enables them when
            // the menu opens over a suitable row.
            this.connectToolStripMenuItem.Enabled = false;
            this.disconnectToolStripMenuItem.Enabled = false;
            // The combo box starts with no selection, so this change raises SelectedIndexChanged,
            // which runs detailsViewToolStripMenuItem_Click and syncs the menu check marks.
            this.toolStripComboBoxView.SelectedIndex = (int)SiteViews.Details;
            PopulateSiteDashboard();
            UpdateRefreshTimestamp();
            // Selects the row of the manager's current connection through ChangeSelectedLvi, so
            // the manager is not notified of its own choice. A null connection, or one without a
            // row, gives a null item and nothing is selected.
            MelderiaNetConnection conn = netConnMgr.CurrentlySelectedConnection;
            ListViewItem lviForConnToSelect = GetLviForSite(conn);
            ChangeSelectedLvi(null, lviForConnToSelect);
            // Moves keyboard focus to the list view.
            this.lvSiteDashBoard.Select();
        }

        /// <summary>
        /// Method selects the next valid site above the currently selected site (site in the same detail view column).
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void lvSiteDashBoard_SelectValidPrevItemVert(object sender, EventArgs e)
        {
            ListViewItem itemSelected = null;
            int indexOfFirstSelectedItem = 0;

            // With no selection itemSelected stays null and the method does nothing. Otherwise the
            // search starts at the row just before the first selected index.
            if (this.lvSiteDashBoard.SelectedIndices.Count > 0)
            {
                indexOfFirstSelectedItem = this.lvSiteDashBoard.SelectedIndices[0];
                itemSelected = this.lvSiteDashBoard.Items[indexOfFirstSelectedItem];
                indexOfFirstSelectedItem--;
            }

            if (itemSelected != null)
            {
                // Walks backwards and tests only rows whose left edge matches the selected row's,
                // which in small icon view means the same column on screen. In Details view every
                // row has the same X, so this becomes a plain step to the previous valid row.
                for (int counter = indexOfFirstSelectedItem; counter >= 0; counter--)
                {
                    ListViewItem item = this.lvSiteDashBoard.Items[counter];
                    if (item.Bounds.X.Equals(itemSelected.Bounds.X))
                    {
                        IsValidSelectionResponse response = IsValidSelection(item);
                        // Selecting the row raises ItemSelectionChanged, which passes its
                        // connection to the manager.
                        if (response.IsValidSelection)
                        {
                            item.Selected = true;
                            item.EnsureVisible();
                            break;
                        }
                        else if (response.IsUserPrompted)
                        {
                            // A message box has already been shown for this row, so the search
                            // stops instead of prompting again for each further row.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Method selects the next valid site below the currently selected site (site in the same detail view column).
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void lvSiteDashBoard_SelectValidNextItemVert(object sender, EventArgs e)
        {
            ListViewItem itemSelected = null;
            int indexOfFirstSelectedItem = 0;

            // Same search as the upward one, starting just after the first selected index and
            // moving towards the end of the list.
            if (this.lvSiteDashBoard.SelectedIndices.Count > 0)
            {
                indexOfFirstSelectedItem = this.lvSiteDashBoard.SelectedIndices[0];
                itemSelected = this.lvSiteDashBoard.Items[indexOfFirstSelectedItem];
                indexOfFirstSelectedItem++;
            }

            if (itemSelected != null)
            {
                for(int counter = indexOfFirstSelectedItem; counter < this.lvSiteDashBoard.Items.Count; counter++)
                {
                    ListViewItem item = this.lvSiteDashBoard.Items[counter];
                    if(item.Bounds.X.Equals(itemSelected.Bounds.X))
                    {
                        IsValidSelectionResponse response = IsValidSelection(item);
                        if(response.IsValidSelection)
                        {
                            item.Selected = true;
                            item.EnsureVisible();
                            break;
                        }
                        else if(response.IsUserPrompted)
                        {
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Method selects the previous valid overall site.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void lvSiteDashBoard_SelectValidPrevItem(object sender, EventArgs e)
        {
            int indexOfFirstSelectedItem = 0;
            
            // With no selection the start index stays 0, so only the first row is tried.
            if(this.lvSiteDashBoard.SelectedIndices.Count > 0)
            {
                indexOfFirstSelectedItem = this.lvSiteDashBoard.SelectedIndices[0];
                indexOfFirstSelectedItem--;
            }

            // Unlike the vertical searches this ignores screen position and takes the nearest
            // valid row by index. It stops early once the user has been prompted.
            for(int counter = indexOfFirstSelectedItem; counter >= 0; counter--)
            {
                ListViewItem item = this.lvSiteDashBoard.Items[counter];
                IsValidSelectionResponse response = IsValidSelection(item);
                if(response.IsValidSelection)
                {
                    item.Selected = true;
                    item.EnsureVisible();
                    break;
                }
                else if(response.IsUserPrompted)
                {
                    break;
                }
            }
              
        }

        /// <summary>
        /// Selects the nearest valid site after the current one by index, ignoring screen position.
        /// </summary>
        void lvSiteDashBoard_SelectValidNextItem(object sender, EventArgs e)
        {
            int indexOfFirstSelectedItem = 0;

            // With no selection the scan starts at index 0, so the first valid row in the list is
            // selected.
            if (this.lvSiteDashBoard.SelectedIndices.Count > 0)
            {
                indexOfFirstSelectedItem = this.lvSiteDashBoard.SelectedIndices[0];
                indexOfFirstSelectedItem++;
            }

            for (int counter = indexOfFirstSelectedItem; counter < this.lvSiteDashBoard.Items.Count; counter++)
            {
                ListViewItem item = this.lvSiteDashBoard.Items[counter];
                IsValidSelectionResponse response = IsValidSelection(item);
                if (response.IsValidSelection)
                {
                    item.Selected = true;
                    item.EnsureVisible();
                    break;
                }
                else if (response.IsUserPrompted)
                {
                    break;
                }
            }
        
        }

        /// <summary>
        /// Result of IsValidSelection. IsUserPrompted is set only when a message box was shown and
        /// the outcome rejects the row; it tells the navigation loops to stop searching.
        /// </summary>
        private class IsValidSelectionResponse
        {
            public bool IsValidSelection { get; set; }
            public bool IsUserPrompted { get; set; }
        }

        /// <summary>
        /// Starts as valid and clears that on the first failing check, in this order: the item and
        /// its connection tag must exist, and the connection must be established and have attempted
        /// its downloads. An open upload/download process then blocks the change with a notice, and
        /// open site windows raise a Yes/No/Cancel question where only Yes keeps the row valid.
        /// Example: an established, downloaded site while site windows are open, answered with No,
        /// gives IsValidSelection false and IsUserPrompted true.
        /// </summary>
        private IsValidSelectionResponse IsValidSelection(ListViewItem item)
        {
            IsValidSelectionResponse returnVal = new IsValidSelectionResponse() { IsValidSelection = true };

            if (item != null)
            {
                MelderiaNetConnection conn = item.Tag as MelderiaNetConnection;

                if (conn != null)
                {
                    // Only ConnectionEstablished passes here, so rows that are connecting,
                    // Connected, Unauthorized or disconnected can never be selected.
                    if (conn.Status != MelderiaNetConnection.NncStatus.ConnectionEstablished)
                    {
                        returnVal.IsValidSelection = false;
                    }
                    else if (!conn.IsDownloadsAttempted)
                    {
                        returnVal.IsValidSelection = false;
                    }
                    else if (main.IsUploadDownloadProcessOpen())
                    {
                        // Selection is refused outright while this process is open; the user only
                        // gets a notice.
                        MessageBox.Show(this, Translator.Lang.GetString("@Main_KEY_6"));
                        returnVal.IsValidSelection = false;
                        returnVal.IsUserPrompted = true;
                    }
                    else if (main.IsSiteWindowsOpen())
                    {
                        // Yes lets the selection go ahead. No, Cancel, or closing the box keep the
                        // current site.
                        DialogResult result = MessageBox.Show(this, Translator.Lang.GetString("@Main_KEY_7"), Translator.Lang.GetString("@Main_KEY_8"),
                                            MessageBoxButtons.YesNoCancel);
                        if (result != DialogResult.Yes)
                        {
                            returnVal.IsValidSelection = false;
                            returnVal.IsUserPrompted = true;
                        }
                    }
                }
                else
                {
                    returnVal.IsValidSelection = false;
                }
            }
            else
            {
                returnVal.IsValidSelection = false;
            }

            return returnVal;
        }

        /// <summary>
        /// Rows that are already selected pass without a check, so clicking the current row never
        /// prompts. For any other row, Cancel follows IsValidSelection, which may show a message
        /// box.
        /// </summary>
        private void lvSiteDashBoard_ValidateItemSelection(object sender, ValidateItemSelectionCancelArgs e)
        {
            if (e.ClickedItem != null)
            {
                if (!e.ClickedItem.Selected)
                {
                    IsValidSelectionResponse response = IsValidSelection(e.ClickedItem);
                    e.Cancel = !response.IsValidSelection;
                }
            }
        }
        

        /// <summary>
        /// Calls Close only if closing is not already under way, so a request made during
        /// FormClosing does not close the form a second time.
        /// </summary>
        public void ForceClose()
        {
            if (!isFormClosing)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Marks the form as closing first so that queued UI updates stop, then removes this form's
        /// handlers from each connection. The loop runs over a copy of the manager's list, not the
        /// list itself.
        /// </summary>
        private void SiteDashboardForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            isFormClosing = true;
            List<MelderiaNetConnection> conns = new List<MelderiaNetConnection>(this.netConnMgr.Connections);

            foreach (MelderiaNetConnection conn in conns)
            {
                conn.ConnStatusChanged -= connection_ConnStatusChanged;
                conn.AlertsAlarmsUpdated -= connection_AlertsAlarmsUpdated;
            }
        }

        #region LvSiteDashBoard control specific methods

        /// <summary>
        /// Adds one box image for each cached status icon, keyed by the icon's name, then three
        /// sort arrow images keyed by their names. UpdateDisplay and SetColumnsToSortIcon find
        /// images only by these keys.
        /// </summary>
        private void CreateIcons()
        {
            foreach (SiteDashboardIcon icon in SiteDashboardIconExt.GetCachedValues())
            {
                imageListSmall.Images.Add(icon.ToString(), CreateBoxIcon(icon.GetDisplayColor()));
            }

            // add sorting images
            imageListSmall.Images.Add(SiteDashboardSortIcons.Sort_Arrow_Up.ToString(), Resources.Sort_Arrow_Up);
            imageListSmall.Images.Add(SiteDashboardSortIcons.Sort_Arrow_Down.ToString(), Resources.Sort_Arrow_Down);
            imageListSmall.Images.Add(SiteDashboardSortIcons.Sort_None.ToString(), Resources.Sort_None);
        }

        /// <summary>
        /// Draws a 20 by 20 bitmap filled with the given color and bordered in black. The border
        /// rectangle is 19 by 19 because GDI+ DrawRectangle covers width plus one pixels, so the
        /// outline spans pixels 0 to 19 and stays inside the bitmap.
        /// </summary>
        private Image CreateBoxIcon(Color fillColor)
        {
            Brush boarderColor = Brushes.Black;
            Graphics graph = null;
            Bitmap bmp = new Bitmap(20,20);
            graph = Graphics.FromImage(bmp);
            graph.FillRectangle(new SolidBrush(fillColor), 0, 0, 20, 20);
            graph.DrawRectangle(new System.Drawing.Pen(boarderColor, 1), 
                new Rectangle(0, 0, 19, 19));
            graph.Dispose();
            return bmp; 
        }
        
        /// <summary>
        /// Adds one left-aligned header per cached column, in cached order. The header text depends
        /// on whether the manager is serial-only. UpdateDisplay, ColumnClick and
        /// SetColumnsToSortIcon all rely on each column's enum value matching its header index.
        /// </summary>
        private void CreateLvColumns()
        {
            foreach (SiteDashboardColumns col in SiteDashboardColumnsExt.GetCachedCols())
            {
                
                ColumnHeader lvCol = lvSiteDashBoard.Columns.Add(col.GetDescription(netConnMgr.IsSerialOnly));
                lvCol.TextAlign = HorizontalAlignment.Left;                
            }
        }

        /// <summary>
        /// Rebuilds all rows. It clears the list, then for each non-null connection subscribes to
        /// its status and alert events, creates a row tagged with the connection, and fills it with
        /// resize and sort turned off. One grouped sort and one grouped resize follow, instead of
        /// one per row.
        /// </summary>
        private void PopulateSiteDashboard()
        {
            List<MelderiaNetConnection> conns = netConnMgr.Connections;
            this.lvSiteDashBoard.BeginUpdate();
            this.lvSiteDashBoard.Items.Clear();

            foreach (MelderiaNetConnection conn in conns)
            {
                if (conn != null)
                {
                    // FormClosing removes these handlers again.
                    conn.ConnStatusChanged += new NetConStatusChangedHandler(connection_ConnStatusChanged);
                    conn.AlertsAlarmsUpdated += new EventHandler(connection_AlertsAlarmsUpdated);
                    ListViewItem lvItem = CreateBlankLvItem();
                    // The Tag is the only link from a row back to its connection; GetLviForSite
                    // finds rows by comparing it by reference.
                    lvItem.Tag = conn;
                    UpdateDisplay(lvItem, true);
                    this.lvSiteDashBoard.Items.Add(lvItem);                    
                }
            }

            this.lvSiteDashBoard.EndUpdate();
            SortLvw();
            ResizeColumns();
        }

        /// <summary>
        /// A new ListViewItem already holds one subitem for its own text, so the loop adds one
        /// fewer than the column count. With 8 columns it adds 7, leaving 8 subitems that
        /// UpdateDisplay can index by column value.
        /// </summary>
        private ListViewItem CreateBlankLvItem()
        {
            ListViewItem lvItem = new ListViewItem();

            // add empty subitems based on headers
            for (int counter = 1; counter < SiteDashboardColumnsExt.GetCachedCols().Count(); counter++)
            {
                lvItem.SubItems.Add(new ListViewItem.ListViewSubItem());
            }

            return lvItem;
        }

        /// <summary>
        /// Fills a row's cells and icon from its connection. Off the UI thread it queues itself
        /// with BeginInvoke and returns at once; the queued call uses the default argument, so
        /// marshalled updates always resize and sort.
        /// </summary>
        private void UpdateDisplay(ListViewItem lvItem, bool isSuppressResizeSort = false)
        {
            if (this.InvokeRequired)
            {
                MethodInvoker updateDelegate = delegate { UpdateDisplay(lvItem); };
                this.BeginInvoke(updateDelegate);
            }
            else
            {
                if (!isFormClosing)
                {
                    if (lvItem != null)
                    {
                        MelderiaNetConnection conn = lvItem.Tag as MelderiaNetConnection;


                        lvSiteDashBoard.BeginUpdate();
                        // A row without a connection keeps its cells unchanged but still gets the
                        // icon chosen for a null connection.
                        if (conn != null)
                        {
                            foreach (SiteDashboardColumns col in SiteDashboardColumnsExt.GetCachedCols())
                            {
                                // Cells are addressed by the column enum's integer value, which
                                // relies on CreateLvColumns having added the headers in cached
                                // order.
                                lvItem.SubItems[(int)col].Text = GetColValue(col, conn, this.netConnMgr.IsSerialOnly);

                                if (col == SiteDashboardColumns.Role_State)
                                {
                                    lvItem.SubItems[(int)SiteDashboardColumns.ConnName].Text = conn.Args.ConnectionName;
                                }
                            }
                        }
                        lvItem.ImageKey = SiteDashboardIconExt.GetIconForConStatus(conn).ToString();
                        lvSiteDashBoard.EndUpdate();
                        // Single updates ask for a grouped resize and sort; PopulateSiteDashboard
                        // passes true so that both happen only once for the whole list.
                        if (!isSuppressResizeSort)
                        {
                            ResizeColumns();
                            SortLvw();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the cell text for one column. The result is an empty string when the connection
        /// is null, the column is not handled, or the chosen case finds nothing to show.
        /// </summary>
        private string GetColValue(SiteDashboardColumns col, MelderiaNetConnection netCon, bool isSerialOnly)
        {
            string strVal = "";

            if (netCon != null)
            {
                switch (col)
                {
                    case SiteDashboardColumns.SiteNumber:
                        // Only XRC and XRC_MOBILE devices show anything here. An XRC with a site
                        // number above -1 uses the localized template, an XRC without one shows
                        // the literal XRC, and any other device leaves the cell empty.
                        if (netCon.Args.Device == (int)MelderiaConnectionDevices.XRC)
                        {
                            if (netCon.LastKnownSiteNum > -1)
                            {
                                strVal = String.Format(Translator.Lang.GetString("@SiteDashboard_SiteNumberTemplate"), netCon.LastKnownSiteNum);
                            }
                            else
                            {
                                strVal = "XRC";
                            }
                        }
                        else if (netCon.Args.Device == (int)MelderiaConnectionDevices.XRC_MOBILE)
                        {
                            strVal = "XRI";
                        }
                        break;

                    case SiteDashboardColumns.ConnName:
                        strVal = netCon.Args.ConnectionName;
                        break;

                    case SiteDashboardColumns.IP_Port_Or_Serial_Port:
                        // In serial-only mode the cell gets a serial description, a modem
                        // description, or both, depending on which argument types Args matches.
                        // Otherwise only socket arguments produce text, made from the IP address
                        // and port.
                        if (isSerialOnly)
                        {
                            StringBuilder value = new StringBuilder();
                            MelderiaSerialConnectionArgs serialArgs = netCon.Args as MelderiaSerialConnectionArgs;
                            if (serialArgs != null)
                            {
                                value.AppendFormat(Translator.Lang.GetString("@SiteDashboard.Val.SerialInfo"), serialArgs.PortName, serialArgs.BaudRate);
                            }
                            MelderiaModemConnectionArgs modemArgs = netCon.Args as MelderiaModemConnectionArgs;
                            if (modemArgs != null)
                            {
                                value.AppendFormat(Translator.Lang.GetString("@SiteDashboard.Val.ModemInfo"), modemArgs.DialNumber);
                            }
                            strVal = value.ToString();
                        }
                        else
                        {
                            MelderiaSocketConnectionArgs socketArgs = netCon.Args as MelderiaSocketConnectionArgs;
                            if (socketArgs != null)
                            {
                                strVal = String.Format(Translator.Lang.GetString("@SiteIPColorPortValue"), socketArgs.IpAddress, socketArgs.Port);
                            }
                        }
                        break;

                    case SiteDashboardColumns.ConnState:
                        // Three outcomes: established; Connected or Unauthorized, where a
                        // Connected site that needs an update for this application version gets
                        // its own text; and one shared text for every other status.
                        if (netCon.Status == MelderiaNetConnection.NncStatus.ConnectionEstablished)
                        {
                            strVal = Translator.Lang.GetString("@SiteControl_KEY_11");
                        }
                        else if (netCon.Status == MelderiaNetConnection.NncStatus.Connected || netCon.Status == MelderiaNetConnection.NncStatus.Unauthorized)
                        {
                            // Unauthorized shows the same text as Connected. The update-required text
                            // applies to Connected only.
                            if (netCon.Status == MelderiaNetConnection.NncStatus.Connected && netCon.IsNmUpdateRequired(Application.ProductVersion))
                            {
                                strVal = Translator.Lang.GetString("@SiteControl_KEY_9");
                            }
                            else
                            {
                                strVal = Translator.Lang.GetString("@SiteControl_KEY_12");
                            }
                        }
                        else
                        {
                            strVal = Translator.Lang.GetString("@SiteControl_KEY_8");
                        }
                        break;

                    case SiteDashboardColumns.Status:
                        // The text starts as the established text. It is replaced when alerts or
                        // alarms are found, when alerts have not been read yet, or when the
                        // failover state is not Active.
                        if (netCon.Status == MelderiaNetConnection.NncStatus.ConnectionEstablished)
                        {
                            strVal = Translator.Lang.GetString("@SiteControl_KEY_11");
                            if (netCon.IsDownloadsAttempted)
                            {
                                // With alert support, a null alert set replaces the text. The
                                // failover check below applies only to sites without alert
                                // support.
                                if (netCon.IsSupportsAlertsAlarms)
                                {
                                    if (netCon.LastKnownControllerAlerts == null)
                                    {
                                        strVal = Translator.Lang.GetString("@SiteControl_KEY_3");
                                    }
                                    else
                                    {
                                        // Adds alarm counts across all repeaters. Example:
                                        // FlagCount 0 with repeaters reporting 1 and 2 alarms
                                        // gives 3, which is above 0, so the detected text is used;
                                        // if both counts are zero the established text stays.
                                        int totalRptrAlarms = 0;
                                        foreach (MelderiaRepeaterAlarm rptrAlarm in netCon.LastKnownRepeaterAlarms)
                                        {
                                            totalRptrAlarms += rptrAlarm.AlarmCount;
                                        }

                                        if (netCon.LastKnownControllerAlerts.FlagCount > 0 || totalRptrAlarms > 0)
                                        {
                                            strVal = Translator.Lang.GetString("@SiteDashboard.AlertsAlarmsDetected");
                                        }
                                    }
                                }
                                else
                                {
                                    // A null MelderiaInfo leaves the established text unchanged.
                                    if (netCon.LastKnownMelderiaInfo != null && netCon.LastKnownMelderiaInfo.State != FailoverState.Active)
                                    {
                                        strVal = Translator.Lang.GetString("@SiteControl_KEY_10");
                                    }
                                }
                            }
                        }
                        else if (netCon.Status == MelderiaNetConnection.NncStatus.Connected)
                        {
                            // For Connected, an update requirement takes priority. Otherwise the
                            // KEY_12 text applies unless downloads were attempted and the data
                            // this device needs is still missing.
                            if (netCon.IsNmUpdateRequired(Application.ProductVersion))
                            {
                                strVal = Translator.Lang.GetString("@SiteControl_KEY_9");
                            }
                            else
                            {
                                strVal = Translator.Lang.GetString("@SiteControl_KEY_12");
                                if (netCon.IsDownloadsAttempted)
                                {
                                    // XRI needs only MelderiaInfo to be present; other devices also
                                    // need a configuration.
                                    if (netCon.Args.Device == (int)MelderiaConnectionDevices.XRC_MOBILE)
                                    {
                                        if (netCon.LastKnownMelderiaInfo == null)
                                        {
                                            strVal = Translator.Lang.GetString("@SiteControl_KEY_2");
                                        }
                                    }
                                    else if (netCon.LastKnownConfiguration == null || netCon.LastKnownMelderiaInfo == null)
                                    {
                                        strVal = Translator.Lang.GetString("@SiteControl_KEY_2");
                                    }
                                }
                            }
                        }
                        else if (netCon.Status == MelderiaNetConnection.NncStatus.Unauthorized)
                        {
                            strVal = Translator.Lang.GetString("@SiteControl_KEY_4");
                        }
                        // Any status other than established, Connected or Unauthorized leaves this
                        // column empty.
                        break;

                    case SiteDashboardColumns.Alerts:
                        // Shows the N/A text until controller alerts are known, then their
                        // FlagCount.
                        if (netCon.LastKnownControllerAlerts == null)
                        {
                            strVal = Translator.Lang.GetString("@SiteDashboard_NA");
                        }
                        else
                        {
                            strVal = netCon.LastKnownControllerAlerts.FlagCount.ToString();
                        }
                        break;

                    case SiteDashboardColumns.Alarms:
                        // This column also tests controller alerts for N/A. Once they are known it
                        // shows the summed repeater alarm counts, for example 0, 4 and 1 giving 5.
                        if (netCon.LastKnownControllerAlerts == null)
                        {
                            strVal = Translator.Lang.GetString("@SiteDashboard_NA");
                        }
                        else
                        {
                            int totalRptrAlarms = 0;
                            foreach (MelderiaRepeaterAlarm rptrAlarm in netCon.LastKnownRepeaterAlarms)
                            {
                                totalRptrAlarms += rptrAlarm.AlarmCount;
                            }

                            strVal = totalRptrAlarms.ToString();
                        }
                        break;

                    case SiteDashboardColumns.Role_State:
                        // Empty until MelderiaInfo is known; then the role and state descriptions
                        // fill the localized template.
                        if (netCon.LastKnownMelderiaInfo != null)
                        {
                            string role = netCon.LastKnownMelderiaInfo.Role.Description();
                            string state = netCon.LastKnownMelderiaInfo.State.Description();
                            strVal = String.Format(Translator.Lang.GetString("@SiteControlRoleSlashDescriptionVal"), role, state);
                        }
                        break;

                    default:
                        break;
                }
            }

            return strVal;
        }
        
        /// <summary>
        /// Changes the selection in code with ItemSelectionChanged detached, so the manager is not
        /// told. Either argument may be null, so a call can only select or only deselect. Off the
        /// UI thread it queues itself with BeginInvoke.
        /// </summary>
        private void ChangeSelectedLvi(ListViewItem itemToDeselect, ListViewItem itemToSelect)
        {
            if (this.InvokeRequired)
            {
                MethodInvoker updateDelegate = delegate { ChangeSelectedLvi(itemToDeselect, itemToSelect); };
                this.BeginInvoke(updateDelegate);
            }
            else
            {
                if (!isFormClosing)
                {
                    // Removing a new delegate instance works because delegates compare equal by
                    // target and method. The handler must be attached again afterwards, or user
                    // selections would stop reaching the manager.
                    this.lvSiteDashBoard.ItemSelectionChanged -= new ListViewItemSelectionChangedEventHandler(lvSiteDashBoard_ItemSelectionChanged);

                    if (itemToDeselect != null)
                    {
                        itemToDeselect.Selected = false;
                    }

                    if (itemToSelect != null)
                    {
                        itemToSelect.Selected = true;
                    }

                    this.lvSiteDashBoard.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(lvSiteDashBoard_ItemSelectionChanged);
                }
            }
        }

        /// <summary>
        /// Passes user selections to the manager. Deselect events are ignored, and a row that
        /// already belongs to the manager's current connection is not sent again.
        /// </summary>
        private void lvSiteDashBoard_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            MelderiaNetConnection currentlySelectedNetCon = netConnMgr.CurrentlySelectedConnection;

            ListViewItem lvSelectedItem = null;
            if (currentlySelectedNetCon != null)
            {
                lvSelectedItem = GetLviForSite(currentlySelectedNetCon);
            }

            if (e.IsSelected)
            {
                if (e.Item != lvSelectedItem)
                {
                    MelderiaNetConnection newlySelectedSite = e.Item.Tag as MelderiaNetConnection;
                    if (newlySelectedSite != null)
                    {
                        this.netConnMgr.ChangeSelectedSite(newlySelectedSite);
                    }
                }
            }
        }

        /// <summary>
        /// Finds the row whose Tag is the given connection, comparing by reference. Returns null
        /// when the connection is null, has no row, or the form is closing. Because it returns a
        /// value, calls from other threads use the blocking Invoke rather than BeginInvoke.
        /// </summary>
        private ListViewItem GetLviForSite(MelderiaNetConnection netCon)
        {            
            ListViewItem returnVal = null;

            if (this.InvokeRequired)
            {
                Func<ListViewItem> del = delegate { return GetLviForSite(netCon); };
                return this.Invoke(del) as ListViewItem;
            }

            if (!isFormClosing)
            {
                if (netCon != null)
                {
                    foreach (ListViewItem lvItem in this.lvSiteDashBoard.Items)
                    {
                        if (lvItem.Tag == netCon)
                        {
                            returnVal = lvItem;
                            break;
                        }
                    }
                }
            }

            return returnVal;
        }
        #endregion

        #region Toolbar Events

        /// <summary>
        /// Sends the combo box choice through the matching menu handler, which sets the view and
        /// both check marks. That handler sets SelectedIndex to the value it already has, which
        /// raises no new event, so the two handlers do not loop.
        /// </summary>
        private void toolStripComboBoxView_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToolStripComboBox box = sender as ToolStripComboBox;
            if (box.SelectedIndex == (int)SiteViews.Details)
            {
                detailsViewToolStripMenuItem_Click(sender, e);
            }
            else if (box.SelectedIndex == (int)SiteViews.Icon)
            {
                iconViewToolStripMenuItem_Click(sender, e);
            }
        }

        /// <summary>
        /// Starts a background refresh of alerts and alarms for each connection. Each click creates
        /// a new token source, kept until FormClosed disposes it. The button stays disabled, with a
        /// wait cursor, until the continuation runs.
        /// </summary>
        private void tsbRefresh_Click(object sender, EventArgs e)
        {
            CancellationTokenSource tokenSource = new CancellationTokenSource();
            objectsToDisposeUponClose.Add(tokenSource);
            CancellationToken ct = tokenSource.Token;
            EnableRefreshButton(false);
            // Cancels this refresh if the form starts closing. It cancels only while the token's
            // wait handle is still open, and it swallows any exception because the source may
            // already have been disposed.
            FormClosingEventHandler formClosedHandler = delegate(object frmClosedSender, FormClosingEventArgs args) 
            {
                try
                {
                    if (!ct.WaitHandle.SafeWaitHandle.IsClosed)
                    {
                        tokenSource.Cancel();
                    }
                }
                catch (Exception)
                {
                    // nothing to do, but do not let exception escape from an event handler
                }
            };
            this.FormClosing += formClosedHandler;
            bool isRefreshScheduled = false;
            try
            {
                // The outer task starts one task per non-null connection, each calling
                // UpdateAlertsAlarms with the token, then waits for all of them.
                Task updateAlertsTask = Task.Factory.StartNew(() =>
                {
                    List<Task> tasks = new List<Task>();
                    foreach (MelderiaNetConnection conn in this.netConnMgr.Connections)
                    {
                        // Each inner task uses this per-iteration local, so it works on its own
                        // connection.
                        MelderiaNetConnection currentNetCon = conn;
                        if (conn != null)
                        {
                            Task<bool> task = Task.Factory.StartNew(() => { return currentNetCon.UpdateAlertsAlarms(ct); }, ct);
                            tasks.Add(task);
                        }
                    }

                    // WaitAll throws if any inner task faults or is cancelled, which faults the
                    // outer task; the continuation below runs in every case.
                    Task.WaitAll(tasks.ToArray());
                }, tokenSource.Token).ContinueWith((continuation) =>
                    {
                        // Only the closing handler cancels a scheduled refresh, so after
                        // cancellation the label and button are left alone. Otherwise both are
                        // updated through their own marshalling, even if some connection failed.
                        if (!ct.IsCancellationRequested)
                        {
                            UpdateRefreshTimestamp();
                            EnableRefreshButton(true);
                        }
                    });
                isRefreshScheduled = true;
            }
            catch (Exception)
            {
                // Reached only if scheduling throws. While the wait handle is still open, the
                // source is cancelled and disposed, and finally detaches the closing handler
                // because no refresh is running.
                if (!ct.WaitHandle.SafeWaitHandle.IsClosed)
                {
                    if (ct.CanBeCanceled)
                    {
                        tokenSource.Cancel();
                    }
                    tokenSource.Dispose();
                }
            }
            finally
            {
                // While the refresh runs, the handler stays attached so that closing the form
                // cancels it.
                if (!isRefreshScheduled)
                {
                    this.FormClosing -= formClosedHandler;
                }
            }

        }

        /// <summary>
        /// Off the UI thread it queues itself. On the UI thread, unless the form is closing, it
        /// toggles the refresh button and switches between the wait and default cursors.
        /// </summary>
        private void EnableRefreshButton(bool isEnabled)
        {
            if (!this.InvokeRequired)
            {
                if (!isFormClosing)
                {
                    if (isEnabled)
                    {
                        this.tsbRefresh.Enabled = true;
                        this.Cursor = Cursors.Default;
                    }
                    else
                    {
                        this.tsbRefresh.Enabled = false;
                        this.Cursor = Cursors.WaitCursor;
                    }
                }
            }
            else
            {
                MethodInvoker method = delegate { EnableRefreshButton(isEnabled); };
                this.BeginInvoke(method);
            }
        }

        /// <summary>
        /// Writes the current local time, in the current culture's default format, into the
        /// last-refresh label. Load calls it once, and each refresh that is not cancelled calls it
        /// again.
        /// </summary>
        private void UpdateRefreshTimestamp()
        {
            if (this.InvokeRequired)
            {
                MethodInvoker method = UpdateRefreshTimestamp;
                this.BeginInvoke(method);
            }
            else
            {
                if (!isFormClosing)
                {
                    this.tslblLastRefresh.Text = DateTime.Now.ToString();
                }                
            }
        }

        #endregion

        #region View Menu Events

        /// <summary>
        /// Switches to Details and syncs both check marks and the combo box. Setting the combo box
        /// raises no event when it already shows Details.
        /// </summary>
        private void detailsViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.lvSiteDashBoard.View = View.Details;
            this.detailsViewToolStripMenuItem.CheckState = CheckState.Checked;
            this.iconViewToolStripMenuItem.CheckState = CheckState.Unchecked;
            this.toolStripComboBoxView.SelectedIndex = (int)SiteViews.Details;
        }

        /// <summary>
        /// Switches to small icon view, where the vertical navigation handlers step within one
        /// column on screen, and mirrors the choice in the combo box and the menu checks.
        /// </summary>
        private void iconViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.lvSiteDashBoard.View = View.SmallIcon;
            this.toolStripComboBoxView.SelectedIndex = (int)SiteViews.Icon;
            this.detailsViewToolStripMenuItem.CheckState = CheckState.Unchecked;
            this.iconViewToolStripMenuItem.CheckState = CheckState.Checked;
        }

        #endregion

        #region LvSiteDashBoard Resize/Sorting Methods

        /// <summary>
        /// this method is used to resize the columns to existing content, it ignores calls less than the debounce delay from the previous call.
        /// </summary>
        private void ResizeColumns()
        {
            // Starts the timer only if it is not already running, so all calls within one window
            // share a single resize. Calls at 0, 100 and 200 ms produce one resize about 250 ms
            // after the first; later calls do not extend the window.
            if (!this.timerColResizeDebounce.Enabled)
            {
                this.timerColResizeDebounce.Interval = COL_RESIZE_DEBOUNCE_MS;
                this.timerColResizeDebounce.Start();
            }
        }

        /// <summary>
        /// Stops the timer first so it fires once per window. Sizing to column content and then to
        /// header size both run inside one BeginUpdate/EndUpdate pair.
        /// </summary>
        private void timerColResizeDebounce_Tick(object sender, EventArgs e)
        {
            this.timerColResizeDebounce.Stop();
            lvSiteDashBoard.BeginUpdate();
            lvSiteDashBoard.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            lvSiteDashBoard.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            lvSiteDashBoard.EndUpdate();
        }
        
        /// <summary>
        /// Ignored when the manager is serial-only. Clicking the current sort column flips its
        /// order; clicking another column makes it the sort column in ascending order. Example:
        /// when sorted ascending by ConnState, a click on ConnState gives descending, and a click
        /// on Alerts then gives Alerts ascending.
        /// </summary>
        private void lvSiteDashBoard_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (!netConnMgr.IsSerialOnly)
            {
                if (e.Column == (int)lvSorter.SortColumn)
                {
                    lvSorter.SortOrder = (lvSorter.SortOrder == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending);
                }
                else
                {
                    lvSorter.SortColumn = (SiteDashboardColumns)e.Column;
                    lvSorter.SortOrder = SortOrder.Ascending;
                }

                SetColumnsToSortIcon();
                SortLvw();
            }
        }
        
        /// <summary>
        /// Shows the up or down arrow on the sort column according to SortOrder, and the neutral
        /// image on every other column. SortOrder.None on the sort column also gets the neutral
        /// image.
        /// </summary>
        private void SetColumnsToSortIcon()
        {
            lvSiteDashBoard.BeginUpdate();
            for (int index = 0; index < lvSiteDashBoard.Columns.Count; index++)
            {
                if (index == (int)lvSorter.SortColumn)
                {
                    switch (lvSorter.SortOrder)
                    {
                        case SortOrder.Ascending:
                            lvSiteDashBoard.Columns[index].ImageKey = SiteDashboardSortIcons.Sort_Arrow_Up.ToString();
                            break;
                        case SortOrder.Descending:
                            lvSiteDashBoard.Columns[index].ImageKey = SiteDashboardSortIcons.Sort_Arrow_Down.ToString();
                            break;
                        case SortOrder.None:
                        default:
                            lvSiteDashBoard.Columns[index].ImageKey = SiteDashboardSortIcons.Sort_None.ToString();
                            break;
                    }
                }
                else
                {
                    lvSiteDashBoard.Columns[index].ImageKey = SiteDashboardSortIcons.Sort_None.ToString();
                }
            }
            lvSiteDashBoard.EndUpdate();
        }

        /// <summary>
        /// Groups calls the same way as ResizeColumns, with a 100 ms window.
        /// </summary>
        private void SortLvw()
        {
            if (!this.timerLvwSortDebounce.Enabled)
            {
                this.timerLvwSortDebounce.Interval = LVW_SORT_DEBOUNCE_MS;
                this.timerLvwSortDebounce.Start();
            }
        }

        /// <summary>
        /// Sort applies the ListViewItemSorter set in Load, using its current column and order.
        /// </summary>
        private void timerLvwSortDebounce_Tick(object sender, EventArgs e)
        {
            timerLvwSortDebounce.Stop();
            lvSiteDashBoard.BeginUpdate();
            lvSiteDashBoard.Sort();
            lvSiteDashBoard.EndUpdate();
        }
        #endregion

        #region Context Menu
        /// <summary>
        /// Enables Connect and Disconnect to suit the connection of the last right-clicked row, or
        /// disables both when there is no such row or it has no connection.
        /// </summary>
        private void contextMenuStripView_Opening(object sender, CancelEventArgs e)
        {
            MelderiaNetConnection selNetCon = null;
            if (this.lastRtClickedItem != null)
            {
                selNetCon = this.lastRtClickedItem.Tag as MelderiaNetConnection;
            }
            
            SetContextMenuConnItems(selNetCon);
        }

        /// <summary>
        /// Stores the clicked row before showing the menu at the click point, because Opening reads
        /// lastRtClickedItem to decide which actions are enabled.
        /// </summary>
        private void LvSiteDashBoardRightClickPrevented(object sender, RightClickPreventedArgs e)
        {
            lastRtClickedItem = e.ClickedItem;
            this.contextMenuStripView.Show(this.lvSiteDashBoard, e.X, e.Y);
        }

        /// <summary>
        /// Only socket connections can be connected or disconnected from here. Handshake and
        /// established states allow Disconnect only. Unauthorized, Connected and Disconnected never
        /// allow Disconnect, and allow Connect unless the site is out of network or needs an update
        /// for this version. Any other status leaves both items as they were.
        /// </summary>
        private void SetContextMenuConnItems(MelderiaNetConnection selNetCon)
        {
            if (this.InvokeRequired)
            {
                MethodInvoker updateContextMenu = delegate { SetContextMenuConnItems(selNetCon); };
                this.BeginInvoke(updateContextMenu);
            }
            else
            {
                if (!isFormClosing)
                {
                    if (selNetCon != null)
                    {
                        if (selNetCon.Args is MelderiaSocketConnectionArgs)
                        {
                            switch (selNetCon.Status)
                            {
                                case MelderiaNetConnection.NncStatus.Idle:
                                case MelderiaNetConnection.NncStatus.WaitForChallenge:
                                case MelderiaNetConnection.NncStatus.WaitForTokenResponse:
                                case MelderiaNetConnection.NncStatus.WaitForAccessResponse:
                                case MelderiaNetConnection.NncStatus.ConnectionEstablished:
                                    this.connectToolStripMenuItem.Enabled = false;
                                    this.disconnectToolStripMenuItem.Enabled = true;                                    
                                    break;
                                case MelderiaNetConnection.NncStatus.Unauthorized:
                                case MelderiaNetConnection.NncStatus.Connected:
                                case MelderiaNetConnection.NncStatus.Disconnected:
                                    if (selNetCon.IsOutOfNetwork || selNetCon.IsNmUpdateRequired(Application.ProductVersion))
                                    {
                                        this.connectToolStripMenuItem.Enabled = false;
                                    }
                                    else
                                    {
                                        this.connectToolStripMenuItem.Enabled = true;
                                    }
                                    this.disconnectToolStripMenuItem.Enabled = false;
                                    break;
                                default:
                                    break;
                            }
                        }
                        else
                        {
                            this.connectToolStripMenuItem.Enabled = false;
                            this.disconnectToolStripMenuItem.Enabled = false;
                        }
                    }
                    else
                    {
                        this.connectToolStripMenuItem.Enabled = false;
                        this.disconnectToolStripMenuItem.Enabled = false;
                    }
                }
            }

        }

        /// <summary>
        /// Opens the reconnect dialog for the right-clicked row's connection. Only OK copies the
        /// dialog's login arguments onto the connection, and that happens before the manager is
        /// asked to reconnect.
        /// </summary>
        private void connectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MelderiaNetConnection conn = lastRtClickedItem.Tag as MelderiaNetConnection;
            if (conn != null)
            {
                SiteReconnectForm dlg = new SiteReconnectForm(conn);
                DialogResult result = dlg.ShowDialog(this);
                if (result == DialogResult.OK)
                {
                    conn.UserLoginArgs = dlg.UserLoginArgs;
                    netConnMgr.Reconnect(conn);
                }
            }
        }

        /// <summary>
        /// Asks the manager to disconnect the right-clicked row's connection; nothing happens when
        /// no row was right-clicked or the row has no connection.
        /// </summary>
        private void disconnectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (lastRtClickedItem != null)
            {
                MelderiaNetConnection toClose = lastRtClickedItem.Tag as MelderiaNetConnection;
                if (toClose != null)
                {
                    netConnMgr.Disconnect(toClose);
                }
            }
        }

        #endregion

        #region Connection Events

        /// <summary>
        /// May be raised on another thread. GetLviForSite blocks on Invoke to find the row, then
        /// UpdateDisplay queues that row's refresh, including resize and sort, on the UI thread.
        /// </summary>
        private void connection_AlertsAlarmsUpdated(object sender, EventArgs e)
        {
            MelderiaNetConnection conn = sender as MelderiaNetConnection;
            if (conn != null)
            {
                this.UpdateDisplay(GetLviForSite(conn));
            }
        }

        /// <summary>
        /// Refreshes the row the same way. A site that drops to Connected no longer passes
        /// IsValidSelection, so its row is deselected if it was selected.
        /// </summary>
        private void connection_ConnStatusChanged(object sender, NetConStatusChangedEventArgs args)
        {
            MelderiaNetConnection conn = sender as MelderiaNetConnection;
            if (conn != null)
            {
                this.UpdateDisplay(GetLviForSite(conn));
                if (conn.Status == MelderiaNetConnection.NncStatus.Connected)
                {
                    DeselectIfSelected(conn);
                }
            }
        }

        /// <summary>
        /// Deselects the connection's row through ChangeSelectedLvi, so the manager gets no
        /// selection change, and only when that row is currently selected.
        /// </summary>
        private void DeselectIfSelected(MelderiaNetConnection netCon)
        {
            if (this.InvokeRequired)
            {
                MethodInvoker del = delegate { DeselectIfSelected(netCon); };
                this.BeginInvoke(del);
            }
            else
            {
                if (!isFormClosing)
                {
                    ListViewItem lvi = GetLviForSite(netCon);
                    if (lvi != null && lvi.Selected)
                    {
                        ChangeSelectedLvi(lvi, null);
                    }
                }
            }
        }
        #endregion       

        /// <summary>
        /// Disposes every token source created by refresh clicks. This runs after FormClosing,
        /// whose handlers have already cancelled refreshes still in progress.
        /// </summary>
        private void SiteDashboardForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            foreach (IDisposable disposable in objectsToDisposeUponClose)
            {
                disposable.Dispose();
            }
        }             
    }
}
