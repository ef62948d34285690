/*
 * Exercises the countdown side of FormMain and its TimeSelector dialog from outside, reaching
 * private controls and handlers by field name through Ui. Each test begins from a first start, so
 * the countdown is the six-minute default and is already running. A click that opens a modal
 * dialog blocks until that dialog closes. The dialog's actions are therefore queued with
 * Ui.OnDialog before the click, and they run from a timer tick inside the modal loop. Timing
 * checks pump the message loop for fixed spans.
 */
using System;
using System.Windows.Forms;
using WeldeRex;
using Xunit;

namespace BrivaVia.Tests
{
    public class CountdownTests
    {
        [Fact]
        public void CountdownTicksStopsResumesAndClears()
        {
            using (FormMain form = Ui.Start())
            {
                form.Show();
                // Six minutes less 1.5 seconds is 5:58.5, so the pattern accepts any 5x seconds to
                // cover tick timing.
                Ui.Pump(1500);
                Assert.Matches(@"^00 : 05 : 5\d$", form.display.Text);

                Ui.Click(form, "menuItem_StopCountdown");
                // Stopping freezes the shown time, and after another 1.2 seconds of pumping the
                // text must be unchanged.
                string stopped = form.display.Text;
                Ui.Pump(1200);
                Assert.Equal(stopped, form.display.Text);

                // With no music file loaded, the toolbar buttons act on the countdown. Play-pause
                // resumes the stopped timer, a first stop pauses it, and a second stop clears the
                // display to zero.
                Ui.Click(form, "menuBarPlayPause");
                Assert.True(Ui.Get<Timer>(form, "timer").Enabled);
                Ui.Click(form, "menuBarStop");
                Assert.False(Ui.Get<Timer>(form, "timer").Enabled);
                Ui.Click(form, "menuBarStop");
                Assert.Equal("00 : 00 : 00", form.display.Text);
                // A cleared countdown does not resume.
                Ui.Click(form, "menuBarPlayPause");
                Assert.False(Ui.Get<Timer>(form, "timer").Enabled);
            }
        }

        [Fact]
        public void SetTimeDialogStartsTypedCountdownAndStampsTheMenu()
        {
            using (FormMain form = Ui.Start())
            {
                // Stopping first checks menuItem_StopCountdown, so the later assertion shows that
                // starting a typed time unchecks it.
                Ui.Click(form, "menuItem_StopCountdown");
                // This bound and the upper one below leave a second of slack around the moment the
                // stamp is written.
                DateTime before = DateTime.Now.AddSeconds(-1);
                Ui.OnDialog<TimeSelector>(dialog =>
                {
                    Ui.Get<TextBox>(dialog, "textBox_hours").Text = "01";
                    Ui.Get<TextBox>(dialog, "textBox_minutes").Text = "30";
                    Ui.Get<TextBox>(dialog, "textBox_seconds").Text = "15";
                    Ui.Click(dialog, "button_enter_ok");
                });
                Ui.Click(form, "menuBarSetTime");
                // 1 h 30 min 15 s gives 3600 + 1800 + 15 = 5415 seconds.
                Assert.Equal(5415, Ui.Get<int>(form, "countdownSeconds"));
                Assert.True(Ui.Get<Timer>(form, "timer").Enabled);
                Assert.False(Ui.Get<ToolStripMenuItem>(form, "menuItem_StopCountdown").Checked);
                string stamp = Ui.Get<ToolStripMenuItem>(form, "menuItem_timestampDisplay").Text;
                Assert.StartsWith("Timestamp: ", stamp);
                // Substring(11) skips the eleven characters of "Timestamp: " and parses the rest
                // as a date.
                Assert.InRange(DateTime.Parse(stamp.Substring(11)).ToLocalTime(), before, DateTime.Now.AddSeconds(1));
            }
        }

        [Fact]
        public void TimeListHoldsADayOfQuarterHoursFromTheNextOne()
        {
            using (TimeSelector selector = new TimeSelector())
            {
                // now is taken before the list is built, so the first entry must lie between 0 and
                // 15 minutes later.
                DateTime now = DateTime.Now;
                selector.GenerateTimeCollection();
                ComboBox list = Ui.Get<ComboBox>(selector, "timeCollection");
                // A day of quarter hours is 24 × 4 = 96 entries, and the last one is the first
                // plus 23 h 45 min.
                Assert.Equal(96, list.Items.Count);
                DateTime first = (DateTime)list.SelectedItem;
                Assert.Equal(0, first.Minute % 15);
                Assert.Equal(0, first.Second);
                Assert.InRange((first - now).TotalMinutes, 0, 15);
                Assert.Equal(first.AddHours(24).AddMinutes(-15), (DateTime)list.Items[95]);
            }
        }

