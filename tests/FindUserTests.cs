using System.Windows.Forms;
using CPFormsControlsLib.SiteStatus;
using SytaDor;
using Xunit;
using static SollaTra.Tests.FormRunner;

namespace SollaTra.Tests
{
    public class FindUserTests
    {
        /// <summary>
        /// Find User says that an unknown user is on no site, then gives the site of a registered one whose id
        /// is typed over the first (one text change, as typing over a selection makes).
        /// </summary>
        [Fact]
        public void FindUserShowsTheSiteOfTheUser()
        {
            using (StandIn standIn = new StandIn())
            {
                standIn.State.UnitRecords.Add(new MelderiaSu { Id = 7 });
                string found = null;
                string notFound = null;
                RunWindow(new FrmFindUser(standIn.Connect().Con), form =>
                {
                    Find<NumericUpDown>(form, "nudUserId").Text = "8";
                    Click(form, "btnFind");
                    notFound = Find<Label>(form, "lblResult").Text;
                    Find<NumericUpDown>(form, "nudUserId").Text = "7";
                    Click(form, "btnFind");
                    found = Find<Label>(form, "lblResult").Text;
                });

                Assert.Equal("@FrmFindUser_KEY_1 " + standIn.State.SiteId, found);
                Assert.Equal("@FrmFindUser_KEY_2", notFound);
            }
        }
    }
}
