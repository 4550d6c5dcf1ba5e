using System.Linq;
using System.Net;
using System.Windows.Forms;
using CPFormsControlsLib.MultiSite;
using SytaDor;
using Xunit;
using static SollaTra.Tests.FormRunner;

namespace SollaTra.Tests
{
    public class MultiSiteTests
    {
        /// <summary>
        /// In the multi-site table one site is deleted, one edited and one added and saved; opened
        /// again, the table shows exactly that.
        /// </summary>
        [Fact]
        public void EditedDeletedAndNewSitesAreSavedAndReadBack()
        {
            using (StandIn standIn = new StandIn())
            {
                string address = IPAddress.Loopback.ToString();
                // Two sites are added before the window opens, so it lists them next to the local
                // site.
                standIn.State.Sites.Add(new MelderiaSite { SiteNumber = 5, Alias = "East" });
                standIn.State.Sites.Add(new MelderiaSite { SiteNumber = 6, Alias = "West" });
                string[] listed = null;
                RunWindow(new MelderiaMultiSiteConfigSpreadsheet(standIn.Connect()), form =>
                {
                    ListView sites = Find<ListView>(form, "lvSites");
                    // Rows are picked by their alias column, the second subitem.
                    sites.Items.Cast<ListViewItem>().Single(i => i.SubItems[1].Text == "West").Selected = true;
                    Click(form, "btnDelete");
                    sites.Items.Cast<ListViewItem>().Single(i => i.SubItems[1].Text == "East").Selected = true;
                    // The alias and address typed here are stored in the selected row only when
                    // Apply is clicked.
                    Find<TextBox>(form, "tbAlias").Text = "North";
                    Find<TextBox>(form, "tbIpAddress").Text = address;
                    Click(form, "btnApply");
                    // New starts a blank row, which is given an alias and address and applied the
                    // same way.
                    Click(form, "btnNew");
                    Find<TextBox>(form, "tbAlias").Text = "South";
                    Find<TextBox>(form, "tbIpAddress").Text = address;
                    Click(form, "btnApply");
                    // Save's message boxes are closed, so the window can finish and close.
                    CloseMessages(form, () => Click(form, "btnSave"));
                });
                RunWindow(new MelderiaMultiSiteConfigSpreadsheet(standIn.Connect()), form =>
                {
                    listed = Find<ListView>(form, "lvSites").Items.Cast<ListViewItem>()
                        .Select(i => i.Text + "|" + i.SubItems[1].Text + "|" + i.SubItems[2].Text).ToArray();
                });

                // The local site comes first with an empty alias and address. The new site takes
                // number 6, the number West had before it was deleted.
                Assert.Equal(new[] { standIn.State.SiteId + "||", "5|North|" + address, "6|South|" + address }, listed);
            }
        }
    }
}