        [Fact]
        public void TypedTimeBoxesClampFillBlanksAndGateOk()
        {
            using (TimeSelector selector = new TimeSelector())
            {
                TextBox hours = Ui.Get<TextBox>(selector, "textBox_hours");
                TextBox minutes = Ui.Get<TextBox>(selector, "textBox_minutes");
                TextBox seconds = Ui.Get<TextBox>(selector, "textBox_seconds");
                Button ok = Ui.Get<Button>(selector, "button_enter_ok");
                // After a reset every box reads "00", and OK stays disabled while the total is
                // zero.
                selector.ResetTextBoxes();
                Assert.Equal("00", hours.Text);
                Assert.False(ok.Enabled);

                // Setting Text alone runs the clamp, so 75 minutes becomes 59, and any non-zero
                // box enables OK.
                minutes.Text = "75";
                Assert.Equal("59", minutes.Text);
                Assert.True(ok.Enabled);
                // Seconds clamp the same way, and the 59 stays after minutes goes back to 00.
                seconds.Text = "80";
                minutes.Text = "00";
                Assert.Equal("59", seconds.Text);

                // An emptied box is refilled only on Leave, which is invoked here directly. With
                // all three boxes at zero, OK is disabled again.
                seconds.Text = "";
                Ui.Call(selector, "Validate_textBox_event_Leave", seconds, EventArgs.Empty);
                Assert.Equal("00", seconds.Text);
                Assert.False(ok.Enabled);

                KeyPressEventArgs letter = new KeyPressEventArgs('a');
                KeyPressEventArgs digit = new KeyPressEventArgs('7');
                KeyPressEventArgs backspace = new KeyPressEventArgs('\b');
                // The key filter marks a letter as handled so it is dropped, and lets digits and
                // backspace through.
                Ui.Call(selector, "textBox_key_Press", hours, letter);
                Ui.Call(selector, "textBox_key_Press", hours, digit);
                Ui.Call(selector, "textBox_key_Press", hours, backspace);
                Assert.True(letter.Handled);
                Assert.False(digit.Handled);
                Assert.False(backspace.Handled);
            }
        }

        [Fact]
        public void ClickOnATimeBoxSelectsItsText()
        {
            using (FormMain form = Ui.Start())
            {
                int selected = -1;
                Ui.OnDialog<TimeSelector>(dialog =>
                {
                    TextBox minutes = Ui.Get<TextBox>(dialog, "textBox_minutes");
                    // Focus and an empty selection come first, so only the click handler can make
                    // a selection. "00" selected in full gives a length of 2. Closing the dialog
                    // here lets the click below return.
                    minutes.Focus();
                    minutes.Select(0, 0);
                    Ui.Call(minutes, "OnClick", EventArgs.Empty);
                    selected = minutes.SelectionLength;
                    dialog.Close();
                });
                Ui.Click(form, "menuItem_SetTime");
                Assert.Equal(2, selected);
            }
        }

        [Fact]
        public void AlarmActionIsCheckedInBothMenusAndNamedOnTheToolbar()
        {
            using (FormMain form = Ui.Start())
            {
                // Choosing one alarm action checks it in both the menuItem_ and menuBar families
                // and unchecks the others. The drop-down button's text names the choice, and its
                // image is the very imageLogoff instance.
                Ui.Click(form, "menuBarLogoffWindows");
                Assert.True(Ui.Get<ToolStripMenuItem>(form, "menuItem_LogoffWindows").Checked);
                Assert.True(Ui.Get<ToolStripMenuItem>(form, "menuBarLogoffWindows").Checked);
                Assert.False(Ui.Get<ToolStripMenuItem>(form, "menuItem_PlayMusic").Checked);
                Assert.False(Ui.Get<ToolStripMenuItem>(form, "menuBarPlayMusic").Checked);
                ToolStripDropDownButton button = Ui.Get<ToolStripDropDownButton>(form, "menuBarAlarmOnAction");
                Assert.Equal("Alarm-on action: Logoff Windows", button.Text);
                Assert.Same(Ui.Get<object>(form, "imageLogoff"), button.Image);

                // Picking from the other family moves the check in both families.
                Ui.Click(form, "menuItem_ShutdownWindows");
                Assert.False(Ui.Get<ToolStripMenuItem>(form, "menuBarLogoffWindows").Checked);
                Assert.True(Ui.Get<ToolStripMenuItem>(form, "menuBarShutdownWindows").Checked);
                Assert.Equal("Alarm-on action: Shutdown Windows", button.Text);
            }
        }

        [Fact]
        public void MusicInfoToggleAndTimestampEntry()
        {
            using (FormMain form = Ui.Start())
            {
                ToolStripLabel label = Ui.Get<ToolStripLabel>(form, "filename_display");
                Assert.Equal("No music file defined for alarm!", label.Text);
                // Unchecking the music-info item blanks the label, and checking it again restores
                // the no-music message. The timestamp item already carries a stamp on a first
                // start.
                Ui.Click(form, "menuItem_ShowAlarmMusicInfo");
                Assert.False(Ui.Get<ToolStripMenuItem>(form, "menuItem_ShowAlarmMusicInfo").Checked);
                Assert.True(string.IsNullOrEmpty(label.Text));
                Ui.Click(form, "menuItem_ShowAlarmMusicInfo");
                Assert.Equal("No music file defined for alarm!", label.Text);
                Assert.StartsWith("Timestamp: ", Ui.Get<ToolStripMenuItem>(form, "menuItem_timestampDisplay").Text);
            }
        }
    }
}
