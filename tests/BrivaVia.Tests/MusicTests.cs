/*
 * Drives the music alarm of FormMain: dropping files, loading them into the AxWindowsMediaPlayer
 * control, the play-pause icon, and the alarm that plays music and flashes the display when the
 * countdown ends. The player class only records URL and playState and raises PlayStateChange, so
 * these checks look at state, icons and labels.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AxWMPLib;
using WeldeRex;
using WMPLib;
using Xunit;

namespace BrivaVia.Tests
{
    public class MusicTests
    {
        /// <summary>
        /// An empty file suffices, since these checks look only at whether the path exists and how
        /// it is named, stored and loaded.
        /// </summary>
        static string MusicFile(string name)
        {
            string path = Path.Combine(Ui.Folder, name);
            File.WriteAllText(path, "");
            return path;
        }

        static void Drop(FormMain form, string file)
        {
            // Calls the drop handler directly, with one path in the FileDrop format and the form
            // as sender.
            DataObject data = new DataObject(DataFormats.FileDrop, new string[] { file });
            Ui.Call(form, "DragAndDropInMusicFile_Event", form, new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.All));
        }

        /// <summary>
        /// ImageList returns a new Bitmap on each read, so icons are compared by the colour of one
        /// pixel rather than by reference.
        /// </summary>
        static Color Pixel(Image image)
        {
            return ((Bitmap)image).GetPixel(8, 8);
        }

        [Fact]
        public void DroppedMusicIsSavedLoadedAndNamed()
        {
            using (FormMain form = Ui.Start())
            {
                string file = MusicFile("alarm.mp3");
                Drop(form, file);
                // One drop both saves the path to the settings file and loads it into the player,
                // and the label shows only the file name.
                Assert.Equal(file, TimerSettings.RetrieveSettings().musicPath);
                Assert.Equal(file, Ui.Get<AxWindowsMediaPlayer>(form, "WMPlayer").URL);
                Assert.Equal("alarm.mp3", Ui.Get<ToolStripLabel>(form, "filename_display").Text);
            }
        }

        [Fact]
        public void WrongFormatIsRefusedAndMissingFileIsReported()
        {
            using (FormMain form = Ui.Start())
            {
                string caption = null;
                // The refusal appears as a modal form that is caught here by its caption, and the
                // rejected path is never saved.
                Ui.OnDialog<Form>(box => { caption = box.Text; box.Close(); });
                Drop(form, MusicFile("notes.txt"));
                Assert.Equal("Invalid File Formats", caption);
                Assert.Null(TimerSettings.RetrieveSettings().musicPath);

                // A path to an absent file leaves the player's URL empty and names the file in the
                // label.
                form.ValidateMusicPathAndLoadToPlayer(Path.Combine(Ui.Folder, "gone.wav"));
                Assert.Equal("File not exists: gone.wav", Ui.Get<ToolStripLabel>(form, "filename_display").Text);
                Assert.True(string.IsNullOrEmpty(Ui.Get<AxWindowsMediaPlayer>(form, "WMPlayer").URL));
            }
        }

        [Fact]
        public void PlayPauseAndStopDriveThePlayerAndItsIcon()
        {
            using (FormMain form = Ui.Start())
            {
                // A file is loaded first because the player ignores play while its URL is empty.
                // With a URL set, the clicks below change its state.
                form.ValidateMusicPathAndLoadToPlayer(MusicFile("alarm.wav"));
                AxWindowsMediaPlayer player = Ui.Get<AxWindowsMediaPlayer>(form, "WMPlayer");
                ToolStripButton button = Ui.Get<ToolStripButton>(form, "menuBarPlayPause");
                ImageList images = form.imageset;

                Ui.Click(form, "menuBarPlayPause");
                Assert.Equal(WMPPlayState.wmppsPlaying, player.playState);
                // Each click swaps the button icon: pause while playing, play_continue while
                // paused, and play after stop.
                Assert.Equal(Pixel(images.Images["pause.png"]), Pixel(button.Image));
                Ui.Click(form, "menuBarPlayPause");
                Assert.Equal(WMPPlayState.wmppsPaused, player.playState);
                Assert.Equal(Pixel(images.Images["play_continue.png"]), Pixel(button.Image));
                Ui.Click(form, "menuBarStop");
                Assert.Equal(WMPPlayState.wmppsStopped, player.playState);
                Assert.Equal(Pixel(images.Images["play.png"]), Pixel(button.Image));
                // Stopping the music leaves the countdown running.
                Assert.True(Ui.Get<Timer>(form, "timer").Enabled);
            }
        }

        [Fact]
        public void AlarmPlaysMusicFlashesAndEndsOnStopCountdown()
        {
            using (FormMain form = Ui.Start())
            {
                form.Show();
                form.ValidateMusicPathAndLoadToPlayer(MusicFile("alarm.wav"));
                AxWindowsMediaPlayer player = Ui.Get<AxWindowsMediaPlayer>(form, "WMPlayer");
                Ui.OnDialog<TimeSelector>(dialog =>
                {
                    Ui.Get<TextBox>(dialog, "textBox_seconds").Text = "01";
                    Ui.Click(dialog, "button_enter_ok");
                });
                Ui.Click(form, "menuItem_SetTime");
                // The wait ends once the display has flashed twice or after six seconds, so a
                // missing alarm fails the asserts instead of hanging.
                DateTime end = DateTime.Now.AddSeconds(6);
                while (Ui.Get<int>(form, "flashing") < 2 && DateTime.Now < end)
                {
                    Ui.Pump(50);
                }
                Assert.Equal(WMPPlayState.wmppsPlaying, player.playState);
                Assert.True(form.TopMost);
                // While the alarm is on, the form stays on top and the display colour alternates,
                // red here and blue about a second later.
                Assert.Equal(Color.Red, form.display.ForeColor);
                Ui.Pump(1100);
                Assert.Equal(Color.Blue, form.display.ForeColor);

                // Stopping the countdown ends the flashing count, the music, the topmost state and
                // the timer together.
                Ui.Click(form, "menuItem_StopCountdown");
                Assert.Equal(0, Ui.Get<int>(form, "flashing"));
                Assert.Equal(WMPPlayState.wmppsStopped, player.playState);
                Assert.False(form.TopMost);
                Assert.False(Ui.Get<Timer>(form, "timer").Enabled);
            }
        }
    }
}
