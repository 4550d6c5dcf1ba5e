/*
 * Fetches the site list from the controller when the window is shown, lists it filtered by the
 * search box, and lets the user edit one selected site, add sites and delete them. Pending work is
 * kept in three lists beside sites, linked by object identity: each list item's Tag is the same
 * MelderiaSite object held in those lists, so an edit changes it everywhere. Save sends deletions
 * first, then new sites, then edited ones, and reloads the list from the controller only after
 * every request is accepted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using CPFormsControlsLib.General;
using SytaDor;
using SytaDor.Connections;

namespace CPFormsControlsLib.MultiSite
{
    /// <summary>
    /// The sites of the multi-site network (Settings > Multi-Site): new, edited and deleted sites
    /// are kept here until Save sends them.
    /// </summary>
    public partial class MelderiaMultiSiteConfigSpreadsheet : Form
    {
        private readonly MelderiaNetConnection netConnection;
        /// <summary>
        /// Every site on show: the loaded ones plus new ones, minus deleted ones; ShowSites always
        /// builds the list from this.
        /// </summary>
        private readonly List<MelderiaSite> sites = new List<MelderiaSite>();
        /// <summary>
        /// Sites the controller does not have yet; a site is never in both this list and
        /// changedSites.
        /// </summary>
        private readonly List<MelderiaSite> newSites = new List<MelderiaSite>();
        private readonly List<MelderiaSite> changedSites = new List<MelderiaSite>();
        /// <summary>
        /// Only sites that were loaded from the controller, since a new site is simply dropped.
        /// </summary>
        private readonly List<MelderiaSite> deletedSites = new List<MelderiaSite>();

        public MelderiaMultiSiteConfigSpreadsheet(MelderiaNetConnection netConnection)
        {
            InitializeComponent();
            this.netConnection = netConnection;
        }

        private void MelderiaMultiSiteConfigSpreadsheet_Shown(object sender, EventArgs e)
        {
            LoadSites();
        }

        private void LoadSites()
        {
            MelderiaNetMsg reply = new CyritraTrans(netConnection.Con).SendWait(new CyritraGetSite());
            CyritraSiteReturn siteReturn = reply as CyritraSiteReturn;
            // On no reply or a refusal, the message is shown and both the list and any pending
            // changes stay as they were.
            if (siteReturn == null)
            {
                RefusalMessage.Show(this, reply);
                return;
            }
            sites.Clear();
            sites.AddRange(siteReturn.SiteList);
            ShowSites(null);
        }

        /// <summary>
        /// Lists the sites whose number, alias or address holds the search text, and selects the
        /// given one.
        /// </summary>
        private void ShowSites(MelderiaSite selected)
        {
            string text = tbSearch.Text.Trim();
            lvSites.BeginUpdate();
            lvSites.Items.Clear();
            foreach (MelderiaSite site in sites.OrderBy(s => s.SiteNumber))
            {
                string[] cells = { site.SiteNumber.ToString(), site.Alias, site.IpAddress };
                // Empty search text matches every site; otherwise "10" matches site 10 or 110, an
                // alias containing "10", or an address such as 192.168.1.10.
                if (text.Length == 0 || cells.Any(c => c.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0))
                {
                    ListViewItem item = new ListViewItem(cells) { Tag = site };
                    lvSites.Items.Add(item);
                    item.Selected = site == selected;
                }
            }
            lvSites.EndUpdate();
            // Needed because clearing the items can leave nothing selected, and the edit panel
            // must follow.
            ShowSelectedSite();
        }

        private void lvSites_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowSelectedSite();
        }

        /// <summary>
        /// One selected site can be edited.
        /// </summary>
        private void ShowSelectedSite()
        {
            // With none or several selected the panel is disabled, so btnApply_Click only runs
            // with exactly one item selected.
            pnlEdit.Enabled = lvSites.SelectedItems.Count == 1;
            if (pnlEdit.Enabled)
            {
                MelderiaSite site = (MelderiaSite)lvSites.SelectedItems[0].Tag;
                nudSiteNumber.Value = site.SiteNumber;
                tbAlias.Text = site.Alias;
                tbIpAddress.Text = site.IpAddress;
            }
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            MelderiaSite site = (MelderiaSite)lvSites.SelectedItems[0].Tag;
            // The designer limits this box to 1 through 999.
            int siteNumber = (int)nudSiteNumber.Value;
            IPAddress address;
            if (!IPAddress.TryParse(tbIpAddress.Text.Trim(), out address))
            {
                MessageBox.Show(this, Translator.Lang.GetString("@MultiSite_KEY_1"), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Checks all sites, including those the search hides, so two sites never share a
            // number.
            if (sites.Any(s => s != site && s.SiteNumber == siteNumber))
            {
                MessageBox.Show(this, Translator.Lang.GetString("@MultiSite_KEY_2"), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            site.SiteNumber = siteNumber;
            site.Alias = tbAlias.Text.Trim();
            site.IpAddress = address.ToString();
            // A new site goes out whole with CyritraNewSite, so it is not also queued as changed;
            // Contains keeps a site from being queued twice.
            if (!newSites.Contains(site) && !changedSites.Contains(site))
            {
                changedSites.Add(site);
            }
            ShowSites(site);
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            // One above the highest number: sites 3 and 7 give 8, and an empty list gives 0 + 1 =
            // 1.
            MelderiaSite site = new MelderiaSite { SiteNumber = sites.Select(s => s.SiteNumber).DefaultIfEmpty(0).Max() + 1 };
            sites.Add(site);
            newSites.Add(site);
            // Clearing the search lets the new, still blank site show and be selected.
            tbSearch.Text = "";
            ShowSites(site);
        }

        /// <summary>
        /// A new site is dropped; a saved one is deleted by Save.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in lvSites.SelectedItems)
            {
                MelderiaSite site = (MelderiaSite)item.Tag;
                sites.Remove(site);
                // Remove returns false for a loaded site, which then drops any pending edit and is
                // queued for deletion.
                if (!newSites.Remove(site))
                {
                    changedSites.Remove(site);
                    deletedSites.Add(site);
                }
            }
            ShowSites(null);
        }

        /// <summary>
        /// Deletes (one site by CyritraDeleteSite, several at once by CyritraRemoveMultiSites),
        /// adds and saves; it stops at the first request the controller does not take, keeping
        /// what is left for another Save.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (deletedSites.Count == 1 && !Send(new CyritraDeleteSite { SiteId = deletedSites[0].Id }))
            {
                return;
            }
            if (deletedSites.Count > 1 && !Send(new CyritraRemoveMultiSites { removeSites = deletedSites.Select(s => s.Id).ToList() }))
            {
                return;
            }
            // Reached only when the deletions were accepted or there were none.
            deletedSites.Clear();
            // A copy, because accepted sites are removed while looping; after a refusal only the
            // unsent ones remain.
            foreach (MelderiaSite site in newSites.ToArray())
            {
                if (!Send(new CyritraNewSite { Site = site }))
                {
                    return;
                }
                newSites.Remove(site);
            }
            if (changedSites.Count > 0)
            {
                MelderiaSiteList siteList = new MelderiaSiteList();
                siteList.AddRange(changedSites);
                if (!Send(new CyritraSaveSite(siteList)))
                {
                    return;
                }
                changedSites.Clear();
            }
            // Replaces the local sites with the controller's list once every pending change has
            // been accepted.
            LoadSites();
        }

        private bool Send(MelderiaNetMsg request)
        {
            MelderiaNetMsg reply = new CyritraTrans(netConnection.Con).SendWait(request);
            // A null reply counts as not taken, and RefusalMessage says that no reply came.
            if (!(reply is CyritraAck))
            {
                RefusalMessage.Show(this, reply);
                return false;
            }
            return true;
        }

        private void tbSearch_TextChanged(object sender, EventArgs e)
        {
            ShowSites(null);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
