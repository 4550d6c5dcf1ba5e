/*
 * Grid for editing a list of multisite entries, with the columns network ID, type, site ID, alias,
 * host, port and note. It validates cells and rows through the base class overrides IsValidCell
 * and IsValidRow. Every failing check writes a localized message into the row's ErrorText and
 * returns false. Site counts come from the XriConfiguration singleton's SiteInfoList, while
 * duplicate checks and type edits use the list that GetBindingDs or the BindingSource supplies.
 * The count and number limits are plain properties that start at 0. Adding rows is disabled until
 * the caller sets them, because both counts are then at or above their limits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using SollaTra.XRI.Common;
using System.ComponentModel;
using SollaTra.SiteDashboard;
using SollaTra.Properties;
using System.Net;
using XriConfigurationLib;

namespace SollaTra.XRI.Config
{
    public class XriDgvConfigMultisite : XriDgvConfig
    {
        /// <summary>
        /// These names are looked up once, when the type is first used. They serve as the column
        /// names, and COLUMN2 and COLUMN5 also appear as field names in range error messages.
        /// </summary>
        private static string MULTISITE_COLUMN1 = Translator.Lang.GetString("@Xri_MultiSites_KEY_1");
        public static string MULTISITE_COLUMN2 = Translator.Lang.GetString("@Xri_MultiSites_KEY_2");
        public static string MULTISITE_COLUMN3 = Translator.Lang.GetString("@Xri_MultiSites_KEY_3");
        public static string MULTISITE_COLUMN4 = Translator.Lang.GetString("@Xri_MultiSites_KEY_4");
        public static string MULTISITE_COLUMN5 = Translator.Lang.GetString("@Xri_MultiSites_KEY_5");
        public static string MULTISITE_COLUMN6 = Translator.Lang.GetString("@Xri_MultiSites_KEY_6");
        public static string MULTISITE_COLUMN7 = Translator.Lang.GetString("@Xri_MultiSites_KEY_7");

        /// <summary>
        /// This is the upper bound of the valid port range; the lower bound is 1.
        /// </summary>
        private const int MAX_PORT_NUM = 65535;       

        /// <summary>
        /// These values must match the order in which BuildColumns adds the columns. The Note
        /// column, at index 6, has no entry because it is never validated.
        /// </summary>
        public enum CellColIndexes
        {
            NETWORK_ID = 0,
            TYPE = 1,
            SITE_ID = 2,
            ALIAS = 3,
            HOST = 4,
            TCP_PORT = 5,
        }

        /// <summary>
        /// The count limits decide whether rows may be added and whether a type is full. The number
        /// limits are inclusive ranges for the site ID, one range for each site type.
        /// </summary>
        public int MaxXrcSiteCount { get; set; }
        public int MaxXrtGatewayCount { get; set; }
        public int MinXrcSiteNumber { get; set; }
        public int MaxXrcSiteNumber { get; set; }
        public int MinXrtGatewayNumber { get; set; }
        public int MaxXrtGatewayNumber { get; set; }

        public XriDgvConfigMultisite()
            : base()
        {
            // Columns are built only at run time; at design time the grid stays without columns.
            bool designMode = (LicenseManager.UsageMode == LicenseUsageMode.Designtime);
            if (!designMode)
            {
                BuildColumns();
            }
        }

        /// <summary>
        /// The order of the Add calls fixes the column indices that CellColIndexes relies on.
        /// Programmatic sort mode means a column sorts only through the header click handler.
        /// </summary>
        private void BuildColumns()
        {
            //Network ID
            Columns.Add(new DataGridViewTextBoxColumn()
            {
                DataPropertyName = "NetworkId",
                Name = MULTISITE_COLUMN1,
                MaxInputLength = 4,
                ReadOnly = true,
                Width = 120,
                SortMode = DataGridViewColumnSortMode.Programmatic
            });

            //Type
            Columns.Add(new DataGridViewComboBoxColumn()
            {
                DataSource = new List<ComboBoxItems>(GetSiteTypeItem()),
                DataPropertyName = "Type",
                Name = MULTISITE_COLUMN7,
                DisplayMember = "DisplayMember",
                ValueMember = "ValueMember",
                Width = 180,
                SortMode = DataGridViewColumnSortMode.Programmatic
            });

            //Site ID
            Columns.Add(new DataGridViewTextBoxColumn()
            {
                DataPropertyName = "SiteId",
                Name = MULTISITE_COLUMN2,
                MaxInputLength = 3,
                Width = 120,
                SortMode = DataGridViewColumnSortMode.Programmatic
            });

            //Alias
            Columns.Add(new DataGridViewTextBoxColumn()
            {
                DataPropertyName = "Alias",
                Name = MULTISITE_COLUMN3,
                MaxInputLength = 255,
                Width = 180,
                SortMode = DataGridViewColumnSortMode.Programmatic
            });

            //Host
            Columns.Add(new DataGridViewTextBoxColumn()
            {
                DataPropertyName = "Host",
                Name = MULTISITE_COLUMN4,
                Width = 180,
                SortMode = DataGridViewColumnSortMode.Programmatic
            });

            //Port
            Columns.Add(new DataGridViewTextBoxColumn()
            {
                DataPropertyName = "Port",
                Name = MULTISITE_COLUMN5,
                MaxInputLength = 5,
                Width = 150,
                SortMode = DataGridViewColumnSortMode.Programmatic
            });

            //Note
            Columns.Add(new DataGridViewTextBoxColumn()
            {
                DataPropertyName = "Note",
                Name = MULTISITE_COLUMN6,
                MaxInputLength = 65535,
                Width = 180,
                SortMode = DataGridViewColumnSortMode.Programmatic
            });            
        }

        /// <summary>
        /// UnhookEvents removes the same three handlers, so the two methods must stay paired.
        /// </summary>
        protected override void HookEvents()
        {
            base.HookEvents();

            EditingControlShowing += XriMultisitesDgv_EditingControlShowing;
            ColumnHeaderMouseClick += XriMultisitesDgv_ColumnHeaderMouseClick;
            DataSourceChanged += XriDgvConfigMultisite_DataSourceChanged;
        }

        protected override void UnhookEvents()
        {
            base.UnhookEvents();

            EditingControlShowing -= XriMultisitesDgv_EditingControlShowing;
            ColumnHeaderMouseClick -= XriMultisitesDgv_ColumnHeaderMouseClick;
            DataSourceChanged -= XriDgvConfigMultisite_DataSourceChanged;
        }

        /// <summary>
        /// A new data source can hold a different number of sites, so the permission to add rows is
        /// worked out again.
        /// </summary>
        private void XriDgvConfigMultisite_DataSourceChanged(object sender, EventArgs e)
        {
            this.AllowUserToAddRows = IsUserAllowedToAddRows();
        }

        /// <summary>
        /// Builds one combo item per SiteType value, shown by its Description() and valued by the
        /// enum value itself. Enum.GetValues returns the values in ascending order.
        /// </summary>
        private List<ComboBoxItems> GetSiteTypeItem()
        {
            List<ComboBoxItems> itemList = new List<ComboBoxItems>();
            ComboBoxItems comboBoxItems;
            foreach (XriSiteInfo.SiteType enumVal in Enum.GetValues(typeof(XriSiteInfo.SiteType)))
            {
                comboBoxItems = new ComboBoxItems();
                comboBoxItems.DisplayMember = enumVal.Description();
                comboBoxItems.ValueMember = enumVal;
                itemList.Add(comboBoxItems);
            }

            return itemList;
        }

        private void XriMultisitesDgv_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The grid reuses its editing control across cells, so the digit filter is removed
            // first. Without this, a text box used for Site ID would keep filtering keys when it
            // moves to Alias.
            e.Control.KeyPress -= new KeyPressEventHandler(numericTextBox_KeyPress);
            if (e.Control is ComboBox)
            {
                // Attach event handler
                ComboBox comboBox = e.Control as ComboBox;
                // Removing the handler before adding it stops repeated edits from attaching it
                // more than once.
                comboBox.SelectedIndexChanged -= new EventHandler(comboMultiSites_SelectedIndexChanged);
                comboBox.SelectedIndexChanged += new EventHandler(comboMultiSites_SelectedIndexChanged);
            }
            else if (e.Control is TextBox)
            {
                e.Control.KeyPress -= new KeyPressEventHandler(numericTextBox_KeyPress);
                // Only the Site ID and port cells get the numeric key filter.
                if (CurrentCell.ColumnIndex == (int)CellColIndexes.SITE_ID ||
                    CurrentCell.ColumnIndex == (int)CellColIndexes.TCP_PORT)
                {
                    e.Control.KeyPress += new KeyPressEventHandler(numericTextBox_KeyPress);
                }
            }
        }

        /// <summary>
        /// Writes the picked type straight into the bound list and raises the dirty check. Two
        /// things are assumed: the grid row index equals the list index, and combo index N equals
        /// the SiteType value N.
        /// </summary>
        private void comboMultiSites_SelectedIndexChanged(object sender, EventArgs e)
        {

            int rowIndex = CurrentCell.RowIndex;

            ComboBox combo = sender as ComboBox;           
           
            BindingSource bs = this.DataSource as BindingSource;
            if (bs != null)
            {
                List<XriSiteInfo> siteInfoList = bs.DataSource as List<XriSiteInfo>;
                if (siteInfoList != null)
                {
                    siteInfoList[rowIndex].Type = (XriSiteInfo.SiteType)combo.SelectedIndex;
                    RaiseCheckDirty();
                }
            }
        }

        /// <summary>
        /// The sorted column is the single selected column, not the clicked one from e; when zero
        /// or several columns are selected, nothing is sorted.
        /// </summary>
        private void XriMultisitesDgv_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            //Check to see if the column has been selected.  If it has, re-sort it in the opposite order
            DataGridViewColumn selectedColumn = (Columns.GetColumnCount(DataGridViewElementStates.Selected) == 1) ? SelectedColumns[0] : null;

            ListSortDirection direction ;

            DataGridViewColumn oldColumn = SortedColumn;

            if (oldColumn != null)
            {
                // Sort the same column again, reversing the SortOrder. 
                if (ReferenceEquals(oldColumn, selectedColumn) &&
                    SortOrder == System.Windows.Forms.SortOrder.Ascending)
                {
                    direction = ListSortDirection.Descending;
                }
                else
                {
                    // Sort a new column and remove the old SortGlyph.
                    direction = ListSortDirection.Ascending;
                    oldColumn.HeaderCell.SortGlyphDirection = SortOrder.None;
                }
            }
            else
                direction = ListSortDirection.Ascending;

            // Sort the selected column.
            BindingSource sortSource = this.DataSource as BindingSource;
            // Sorting runs when the grid is not bound to a BindingSource or when that source
            // supports sorting.
            if ( selectedColumn != null && (sortSource == null || sortSource.SupportsSorting) )
            {
                Sort(selectedColumn, direction);
                selectedColumn.HeaderCell.SortGlyphDirection = direction == ListSortDirection.Ascending ? SortOrder.Ascending : SortOrder.Descending;
            }
        }

        /// <summary>
        /// Rows can be added while either type has room. With limits of 4 XRC and 2 XRT, counts of
        /// 4 and 1 allow adding, while counts of 4 and 2 block it.
        /// </summary>
        private bool IsUserAllowedToAddRows()
        {
            bool isAllowed = true;

            int xrcCount = 0;
            int xrtCount = 0;

            GetSiteCount(out xrcCount, out xrtCount);

            if ((xrcCount >= MaxXrcSiteCount) && (xrtCount >= MaxXrtGatewayCount))
            {
                isAllowed = false;
            }

            return isAllowed;
        }

        private bool IsXrcCountFull()
        {
            bool isFull = false;

            int xrcCount = 0;
            int xrtCount = 0;

            GetSiteCount(out xrcCount, out xrtCount);

            // Full means strictly above the limit. With a limit of 4, a count of 4 is not full and
            // a count of 5 is.
            isFull = xrcCount > MaxXrcSiteCount ? true : false;

            return isFull;
        }

        private bool IsXrtCountFull()
        {
            bool isFull = false;

            int xrcCount = 0;
            int xrtCount = 0;

            GetSiteCount(out xrcCount, out xrtCount);

            isFull = xrtCount > MaxXrtGatewayCount ? true : false;

            return isFull;
        }

        protected override void XriDgvConfig_UserAddedRow(object sender, DataGridViewRowEventArgs e)
        {
            base.XriDgvConfig_UserAddedRow(sender, e);
            // The permission to add rows is checked again after every add and every delete.
            this.AllowUserToAddRows = IsUserAllowedToAddRows();
        }

        protected override void XriDgvConfig_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            base.XriDgvConfig_UserDeletedRow(sender, e);
            this.AllowUserToAddRows = IsUserAllowedToAddRows();
        }

        /// <summary>
        /// A null or non-integer value fails at once. An integer is checked for range, and then for
        /// duplicates only if the range check passed. When the bound data is not a
        /// List&lt;XriSiteInfo&gt;, a parsed integer passes without further checks.
        /// </summary>
        private bool IsValidMultiSiteId(int rowIdx, object value)
        {
            bool isValid = true;

            int siteid = 0;

            if (value != null && int.TryParse(value.ToString(), out siteid))
            {
                List<XriSiteInfo> siteInfoList = GetBindingDs() as List<XriSiteInfo>;

                if (siteInfoList != null)
                {
                    // The type is read from the bound list entry, not from the grid's combo cell.
                    isValid = IsValidMultiSiteIdRange(siteid, siteInfoList[rowIdx].Type, rowIdx) &&
                              !IsDupeMultiSiteId(rowIdx, siteid);
                }
            }
            else
            {
                Rows[rowIdx].ErrorText = String.Format(Translator.Lang.GetString("@Xri_MultiSites_KEY_8"));
                isValid = false;
            }

            return isValid;
        }

        /// <summary>
        /// Every type other than XRC is checked against the XRT limits.
        /// </summary>
        private bool IsValidMultiSiteIdRange(int prmSiteID, XriSiteInfo.SiteType prmSiteType, int index)
        {
            bool isValid = true;

            int xrcCount = 0;
            int xrtCount = 0;

            GetSiteCount(out xrcCount, out xrtCount);

            if (prmSiteType == XriSiteInfo.SiteType.XRC)
            {
                //Validate each XRC sites don't exceeds the maximum count
                if (xrcCount <= MaxXrcSiteCount)
                {
                    // The range is inclusive. With a minimum of 1 and a maximum of 10, IDs 1 and
                    // 10 pass while 0 and 11 fail.
                    isValid = IsValidMultisiteIntRange(MULTISITE_COLUMN2, prmSiteID, MinXrcSiteNumber, MaxXrcSiteNumber, index);
                }
                else
                {
                    Rows[index].ErrorText = String.Format(Translator.Lang.GetString("@Xri_MultiSites_KEY_10"), MaxXrcSiteCount);
                    isValid = false;
                }
            }
            else  //prmSiteType == XriSiteInfo.SiteType.XRT
            {
                //Validate each XRT sites don't exceeds the maximum count
                if (xrtCount <= MaxXrtGatewayCount)
                {
                    isValid = IsValidMultisiteIntRange(MULTISITE_COLUMN2, prmSiteID, MinXrtGatewayNumber, MaxXrtGatewayNumber, index);
                }
                else
                {
                    Rows[index].ErrorText = String.Format(Translator.Lang.GetString("@Xri_MultiSites_KEY_10"), MaxXrtGatewayCount);
                    isValid = false;
                }
            }

            return isValid;
        }

        private bool IsDupeMultiSiteId(int rowIdx, int newSiteId)
        {
            bool isDupe = false;

            List<XriSiteInfo> siteInfoList = GetBindingDs() as List<XriSiteInfo>;
                
            if (siteInfoList != null)
            {
                if (siteInfoList.Any(
                    site =>
                    {
                        // The entry at rowIdx is skipped so that a row never counts as a duplicate
                        // of itself.
                        return site.SiteId == newSiteId && siteInfoList.IndexOf(site) != rowIdx;
                    }
                        ))
                {
                    Rows[rowIdx].ErrorText = Translator.Lang.GetString("@Xri_MultiSites_KEY_13");
                    isDupe = true;
                }
            }

            return isDupe;
        }

        /// <summary>
        /// Only a literal IPv4 or IPv6 address passes, so host names are rejected. A null value
        /// gets its own message.
        /// </summary>
        private bool IsValidMultisiteIp(int rowIdx, object value)
        {
            bool isValid = true;

            if (value != null)
            {
                IPAddress ip = null;
                if (!IPAddress.TryParse(value.ToString(), out ip))
                {
                    Rows[rowIdx].ErrorText = Translator.Lang.GetString("@Xri_MultiSites_KEY_9");
                    isValid = false;
                }
            }
            else
            {
                Rows[rowIdx].ErrorText = Translator.Lang.GetString("@Xri_MultiSites_KEY_14");
                isValid = false;
            }

            return isValid;
        }

        private bool IsValidMultisitePort(int rowIdx, object value)
        {
            bool isValid = true;
            int port = 0;

            if (value != null && int.TryParse(value.ToString(), out port))
            {
                // The port must be between 1 and 65535, so 0 and 70000 fail. The host and port
                // pair must also be unique, but that is checked only after the range passes.
                isValid = IsValidMultisiteIntRange(MULTISITE_COLUMN5, port, 1, MAX_PORT_NUM, rowIdx) &&
                          !IsDupeMulsiteIpPortCombo(rowIdx, port);
            }
            else
            {
                Rows[rowIdx].ErrorText = String.Format(Translator.Lang.GetString("@Xri_MultiSites_KEY_16"));
                isValid = false;
            }

            return isValid;
        }

        /// <summary>
        /// Both bounds are inclusive. The message is given the field name, the minimum and the
        /// maximum, in that order.
        /// </summary>
        private bool IsValidMultisiteIntRange(string fieldName, int value, int min, int max, int rowIdx)
        {
            bool isValid = true;

            if ((value > max) || (value < min))
            {
                Rows[rowIdx].ErrorText = String.Format(Translator.Lang.GetString("@Xri_MultiSites_KEY_15"), fieldName, min, max);
                isValid = false;
            }

            return isValid;
        }

        private bool IsDupeMulsiteIpPortCombo(int rowIdx, int port)
        {
            bool isDupe = false;

            // This row's host comes from the grid cell, while the other rows' hosts come from the
            // bound list.
            object host = Rows[rowIdx].Cells[(int)CellColIndexes.HOST].FormattedValue;
            if (host != null)
            {
                string ipAddr = host.ToString();
           
                List<XriSiteInfo> multisiteList = GetBindingDs() as List<XriSiteInfo>;
                if (multisiteList != null)
                {
                    if (multisiteList.Any(
                        si =>
                        {
                            return multisiteList.IndexOf(si) != rowIdx && si.Host.Equals(ipAddr) && si.Port == port;
                        }
                            ))
                    {
                        Rows[rowIdx].ErrorText = Translator.Lang.GetString("@XriDgvConfigMultsite_Duplicate_HostPort");
                        isDupe = true;
                    }
                }
            }

            return isDupe;
        }

        /// <summary>
        /// Counts come from the configuration singleton, not from the grid's bound list. Site types
        /// other than XRC and XRT are not counted.
        /// </summary>
        public void GetSiteCount(out int xrcCount, out int xrtCount)
        {
            xrcCount = 0;
            xrtCount = 0;

            foreach (XriSiteInfo xriSiteInfo in XriConfiguration.GetInstance().SiteInfoList)
            {
                if (xriSiteInfo.Type == XriSiteInfo.SiteType.XRC)
                {
                    xrcCount++;
                }
                else if (xriSiteInfo.Type == XriSiteInfo.SiteType.XRT)
                {
                    xrtCount++;
                }
            }
        }

        /// <summary>
        /// A type fails only when its count is already above its limit; other types always pass.
        /// </summary>
        private bool IsValidType(int rowIdx, XriSiteInfo.SiteType siteType)
        {
            bool isValid = true;

            if (siteType == XriSiteInfo.SiteType.XRC)
            {
                if (IsXrcCountFull())
                {
                    Rows[rowIdx].ErrorText = Translator.Lang.GetString("@Xri_MultiSites_KEY_11");
                    isValid = false;
                }
            }
            else if (siteType == XriSiteInfo.SiteType.XRT)
            {
                if (IsXrtCountFull())
                {
                    Rows[rowIdx].ErrorText = Translator.Lang.GetString("@Xri_MultiSites_KEY_12");
                    isValid = false;
                }
            }

            return isValid;
        }

        /// <summary>
        /// Only the site ID, type, host and port cells are validated; every other column returns
        /// true.
        /// </summary>
        protected override bool IsValidCell(DataGridViewCellValidatingEventArgs e)
        {
            bool isValid = true;

            if (e.ColumnIndex == (int)CellColIndexes.SITE_ID)
            {
                isValid = IsValidMultiSiteId(e.RowIndex, e.FormattedValue);
            }
            else if (e.ColumnIndex == (int)CellColIndexes.TYPE)
            {
                isValid = IsValidType(e.RowIndex, GetSiteTypeFromRowCombo(e.RowIndex));
            }
            else if (e.ColumnIndex == (int)CellColIndexes.HOST)
            {
                isValid = IsValidMultisiteIp(e.RowIndex, e.FormattedValue);
            }
            else if (e.ColumnIndex == (int)CellColIndexes.TCP_PORT)
            {
                isValid = IsValidMultisitePort(e.RowIndex, e.FormattedValue);
            }

            return isValid;
        }

        private XriSiteInfo.SiteType GetSiteTypeFromRowCombo(int rowIdx)
        {
            // XRC is used when the type cell is not a combo box cell.
            XriSiteInfo.SiteType siteType = XriSiteInfo.SiteType.XRC;

            DataGridViewComboBoxCell dgvCombo = Rows[rowIdx].Cells[(int)CellColIndexes.TYPE] as DataGridViewComboBoxCell;

            if (dgvCombo != null)
            {
                siteType = (XriSiteInfo.SiteType)dgvCombo.Value;
            }

            return siteType;
        }

        protected override bool IsValidRow(int rowIdx)
        {
            object siteId = Rows[rowIdx].Cells[(int)CellColIndexes.SITE_ID].FormattedValue;
            object ipAddr = Rows[rowIdx].Cells[(int)CellColIndexes.HOST].FormattedValue;
            object port = Rows[rowIdx].Cells[(int)CellColIndexes.TCP_PORT].FormattedValue;

            // The && stops at the first failing check, so ErrorText holds only that check's
            // message. The checks run in this order: site ID, host, port, then type.
            return IsValidMultiSiteId(rowIdx, siteId) && IsValidMultisiteIp(rowIdx, ipAddr) && IsValidMultisitePort(rowIdx, port)
                && IsValidType(rowIdx, GetSiteTypeFromRowCombo(rowIdx));            
        }

    }

}
