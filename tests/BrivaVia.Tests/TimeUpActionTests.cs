/*
 * Checks the reboot alarm end to end. With reboot chosen, clearing the countdown and firing
 * timer_Tick by hand raises ShutDownWindows, and its OK button starts shutdown.exe with restart
 * arguments.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using WeldeRex;
using Xunit;

namespace BrivaVia.Tests
{
    public class TimeUpActionTests
    {
        [Fact]
        public void RebootAlarmRunsShutdownWithRestartArguments()
        {
            using (FormMain form = Ui.Start())
            {
                Ui.Click(form, "menuItem_RebootWindows");
                ShutDownWindows shown = null;
                string seconds = null;
                Ui.OnDialog<ShutDownWindows>(dialog =>
                {
                    shown = dialog;
                    seconds = Ui.Get<Label>(dialog, "seconds").Text;
                    Ui.Click(dialog, "button_OK");
                });
                // Two stops clear the countdown to zero, so one direct tick finds the time up.
                Ui.Click(form, "menuBarStop");
                Ui.Click(form, "menuBarStop");
                Ui.Call(form, "timer_Tick", null, EventArgs.Empty);
                Process process = Ui.Get<Process>(shown, "process");
                // The dialog counts from 30 seconds. After OK its title reads "Program exiting..",
                // and the process it started must end with exit code 0.
                Assert.Equal("30", seconds);
                Assert.Equal("Program exiting..", shown.Text);
                Assert.EndsWith("shutdown.exe", process.StartInfo.FileName);
                Assert.Equal("-r -f -t 00", process.StartInfo.Arguments);
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
            }
        }
    }
}
