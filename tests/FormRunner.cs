using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// Run in parallel under Mono, the tests now and then crashed the test host or failed (windows on
// several UI threads at once); one at a time they pass.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SollaTra.Tests
{
    /// <summary>
    /// Runs a window of the program the way its user does: shown on its own UI thread, its
    /// buttons and menu items clicked.
    /// </summary>
    internal static class FormRunner
    {
        /// <summary>
        /// Shows the window on its own UI thread, runs the steps once it has loaded, and closes it.
        /// </summary>
        public static void RunWindow(Form form, Action<Form> steps)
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

        /// <summary>
        /// The window's control or tool strip item of that name (its designer field).
        /// </summary>
        public static T Find<T>(Form form, string name) where T : class
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        /// <summary>
        /// Clicks the window's button, tool strip button or menu item of that name.
        /// </summary>
        public static void Click(Form form, string name)
        {
            object clicked = Find<object>(form, name);
            ToolStripItem toolItem = clicked as ToolStripItem;
            if (toolItem != null)
            {
                toolItem.PerformClick();
            }
            else
            {
                ((Button)clicked).PerformClick();
            }
        }

        /// <summary>
        /// Waits up to 20 s for the condition while the window's UI thread goes on handling its
        /// messages.
        /// </summary>
        public static void PumpUntil(Func<bool> condition, string what)
        {
            DateTime deadline = DateTime.Now.AddSeconds(20);
            while (!condition() && DateTime.Now < deadline)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            Assert.True(condition(), what);
        }

        /// <summary>
        /// Runs the action, handing each dialog or message box it shows to answer, which fills it in
        /// and closes it.
        /// </summary>
        public static void AnswerDialogs(Form form, Action<Form> answer, Action action)
        {
            using (System.Windows.Forms.Timer answerDialog = new System.Windows.Forms.Timer { Interval = 100 })
            {
                answerDialog.Tick += (sender, e) =>
                {
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form && f.Modal);
                    if (dialog != null)
                    {
                        answer(dialog);
                    }
                };
                answerDialog.Start();
                action();
            }
        }

        /// <summary>
        /// Runs the action, closing each message box it shows, and gives the caption of the last one.
        /// </summary>
        public static string CloseMessages(Form form, Action action)
        {
            string caption = null;
            AnswerDialogs(form, message =>
            {
                caption = message.Text;
                message.Close();
            }, action);
            return caption;
        }

        /// <summary>
        /// Runs the action, answering each message box it shows with the answer and, in each file
        /// dialog (Mono's: the window with a file name box), choosing the file; gives the text of
        /// the last message box (Mono's message window keeps it in msgbox_text).
        /// </summary>
        public static string AnswerMessages(Form form, Action action, DialogResult answer, string file = null)
        {
            string text = null;
            AnswerDialogs(form, dialog =>
            {
                ComboBox fileName = dialog.Controls.OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                if (fileName != null)
                {
                    fileName.Text = file;
                    ((Button)dialog.AcceptButton).PerformClick();
                }
                else
                {
                    text = (string)dialog.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
                    dialog.DialogResult = answer;
                }
            }, action);
            return text;
        }
    }
}
