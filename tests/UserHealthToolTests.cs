using System.Linq;
using System.Windows.Forms;
using CPFormsControlsLib.UserHealthTool;
using SytaDor;
using Xunit;
using static SollaTra.Tests.FormRunner;

namespace SollaTra.Tests
{
    public class UserHealthToolTests
    {
        /// <summary>
        /// The user health tool reports a registered but disabled user as registered, not
        /// enabled, and on this site.
        /// </summary>
        [Fact]
        public void UserHealthReportsRegisteredEnabledAndSite()
        {
            using (StandIn standIn = new StandIn())
            {
                // Id 7 must match the value typed into nudUserId below, and Disabled is the only
                // flag set on the record.
                standIn.State.UnitRecords.Add(new MelderiaSu { Id = 7, Disabled = true });
                string[] results = null;
                RunWindow(new UserHealthTool(standIn.Connect(), standIn.State.SiteId), form =>
                {
                    Find<NumericUpDown>(form, "nudUserId").Value = 7;
                    Click(form, "btnCheck");
                    // Each row becomes its first column and its second column joined by '=', so
                    // both the order and both texts are compared.
                    results = Find<ListView>(form, "lvResults").Items.Cast<ListViewItem>().Select(i => i.Text + "=" + i.SubItems[1].Text).ToArray();
                });

                Assert.Equal(new[]
                {
                    "@UserHealthTool_KEY_1=@UserHealthTool_KEY_7",
                    "@UserHealthTool_KEY_2=@UserHealthTool_KEY_8",
                    "@UserHealthTool_KEY_3=@UserHealthTool_KEY_4"
                }, results);
            }
        }
    }
}
