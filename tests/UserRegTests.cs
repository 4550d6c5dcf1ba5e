using System.Linq;
using System.Windows.Forms;
using CPFormsControlsLib.UserReg;
using SytaDor;
using SytaDor.Connections;
using SytaDor.UserRole;
using Xunit;
using static SollaTra.Tests.FormRunner;

namespace SollaTra.Tests
{
    [Collection("Main window")]
    public class UserRegTests
    {
        /// <summary>
        /// In the user registration window a new user (with the id the controller gives) and a new
        /// group are saved; the controller keeps them and the window lists them again.
        /// </summary>
        [Fact]
        public void NewUserAndGroupSavedInTheWindowAreKeptAndListed()
        {
            using (StandIn standIn = new StandIn())
            {
                MelderiaNetConnection conn = standIn.Connect();
                int listed = 0;
                RunWindow(new UserRegForm(conn), form =>
                {
                    DataGridView grid = (DataGridView)form.Controls.Find("dgvUsers", true)[0];
                    Click(form, "btnNewUser");
                    grid.Rows[0].Cells["colAlias"].Value = "Alpha";
                    Click(form, "btnNewGroup");
                    Click(form, "btnSave");
                    listed = grid.Rows.Count;
                });

                Assert.Equal(2, listed);
                lock (standIn.State.UnitRecords)
                {
                    Assert.Equal("Alpha", standIn.State.UnitRecords.OfType<MelderiaSu>().Single().Alias);
                    Assert.Single(standIn.State.UnitRecords.OfType<MelderiaGroup>());
                }
            }
        }

        /// <summary>
        /// A save the controller refuses (NAK: a monitor may not change users) is told to the user,
        /// and the user keeps its alias.
        /// </summary>
        [Fact]
        public void RefusedSaveIsReportedToTheUser()
        {
            using (StandIn standIn = new StandIn())
            {
                standIn.State.UserRole = UserRolesEnum.MONITOR;
                standIn.State.UnitRecords.Add(new MelderiaSu { Id = 7, Alias = "Old" });
                MelderiaNetConnection conn = standIn.Connect();
                string reported = null;
                RunWindow(new UserRegForm(conn), form =>
                {
                    DataGridView grid = (DataGridView)form.Controls.Find("dgvUsers", true)[0];
                    grid.Rows[0].Cells["colAlias"].Value = "New";
                    reported = CloseMessages(form, () => Click(form, "btnSave"));
                });

                Assert.Equal("@RefusalMessage_KEY_1", reported);
                Assert.Equal("Old", ((MelderiaSu)standIn.State.UnitRecords.Single()).Alias);
            }
        }
    }
}
