using System.Linq;
using System.Windows.Forms;
using CPFormsControlsLib.UserRoles;
using SytaDor;
using Xunit;
using static SollaTra.Tests.FormRunner;

namespace SollaTra.Tests
{
    public class UserRolesTests
    {
        /// <summary>
        /// In the user role window (the legacy role file of a CP controller, the I18N one of an XRI
        /// controller) the monitor is given Save User and New Site, held by the administrator only, is
        /// taken from it; opened again, the window shows the tick, and New Site's row with no tick.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void TickedRoleIsSavedAndReadBack(bool isXri)
        {
            using (StandIn standIn = new StandIn(isXri))
            {
                object ticked = null;
                object[] newSite = null;
                RunWindow(new UserRoleManager(standIn.Connect()), form =>
                {
                    Row(form, CyritraSaveUser.OP_CODE).Cells["MONITOR"].Value = true;
                    Row(form, CyritraNewSite.OP_CODE).Cells["ADMIN"].Value = false;
                    Click(form, "btnSave");
                });
                RunWindow(new UserRoleManager(standIn.Connect()), form =>
                {
                    ticked = Row(form, CyritraSaveUser.OP_CODE).Cells["MONITOR"].Value;
                    newSite = Row(form, CyritraNewSite.OP_CODE).Cells.Cast<DataGridViewCell>().Skip(1).Select(cell => cell.Value).ToArray();
                });

                Assert.Equal(true, ticked);
                Assert.Equal(new object[] { false, false, false, false }, newSite);
            }
        }

        private static DataGridViewRow Row(Form form, int opCode)
        {
            return Find<DataGridView>(form, "dgvRoles").Rows.Cast<DataGridViewRow>().Single(r => (int)r.Tag == opCode);
        }
    }
}
