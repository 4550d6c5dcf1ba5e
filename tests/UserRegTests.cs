using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CPFormsControlsLib.UserReg;
using SytaDor;
using SytaDor.Connections;
using SytaDor.UserRole;
using Xunit;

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
                    using (System.Windows.Forms.Timer closeMessage = new System.Windows.Forms.Timer { Interval = 100 })
                    {
                        closeMessage.Tick += (sender, e) =>
                        {
                            Form message = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form && f.Modal);
                            if (message != null)
                            {
                                reported = message.Text;
                                message.Close();
                            }
                        };
                        closeMessage.Start();
                        Click(form, "btnSave");
                    }
                });

                Assert.Equal("@RefusalMessage_KEY_1", reported);
                Assert.Equal("Old", ((MelderiaSu)standIn.State.UnitRecords.Single()).Alias);
            }
        }

        private static void Click(Form form, string buttonName)
        {
            ToolStripItem toolItem = form.Controls.OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).FirstOrDefault(i => i.Name == buttonName);
            if (toolItem != null)
            {
                toolItem.PerformClick();
            }
            else
            {
                ((Button)form.Controls.Find(buttonName, true)[0]).PerformClick();
            }
        }

        /// <summary>
        /// Shows the window on its own UI thread, runs the steps once it has loaded, and closes it.
        /// </summary>
        private static void RunWindow(Form form, Action<Form> steps)
        {
            Exception failure = null;
            Thread uiThread = new Thread(() =>
            {
                try
                {
                    form.Shown += (sender, e) => form.BeginInvoke((Action)(() =>
                    {
                        try
                        {
                            steps(form);
                        }
                        catch (Exception ex)
                        {
                            failure = ex;
                        }
                        form.Close();
                    }));
                    Application.Run(form);
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
            });
            uiThread.SetApartmentState(ApartmentState.STA);
            uiThread.Start();
            Assert.True(uiThread.Join(60000), "window closed");
            Assert.Null(failure);
        }
    }
}
