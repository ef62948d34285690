/*
 * Checks a first start with no settings file: the form writes AppSettings.xml in the working
 * folder, counts one start, labels in English and runs the six-minute default countdown.
 */
using System.IO;
using System.Windows.Forms;
using WeldeRex;
using Xunit;

namespace BrivaVia.Tests
{
    public class StartTests
    {
        [Fact]
        public void FirstStartWritesDefaultsAndRunsTheDefaultCountdown()
        {
            using (FormMain form = Ui.Start())
            {
                Assert.True(File.Exists(Path.Combine(Ui.Folder, "AppSettings.xml")));
                Assert.Equal("00 : 06 : 00", form.display.Text);
                Assert.True(Ui.Get<Timer>(form, "timer").Enabled);
                Assert.Equal("Timer", Ui.Get<TabPage>(form, "tab_timer").Text);
                Assert.Equal(1, TimerSettings.RetrieveSettings().startCount);
            }
        }
    }
}
