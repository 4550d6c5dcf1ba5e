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
        /// controller) the monitor is given Save User; opened again, the window shows the tick.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void TickedRoleIsSavedAndReadBack(bool isXri)
        {
            using (StandIn standIn = new StandIn(isXri))
            {
                object ticked = null;
                RunWindow(new UserRoleManager(standIn.Connect()), form =>
                {
                    SaveUserRow(form).Cells["MONITOR"].Value = true;
                    Click(form, "btnSave");
                });
                RunWindow(new UserRoleManager(standIn.Connect()), form => ticked = SaveUserRow(form).Cells["MONITOR"].Value);

                Assert.Equal(true, ticked);
            }
        }

        private static DataGridViewRow SaveUserRow(Form form)
        {
            return Find<DataGridView>(form, "dgvRoles").Rows.Cast<DataGridViewRow>().Single(r => (int)r.Tag == CyritraSaveUser.OP_CODE);
        }
    }
}
