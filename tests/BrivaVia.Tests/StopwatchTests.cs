/*
 * Drives the stopwatch tab: play-pause, reset, lap capture with the camera button, and the
 * StopwatchLAP list that shows, saves and clears the laps.
 */
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using WeldeRex;
using Xunit;

namespace BrivaVia.Tests
{
    public class StopwatchTests
    {
        [Fact]
        public void PlayPausesAndResetClearsTheStopwatch()
        {
            using (FormMain form = Ui.Start())
            {
                form.Show();
                Ui.Click(form, "menuBarStopwatchPlayPause");
                // 400 ms of running shows as a tenths digit from 1 to 9. The text is read after a
                // further 200 ms and must still match 300 ms later, since a paused stopwatch does
                // not move.
                Ui.Pump(400);
                Ui.Click(form, "menuBarStopwatchPlayPause");
                Assert.False(Ui.Get<Stopwatch>(form, "stopWatch").IsRunning);
                Ui.Pump(200);
                string paused = form.stopwatchDisplay.Text;
                Assert.Matches(@"^00:00:00\.[1-9]$", paused);
                Ui.Pump(300);
                Assert.Equal(paused, form.stopwatchDisplay.Text);

                // Stop zeroes both the elapsed ticks and the shown text, and leaves the camera
                // button disabled.
                Ui.Click(form, "menuBarStopwatchStop");
                Assert.Equal("00:00:00.0", form.stopwatchDisplay.Text);
                Assert.Equal(0L, Ui.Get<Stopwatch>(form, "stopWatch").ElapsedTicks);
                Assert.False(Ui.Get<ToolStripButton>(form, "menuBarStopwatchCamera").Enabled);
            }
        }

        [Fact]
        public void LapsAreCapturedListedSavedAndCleared()
        {
            using (FormMain form = Ui.Start())
            {
                ToolStripButton camera = Ui.Get<ToolStripButton>(form, "menuBarStopwatchCamera");
                // Starting, capturing, pausing and capturing again gives three rows. They are a
                // start row marked Beginning, a running lap with no Extra Info column, and a lap
                // marked Paused. After that last capture the camera is disabled.
                Ui.Click(form, "menuBarStopwatchPlayPause");
                Ui.Click(form, "menuBarStopwatchCamera");
                Ui.Click(form, "menuBarStopwatchPlayPause");
                Ui.Click(form, "menuBarStopwatchCamera");
                Assert.False(camera.Enabled);

                string file = Path.Combine(Ui.Folder, "laps.txt");
                int listed = 0;
                Ui.OnDialog<StopwatchLAP>(view =>
                {
                    ListView list = Ui.Get<ListView>(view, "lapListView");
                    listed = list.Items.Count;
                    Assert.Equal("Beginning", list.Items[0].SubItems[3].Text);
                    Assert.Equal(3, list.Items[1].SubItems.Count);
                    Assert.Equal("Paused", list.Items[2].SubItems[3].Text);
                    // SaveLapsToTextFile writes a header in columns 10, 22, 22 and 22 wide, then a
                    // blank line, then one row per lap from lines[2]. That puts the Paused row at
                    // lines[4].
                    view.SaveLapsToTextFile(file);
                    Ui.Click(view, "button_clear");
                    view.Close();
                });
                Ui.Click(form, "menuBarStopwatchViewLAP");
                Assert.Equal(3, listed);

                string[] lines = File.ReadAllLines(file);
                Assert.Equal(string.Format("{0,-10}{1,-22}{2,-22}{3,-22}", "No.", "LAP", "Capture Time", "Extra Info"), lines[0]);
                Assert.Equal("", lines[1]);
                Assert.StartsWith(string.Format("{0,-10}{1,-22}", "0", "00:00:00.0000000"), lines[2]);
                Assert.EndsWith("Paused".PadRight(22), lines[4]);
                // Clearing the list resets the stopwatch.
                Assert.Equal(0L, Ui.Get<Stopwatch>(form, "stopWatch").ElapsedTicks);
                Assert.Equal(0, Ui.Get<StopwatchLAP>(form, "stopwatchLapCollection").GetLapRecords());
            }
        }
    }
}
