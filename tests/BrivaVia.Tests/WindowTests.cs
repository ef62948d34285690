/*
 * Tests the main form's window behaviour: closing to the tray, restoring from the tray icon, the
 * tray balloon, and the About and Exit menu items. Each test starts a form through Ui and calls
 * its handlers by name with Ui.Call. After every change of window state it calls Moved so the form
 * reacts before the asserts run.
 */
using System;
using System.IO;
using System.Windows.Forms;
using WeldeRex;
using Xunit;

namespace BrivaVia.Tests
{
    /// <summary>
    /// Windows raises Move when a window is minimised or restored; Mono does not, so these tests
    /// raise the form's Move handler themselves after each change of state.
    /// </summary>
    public class WindowTests
    {
        static bool BalloonShown()
        {
            foreach (Form open in Application.OpenForms)
            {
                // The type is matched by its name, and the search stops at the first match.
                if (open.GetType().Name == "BalloonWindow")
                {
                    // Closing the balloon means a later call finds nothing unless a new balloon
                    // opens.
                    open.Close();
                    return true;
                }
            }
            return false;
        }

        static void Moved(FormMain form)
        {
            Ui.Call(form, "TestWindowStateChanged_Event", form, EventArgs.Empty);
            // Pending messages are processed so the form's state changes land before the caller
            // asserts.
            Application.DoEvents();
        }

        [Fact]
        public void CloseButtonMinimisesToTrayAndIconClickRestores()
        {
            using (FormMain form = Ui.Start())
            {
                // Cancel starts false, so the assert below proves the handler set it.
                FormClosingEventArgs closing = new FormClosingEventArgs(CloseReason.UserClosing, false);
                Ui.Call(form, "OverWriteFormCloseButton_Event", form, closing);
                Moved(form);
                Assert.True(closing.Cancel);
                Assert.Equal(FormWindowState.Minimized, form.WindowState);
                Assert.False(form.ShowInTaskbar);
                Assert.True(Ui.Get<ToolStripMenuItem>(form, "menuItem_ShowTimer").Available);
                Assert.True(BalloonShown());

                // The left single click on the tray icon is passed with a null sender.
                Ui.Call(form, "ShowTimer_MouseClick", null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                Moved(form);
                Assert.Equal(FormWindowState.Normal, form.WindowState);
                Assert.True(form.ShowInTaskbar);
                Assert.False(Ui.Get<ToolStripMenuItem>(form, "menuItem_ShowTimer").Available);
            }
        }

        [Fact]
        public void BalloonShowsOnlyOnTheFirstLaunch()
        {
            // A launch is started and disposed first, so the next launch is not the first one.
            Ui.Start().Dispose();
            using (FormMain form = Ui.Start(true))
            {
                form.WindowState = FormWindowState.Minimized;
                Moved(form);
                Assert.True(Ui.Get<ToolStripMenuItem>(form, "menuItem_ShowTimer").Available);
                // False here shows no balloon appeared on this later launch.
                Assert.False(BalloonShown());
            }
        }

        [Fact]
        public void AboutHelpAndExit()
        {
            FormMain form = Ui.Start();
            string caption = null;
            // Registered before the click so it catches the About box, records its caption and
            // closes it.
            Ui.OnDialog<Form>(box => { caption = box.Text; box.Close(); });
            Ui.Click(form, "menuItem_About");
            Assert.Equal("About BrivaVia", caption);
            Assert.True(File.Exists(TimerSettings.helpFilePath));

            form.Show();
            Ui.Click(form, "menuItemStopwatchExit");
            // Exit disposes the form, which is why this test uses no using block.
            Assert.True(form.IsDisposed);
        }
    }
}
