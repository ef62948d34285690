/*
 * Covers the TimerOptions dialog and the settings file behind it. Options are set through the
 * dialog's controls and saved. They are then checked in the XML read back through TimerSettings,
 * on the open form at once, and on a later Ui.Start(true), which keeps the file. SettingsTests
 * reads and writes TimerSettings directly: it round-trips colour and font and recovers from a
 * broken file.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using WeldeRex;
using Xunit;

namespace BrivaVia.Tests
{
    public class OptionsTests
    {
        [Fact]
        public void SaveWritesTheSettingsAndAppliesThemAtOnce()
        {
            using (FormMain form = Ui.Start())
            {
                // The dialog is modal, so its edits are queued before the click that opens it.
                Ui.OnDialog<TimerOptions>(options =>
                {
                    Ui.Get<TextBox>(options, "textBox_minutes").Text = "10";
                    Ui.Get<TextBox>(options, "textBox_TimerName").Text = "Tea";
                    // alarmOnActionsList is indexed by the AlarmOn values, and timerAlignList
                    // holds alignment names as strings.
                    Ui.Get<ComboBox>(options, "alarmOnActionsList").SelectedIndex = AlarmOn.RestartWindows;
                    Ui.Get<CheckBox>(options, "checkBox_CountdownAtStart").Checked = false;
                    Ui.Get<ComboBox>(options, "timerAlignList").SelectedItem = "TopLeft";
                    // With no background image chosen, only the timer display loses its image,
                    // while the stopwatch display keeps one.
                    Ui.Get<RadioButton>(options, "timer_radioNone").Checked = true;
                    Ui.Get<Label>(options, "timer_backColorDisplay").BackColor = Color.Yellow;
                    Ui.Click(options, "button_Save");
                });
                Ui.Click(form, "menuItemStopwatchOptions");

                TimerSettings saved = TimerSettings.RetrieveSettings();
                Assert.Equal(10, saved.defaultCountdownTime_minutes);
                Assert.Equal("Tea", saved.timerName);
                Assert.Equal(AlarmOn.RestartWindows, saved.alarmOnAction);
                Assert.False(saved.countdownAtStart);
                Assert.Equal(TimerSettings.BackImageOption.None, saved.timerBackImageOption);
                // startCount is 1 because the form has started once since the file was deleted,
                // and the second start below makes it 2.
                Assert.Equal(1, saved.startCount);
                Assert.Equal("Tea", form.Text);
                Assert.Equal(ContentAlignment.TopLeft, form.display.TextAlign);
                Assert.Equal(Color.Yellow.ToArgb(), form.display.BackColor.ToArgb());
                Assert.Null(form.display.Image);
                Assert.NotNull(form.stopwatchDisplay.Image);
            }
            // The next start takes the saved defaults.
            using (FormMain form = Ui.Start(true))
            {
                // Ten saved minutes show as 00 : 10 : 00. countdownAtStart false leaves the timer
                // off, and RestartWindows checks the reboot menu item.
                Assert.Equal("00 : 10 : 00", form.display.Text);
                Assert.False(Ui.Get<Timer>(form, "timer").Enabled);
                Assert.True(Ui.Get<ToolStripMenuItem>(form, "menuBarRebootWindows").Checked);
                Assert.Equal("Tea", form.Text);
                Assert.Equal(2, TimerSettings.RetrieveSettings().startCount);
            }
        }

        [Fact]
        public void ResetRefillsFactoryValuesAndCancelKeepsTheFile()
        {
            using (FormMain form = Ui.Start())
            {
                // The file text is captured before the dialog opens, so the check can show that
                // Cancel leaves it byte for byte unchanged.
                string before = File.ReadAllText(TimerSettings.settingsFilePath);
                string minutes = null;
                Ui.OnDialog<TimerOptions>(options =>
                {
                    Ui.Get<TextBox>(options, "textBox_TimerName").Text = "Changed";
                    Ui.Get<TextBox>(options, "textBox_minutes").Text = "42";
                    // Reset puts the factory values back into the boxes, with six minutes as "06",
                    // but writes nothing. The name is changed again afterwards so Cancel has an
                    // edit to discard.
                    Ui.Click(options, "button_Reset");
                    minutes = Ui.Get<TextBox>(options, "textBox_minutes").Text;
                    Ui.Get<TextBox>(options, "textBox_TimerName").Text = "Changed";
                    Ui.Click(options, "button_Cancel");
                });
                Ui.Click(form, "menuItem_Options");
                Assert.Equal("06", minutes);
                Assert.Equal(before, File.ReadAllText(TimerSettings.settingsFilePath));
                // The form title is still the factory name, so neither the reset nor the cancelled
                // edits reached the form.
                Assert.Equal("BrivaVia v1.2", form.Text);
            }
        }

        [Fact]
        public void DefaultTimeBoxesClampAndShowTheTickWhenNonZero()
        {
            using (FormMain form = Ui.Start())
            using (TimerOptions options = new TimerOptions(form))
            {
                // Show, not ShowDialog, keeps the dialog open without blocking, so the boxes can
                // be edited directly.
                options.Show();
                TextBox minutes = Ui.Get<TextBox>(options, "textBox_minutes");
                PictureBox tick = Ui.Get<PictureBox>(options, "pictureBox_ValidStatus");
                // The tick picture shows only when the typed default is non-zero. 99 minutes
                // clamps to 59, and 61 seconds clamps to 59.
                minutes.Text = "00";
                Assert.False(tick.Visible);
                minutes.Text = "99";
                Assert.Equal("59", minutes.Text);
                Assert.True(tick.Visible);
                Ui.Get<TextBox>(options, "textBox_seconds").Text = "61";
                Assert.Equal("59", Ui.Get<TextBox>(options, "textBox_seconds").Text);
                // Pasted letters or the delete character the key filter admits.
                minutes.Text = "a\u007f";
                // Text that is not digits is replaced by "00".
                Assert.Equal("00", minutes.Text);
            }
        }

        [Fact]
        public void ChineseRelabelsEveryFormAndIsKeptForTheNextStart()
        {
            // Module1.language is static and shared by every test, so finally puts it back to
            // English even when an assert fails.
            try
            {
                using (FormMain form = Ui.Start())
                {
                    Ui.OnDialog<TimerOptions>(options =>
                    {
                        Ui.Get<ComboBox>(options, "languageList").SelectedIndex = Languages.ChineseSimplified;
                        Ui.Click(options, "button_Save");
                    });
                    Ui.Click(form, "menuItem_Options");
                    Assert.Equal(Languages.ChineseSimplified, Module1.language);
                    // The Chinese labels are compared with fixed strings across the main form, its
                    // menus and the music label. They are also compared on the TimeSelector and
                    // StopwatchLAP forms, a new TimerOptions and a ShutDownWindows dialog.
                    Assert.Equal("倒计时", Ui.Get<TabPage>(form, "tab_timer").Text);
                    Assert.Equal("停止倒计时", Ui.Get<ToolStripMenuItem>(form, "menuItem_StopCountdown").Text);
                    Assert.Equal("注销用户", Ui.Get<ToolStripMenuItem>(form, "menuBarLogoffWindows").Text);
                    Assert.Equal("未设置闹铃！", Ui.Get<ToolStripLabel>(form, "filename_display").Text);
                    Assert.Equal(" 设置倒计时时间", Ui.Get<TimeSelector>(form, "timeSelector").Text);
                    Assert.Equal(" 定时记录表", Ui.Get<StopwatchLAP>(form, "stopwatchLapCollection").Text);
                    using (TimerOptions options = new TimerOptions(form))
                    {
                        Assert.Equal("选项", options.Text);
                    }
                    using (ShutDownWindows dialog = new ShutDownWindows(AlarmOn.ShutDownWindows))
                    {
                        Assert.Equal("秒", Ui.Get<Label>(dialog, "label2").Text);
                        Assert.Equal("系统即将：关机", Ui.Get<Label>(dialog, "label_ActionInfo").Text);
                    }
                }
                // Ui.Start sets the language to English before building the form, so the Chinese
                // labels here can only come from the saved settings.
                using (FormMain form = Ui.Start(true))
                {
                    Assert.Equal("倒计时", Ui.Get<TabPage>(form, "tab_timer").Text);
                    Assert.StartsWith("时间截: ", Ui.Get<ToolStripMenuItem>(form, "menuItem_timestampDisplay").Text);
                }
            }
            finally
            {
                Module1.language = Languages.English;
            }
        }
    }

    public class SettingsTests
    {
        [Fact]
        public void ColourAndFontSurviveTheFile()
        {
            // A start with the file deleted writes a fresh default file for this test to change.
            Ui.Start().Dispose();
            TimerSettings settings = TimerSettings.RetrieveSettings();
            // The colour has alpha 200, so the round trip must keep alpha as well as red, green
            // and blue.
            settings.timerFontColor = new XmlColor(Color.FromArgb(200, 10, 20, 30));
            settings.stopwatchFont = new XmlFont(new Font(FontFamily.GenericSansSerif, 12.5f, FontStyle.Italic));
            TimerSettings.SaveSettings(settings);

            TimerSettings read = TimerSettings.RetrieveSettings();
            Assert.Equal(Color.FromArgb(200, 10, 20, 30), read.timerFontColor.ToColor());
            Font font = read.stopwatchFont.ToFont();
            Assert.Equal(FontFamily.GenericSansSerif.Name, font.FontFamily.Name);
            Assert.Equal(12.5f, font.Size);
            Assert.Equal(FontStyle.Italic, font.Style);
            // The untouched default of six minutes gives 6 × 60 = 360 seconds.
            Assert.Equal(360, read.GetCountdowntimeInSeconds());
        }

        [Fact]
        public void MalformedFileIsReportedAndReplacedWithDefaults()
        {
            // The file is cut off mid-tag, so it is not well-formed XML.
            File.WriteAllText(TimerSettings.settingsFilePath, "<BrivaViaSettings><oops");
            string caption = null;
            Ui.OnDialog<Form>(box => { caption = box.Text; box.Close(); });
            TimerSettings settings = TimerSettings.RetrieveSettings();
            Assert.Equal("Unknown Setting Syntax", caption);
            Assert.Equal(6, settings.defaultCountdownTime_minutes);
            // A second read also yields 6 minutes, as the broken file was replaced by defaults.
            Assert.Equal(6, TimerSettings.RetrieveSettings().defaultCountdownTime_minutes);
        }
    }
}
