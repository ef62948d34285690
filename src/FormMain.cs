/*
 * Runs a countdown timer and a stopwatch in one tabbed window that can live in the system tray.
 * The constructor builds the controls, loads embedded images and the shutter sound, then applies
 * saved settings through LoadSettings before any language switch. A one-second timer counts
 * countdownSeconds down to zero; the next tick runs the chosen alarm-on action. After that,
 * flashing stays nonzero until a user action calls StopTimerAndStopFlashing. The stopwatch tab
 * pairs a Stopwatch with a second Windows Forms timer that only redraws the elapsed time, and lap
 * records go into a StopwatchLAP dialog. The close button minimizes to the tray instead of
 * exiting.
 */
#pragma warning disable 108

namespace WeldeRex
{
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Media;
    using System.Reflection;
    using System.Windows.Forms;
    using AxWMPLib;
    using WMPLib;

    public class FormMain : Form
    {
        /// <summary>
        /// Fires once per second (Interval 1000) to drive the countdown. It also keeps ticking
        /// after zero, so the alarm can fire and the display can flash.
        /// </summary>
        private System.Windows.Forms.Timer timer;
        /// <summary>
        /// Launch counter for this run, taken from settings in LoadSettings. It is 1 on the first
        /// launch and 0 after the stored count has wrapped.
        /// </summary>
        private int startCount;
        /// <summary>
        /// Remaining countdown in whole seconds. A value of 0 means either nothing is set or the
        /// alarm is due.
        /// </summary>
        private int countdownSeconds;
        /// <summary>
        /// Is 0 while no alarm is active. AlarmOnActioning sets it to 1, and TimeUpFlashing then
        /// increments it each tick, using its parity to pick the display colour.
        /// </summary>
        private int flashing;
        /// <summary>
        /// Moment captured by CaptureTimeStamp and shown in the Timestamp submenu. It changes when
        /// a countdown time is accepted or the language is reapplied.
        /// </summary>
        private DateTime timeStamp;
        /// <summary>
        /// Last elapsed value read from stopWatch by StopwatchTimer_Tick and formatted into
        /// stopwatchDisplay.
        /// </summary>
        private TimeSpan swtime;

        /// <summary>
        /// Modal lap dialog that also stores the captured lap records. It is created once and
        /// reused for every showing.
        /// </summary>
        private StopwatchLAP stopwatchLapCollection;
        /// <summary>
        /// Measures stopwatch time. Whether the stopwatch counts as fresh, running or paused is
        /// read from its ElapsedTicks and IsRunning rather than from a separate flag.
        /// </summary>
        private Stopwatch stopWatch;
        private TimeSelector timeSelector;
        /// <summary>
        /// Plays the embedded shutter sound each time a lap is captured.
        /// </summary>
        private SoundPlayer wavPlayer;

        /// <summary>
        /// Text for the music label: the file name, or a localized message when none is set or the
        /// file is missing. It is kept even while the label is hidden, so
        /// EnableDisableFilenameDisplay can restore it.
        /// </summary>
        private string musicInfo;
        /// <summary>
        /// One of the AlarmOn constants. It also serves as the index into
        /// AlarmOn.GetAlarmOnActionsList() for the drop-down caption.
        /// </summary>
        private int alarmOnAction;
        private Bitmap imagePlayMusic;
        private Bitmap imageShutdown;
        private Bitmap imageLogoff;
        private Bitmap imageReboot;
        /// <summary>
        /// Loaded on first use by SetDisplayDefaultBackgroundImage and then shared by both display
        /// labels.
        /// </summary>
        private Bitmap imageBackground;

        private System.Windows.Forms.ContextMenuStrip timerContextMenu;
        private System.Windows.Forms.ToolStripMenuItem menuItem_SetTime;
        private System.Windows.Forms.ToolStripMenuItem menuItem_About;
        private TabControl tabControl;
        private TabPage tab_timer;
        private TabPage tab_stopwatch;
        public Label display;
        public Label stopwatchDisplay;
        private AxWindowsMediaPlayer WMPlayer;
        private System.Windows.Forms.ToolTip tooltips;
        private ToolStripMenuItem menuItem_StopCountdown;
        public ImageList imageset;
        private ToolStripSeparator toolStripSeparator1;
        private System.ComponentModel.IContainer components;
        private ToolStripMenuItem menuItem_Options;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem menuItem_ShowAlarmMusicInfo;
        private ToolStripMenuItem menuItem_SetAlarmMusic;
        private ToolStripMenuItem menuItem_SetAlarmOnAction;
        private ToolStripMenuItem menuItem_PlayMusic;
        private ToolStripMenuItem menuItem_ShutdownWindows;
        private ToolStripMenuItem menuItem_LogoffWindows;
        private ToolStripMenuItem menuItem_RebootWindows;
        private NotifyIcon notifyIcon;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem menuItem_Exit;
        private ToolStripMenuItem menuItem_ShowTimer;
        private ToolStripSeparator showTimerSeparator;
        private ToolStripMenuItem menuItem_timestampDisplay;
        private ToolStrip timerMenuBar;
        private ToolStripButton menuBarAddMusic;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton menuBarPlayPause;
        private ToolStripButton menuBarStop;
        private ToolStripButton menuBarSetTime;
        private ToolStripLabel filename_display;
        private ToolStripDropDownButton menuBarAlarmOnAction;
        private ToolStripMenuItem menuBarPlayMusic;
        private ToolStripMenuItem menuBarShutdownWindows;
        private ToolStripMenuItem menuBarLogoffWindows;
        private ToolStripMenuItem menuBarRebootWindows;
        private ToolStrip stopwatchMenuBar;
        private ToolStripButton menuBarStopwatchViewLAP;
        private ToolStripButton menuBarStopwatchCamera;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripButton menuBarStopwatchPlayPause;
        private ToolStripButton menuBarStopwatchStop;
        private ContextMenuStrip stopwatchContextMenu;
        private ToolStripMenuItem menuItemStopwatchOptions;
        private ToolStripMenuItem menuItemStopwatchAbout;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem menuItemStopwatchExit;
        private System.Windows.Forms.Timer watchTimer;
        private ToolStripMenuItem menuItem_help;
        private ToolStripMenuItem menuItemStopwatchHelp;
        private ToolStripMenuItem menuItem_ShowTimestamp;

        /// <summary>
        /// Builds the form in a fixed order. The controls must exist before the bitmaps are
        /// attached to menu items. Settings must be loaded before the language check, because
        /// LoadSettings is what sets Module1.language.
        /// </summary>
        public FormMain()
        {
            try
            {
                this.InitializeComponent();

                this.timeSelector = new TimeSelector();
                this.stopWatch = new Stopwatch();
                this.stopwatchLapCollection = new StopwatchLAP();
                this.flashing = 0;

                // Sets the initial Timestamp text in English or Chinese. At this point
                // Module1.language still holds whatever value it had before settings were read.
                this.CaptureTimeStamp();
                this.PrintTimeStamp();

                Assembly assembly = Assembly.GetExecutingAssembly();
                this.wavPlayer = new SoundPlayer(assembly.GetManifestResourceStream("camera_shutter_sound.wav"));
                this.imagePlayMusic = new Bitmap(assembly.GetManifestResourceStream("play_music.png"));
                this.imageShutdown = new Bitmap(assembly.GetManifestResourceStream("shutdown.png"));
                this.imageLogoff = new Bitmap(assembly.GetManifestResourceStream("logoff.png"));
                this.imageReboot = new Bitmap(assembly.GetManifestResourceStream("reboot.png"));
                this.imageBackground = null;
                // Must run after the four bitmaps above are loaded, because it assigns them to the
                // context-menu alarm items.
                this.InitializeReusableImages();

                // Applies layout, countdown, language, alarm action, title and music. It also
                // decides whether the already-enabled countdown timer keeps running.
                this.LoadSettings();
                // The designer already sets English texts, so SetLanguages is only needed for
                // another language.
                if (Module1.language == Languages.English)
                {
                    return;
                }
                this.SetLanguages();
            }
            catch
            {
                // Disposes whatever was built so far before the exception propagates to the
                // caller.
                base.Dispose(true);
                throw;
            }
        }
        /// <summary>
        /// Disposes the components container, which owns the timers, context menus, image list,
        /// tooltips and tray icon. The finally block makes sure the base form is disposed even if
        /// that throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && (this.components != null))
                {
                    this.components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Designer-style construction of all controls. Notable wiring: the countdown timer is
        /// created enabled, and the timer context menu is shared by the timer tab, the big display
        /// and the tray icon. The media player control is invisible and used only for audio.
        /// Clicking the countdown display opens the time selector, while clicking the stopwatch
        /// display starts or pauses it. watchTimer gets no Interval, so it uses the Windows Forms
        /// default of 100 ms. Move is used to detect minimizing, and FormClosing to redirect the
        /// close button.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.timerContextMenu = new ContextMenuStrip(this.components);
            this.menuItem_ShowTimer = new ToolStripMenuItem();
            this.showTimerSeparator = new ToolStripSeparator();
            this.menuItem_SetTime = new ToolStripMenuItem();
            this.menuItem_SetAlarmMusic = new ToolStripMenuItem();
            this.menuItem_SetAlarmOnAction = new ToolStripMenuItem();
            this.menuItem_PlayMusic = new ToolStripMenuItem();
            this.menuItem_ShutdownWindows = new ToolStripMenuItem();
            this.menuItem_LogoffWindows = new ToolStripMenuItem();
            this.menuItem_RebootWindows = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.menuItem_ShowAlarmMusicInfo = new ToolStripMenuItem();
            this.menuItem_StopCountdown = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.menuItem_ShowTimestamp = new ToolStripMenuItem();
            this.menuItem_timestampDisplay = new ToolStripMenuItem();
            this.menuItem_Options = new ToolStripMenuItem();
            this.menuItem_help = new ToolStripMenuItem();
            this.menuItem_About = new ToolStripMenuItem();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.menuItem_Exit = new ToolStripMenuItem();
            this.tabControl = new TabControl();
            this.tab_timer = new TabPage();
            this.timerMenuBar = new ToolStrip();
            this.menuBarPlayPause = new ToolStripButton();
            this.menuBarStop = new ToolStripButton();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.menuBarAddMusic = new ToolStripButton();
            this.menuBarSetTime = new ToolStripButton();
            this.filename_display = new ToolStripLabel();
            this.menuBarAlarmOnAction = new ToolStripDropDownButton();
            this.menuBarPlayMusic = new ToolStripMenuItem();
            this.menuBarShutdownWindows = new ToolStripMenuItem();
            this.menuBarLogoffWindows = new ToolStripMenuItem();
            this.menuBarRebootWindows = new ToolStripMenuItem();
            this.display = new Label();
            this.imageset = new ImageList(this.components);
            this.WMPlayer = new AxWindowsMediaPlayer();
            this.tab_stopwatch = new TabPage();
            this.stopwatchContextMenu = new ContextMenuStrip(this.components);
            this.menuItemStopwatchOptions = new ToolStripMenuItem();
            this.menuItemStopwatchHelp = new ToolStripMenuItem();
            this.menuItemStopwatchAbout = new ToolStripMenuItem();
            this.toolStripSeparator9 = new ToolStripSeparator();
            this.menuItemStopwatchExit = new ToolStripMenuItem();
            this.stopwatchMenuBar = new ToolStrip();
            this.menuBarStopwatchPlayPause = new ToolStripButton();
            this.menuBarStopwatchStop = new ToolStripButton();
            this.toolStripSeparator5 = new ToolStripSeparator();
            this.menuBarStopwatchViewLAP = new ToolStripButton();
            this.menuBarStopwatchCamera = new ToolStripButton();
            this.stopwatchDisplay = new Label();
            this.tooltips = new System.Windows.Forms.ToolTip(this.components);
            this.notifyIcon = new NotifyIcon(this.components);
            this.watchTimer = new System.Windows.Forms.Timer(this.components);
            this.timerContextMenu.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tab_timer.SuspendLayout();
            this.timerMenuBar.SuspendLayout();
            this.WMPlayer.BeginInit();
            this.tab_stopwatch.SuspendLayout();
            this.stopwatchContextMenu.SuspendLayout();
            this.stopwatchMenuBar.SuspendLayout();
            base.SuspendLayout();
            this.timer.Enabled = true;
            this.timer.Interval = 1000;
            this.timer.Tick += new EventHandler(this.timer_Tick);
            this.timerContextMenu.Items.AddRange(new ToolStripItem[] { this.menuItem_ShowTimer, this.showTimerSeparator, this.menuItem_SetTime, this.menuItem_SetAlarmMusic, this.menuItem_SetAlarmOnAction, this.toolStripSeparator1, this.menuItem_ShowAlarmMusicInfo, this.menuItem_StopCountdown, this.toolStripSeparator2, this.menuItem_ShowTimestamp, this.menuItem_Options, this.menuItem_help, this.menuItem_About, this.toolStripSeparator3, this.menuItem_Exit });
            this.timerContextMenu.Name = "timerContextMenu";
            this.timerContextMenu.Size = new System.Drawing.Size(186, 270);
            this.menuItem_ShowTimer.Image = (Image)resources.GetObject("menuItem_ShowTimer.Image");
            this.menuItem_ShowTimer.Name = "menuItem_ShowTimer";
            this.menuItem_ShowTimer.Size = new System.Drawing.Size(185, 22);
            this.menuItem_ShowTimer.Text = "Show Timer";
            this.menuItem_ShowTimer.Visible = false;
            this.menuItem_ShowTimer.Click += new System.EventHandler(this.ShowTimer_Event);
            this.showTimerSeparator.Name = "showTimerSeparator";
            this.showTimerSeparator.Size = new System.Drawing.Size(182, 6);
            this.showTimerSeparator.Visible = false;
            this.menuItem_SetTime.Image = (Image)resources.GetObject("menuItem_SetTime.Image");
            this.menuItem_SetTime.Name = "menuItem_SetTime";
            this.menuItem_SetTime.Size = new System.Drawing.Size(185, 22);
            this.menuItem_SetTime.Text = "Set Countdown &Time...";
            this.menuItem_SetTime.Click += new System.EventHandler(this.SetCountDownTime_Click);
            this.menuItem_SetAlarmMusic.Image = (Image)resources.GetObject("menuItem_SetAlarmMusic.Image");
            this.menuItem_SetAlarmMusic.Name = "menuItem_SetAlarmMusic";
            this.menuItem_SetAlarmMusic.Size = new System.Drawing.Size(185, 22);
            this.menuItem_SetAlarmMusic.Text = "Set Alarm &Music...";
            this.menuItem_SetAlarmMusic.Click += new System.EventHandler(this.SetAlarmMusic_Click);
            this.menuItem_SetAlarmOnAction.DropDownItems.AddRange(new ToolStripItem[] { this.menuItem_PlayMusic, this.menuItem_ShutdownWindows, this.menuItem_LogoffWindows, this.menuItem_RebootWindows });
            this.menuItem_SetAlarmOnAction.Image = (Image)resources.GetObject("menuItem_SetAlarmOnAction.Image");
            this.menuItem_SetAlarmOnAction.Name = "menuItem_SetAlarmOnAction";
            this.menuItem_SetAlarmOnAction.Size = new System.Drawing.Size(185, 22);
            this.menuItem_SetAlarmOnAction.Text = "S&et Alarm-on Action";
            this.menuItem_PlayMusic.Name = "menuItem_PlayMusic";
            this.menuItem_PlayMusic.Size = new System.Drawing.Size(168, 22);
            this.menuItem_PlayMusic.Text = "Play Music";
            this.menuItem_PlayMusic.Click += new System.EventHandler(this.menuItem_PlayMusic_Click);
            this.menuItem_ShutdownWindows.Name = "menuItem_ShutdownWindows";
            this.menuItem_ShutdownWindows.Size = new System.Drawing.Size(168, 22);
            this.menuItem_ShutdownWindows.Text = "Shutdown Windows";
            this.menuItem_ShutdownWindows.Click += new System.EventHandler(this.menuItem_ShutDownWindows_Click);
            this.menuItem_LogoffWindows.Name = "menuItem_LogoffWindows";
            this.menuItem_LogoffWindows.Size = new System.Drawing.Size(168, 22);
            this.menuItem_LogoffWindows.Text = "Logoff Windows";
            this.menuItem_LogoffWindows.Click += new System.EventHandler(this.menuItem_LogOffWindows_Click);
            this.menuItem_RebootWindows.Name = "menuItem_RebootWindows";
            this.menuItem_RebootWindows.Size = new System.Drawing.Size(168, 22);
            this.menuItem_RebootWindows.Text = "Reboot Windows";
            this.menuItem_RebootWindows.Click += new System.EventHandler(this.menuItem_RestartWindows_Click);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(182, 6);
            this.menuItem_ShowAlarmMusicInfo.Checked = true;
            this.menuItem_ShowAlarmMusicInfo.CheckState = CheckState.Checked;
            this.menuItem_ShowAlarmMusicInfo.Name = "menuItem_ShowAlarmMusicInfo";
            this.menuItem_ShowAlarmMusicInfo.Size = new System.Drawing.Size(185, 22);
            this.menuItem_ShowAlarmMusicInfo.Text = "Show Alarm Music &Info";
            this.menuItem_ShowAlarmMusicInfo.Click += new System.EventHandler(this.menuItem_ShowAlarmMusicInfo_Click);
            this.menuItem_StopCountdown.Name = "menuItem_StopCountdown";
            this.menuItem_StopCountdown.Size = new System.Drawing.Size(185, 22);
            this.menuItem_StopCountdown.Text = "&Stop Countdown";
            this.menuItem_StopCountdown.Click += new System.EventHandler(this.menuItem_StopCountdown_Click);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(182, 6);
            this.menuItem_ShowTimestamp.DropDownItems.AddRange(new ToolStripItem[] { this.menuItem_timestampDisplay });
            this.menuItem_ShowTimestamp.Name = "menuItem_ShowTimestamp";
            this.menuItem_ShowTimestamp.Size = new System.Drawing.Size(185, 22);
            this.menuItem_ShowTimestamp.Text = "Timestamp";
            this.menuItem_timestampDisplay.Name = "menuItem_timestampDisplay";
            this.menuItem_timestampDisplay.Size = new System.Drawing.Size(67, 22);
            this.menuItem_Options.Image = (Image)resources.GetObject("menuItem_Options.Image");
            this.menuItem_Options.Name = "menuItem_Options";
            this.menuItem_Options.Size = new System.Drawing.Size(185, 22);
            this.menuItem_Options.Text = "&Options...";
            this.menuItem_Options.Click += new System.EventHandler(this.menuItem_Options_Click);
            this.menuItem_help.Image = (Image)resources.GetObject("menuItem_help.Image");
            this.menuItem_help.Name = "menuItem_help";
            this.menuItem_help.Size = new System.Drawing.Size(185, 22);
            this.menuItem_help.Text = "&Help";
            this.menuItem_help.Click += new System.EventHandler(this.menuItem_help_Click);
            this.menuItem_About.Image = (Image)resources.GetObject("menuItem_About.Image");
            this.menuItem_About.Name = "menuItem_About";
            this.menuItem_About.Size = new System.Drawing.Size(185, 22);
            this.menuItem_About.Text = "&About...";
            this.menuItem_About.Click += new System.EventHandler(this.menuItem_About_Click);
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(182, 6);
            this.menuItem_Exit.Image = (Image)resources.GetObject("menuItem_Exit.Image");
            this.menuItem_Exit.Name = "menuItem_Exit";
            this.menuItem_Exit.Size = new System.Drawing.Size(185, 22);
            this.menuItem_Exit.Text = "E&xit";
            this.menuItem_Exit.ToolTipText = "Exit the program";
            this.menuItem_Exit.Click += new System.EventHandler(this.menuItem_Exit_Click);
            this.tabControl.Appearance = TabAppearance.FlatButtons;
            this.tabControl.Controls.Add(this.tab_timer);
            this.tabControl.Controls.Add(this.tab_stopwatch);
            this.tabControl.Dock = DockStyle.Fill;
            this.tabControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0x86);
            this.tabControl.ImageList = this.imageset;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.RightToLeft = RightToLeft.No;
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(294, 148);
            this.tabControl.TabIndex = 0;
            this.tab_timer.AllowDrop = true;
            this.tab_timer.BackColor = System.Drawing.SystemColors.Control;
            this.tab_timer.ContextMenuStrip = this.timerContextMenu;
            this.tab_timer.Controls.Add(this.timerMenuBar);
            this.tab_timer.Controls.Add(this.display);
            this.tab_timer.Controls.Add(this.WMPlayer);
            this.tab_timer.ImageKey = "countdown_timer.png";
            this.tab_timer.Location = new System.Drawing.Point(4, 0x1a);
            this.tab_timer.Name = "tab_timer";
            this.tab_timer.Padding = new Padding(3);
            this.tab_timer.Size = new System.Drawing.Size(0x11e, 0x76);
            this.tab_timer.TabIndex = 0;
            this.tab_timer.Text = "Timer";
            this.tab_timer.UseVisualStyleBackColor = true;
            this.tab_timer.DragDrop += new System.Windows.Forms.DragEventHandler(this.DragAndDropInMusicFile_Event);
            this.tab_timer.DragEnter += new System.Windows.Forms.DragEventHandler(this.AllowDragDrop_DragEnter);
            this.timerMenuBar.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left);
            this.timerMenuBar.AutoSize = false;
            this.timerMenuBar.Dock = DockStyle.None;
            this.timerMenuBar.Items.AddRange(new ToolStripItem[] { this.menuBarPlayPause, this.menuBarStop, this.toolStripSeparator4, this.menuBarAddMusic, this.menuBarSetTime, this.filename_display, this.menuBarAlarmOnAction });
            this.timerMenuBar.LayoutStyle = ToolStripLayoutStyle.Flow;
            this.timerMenuBar.Location = new System.Drawing.Point(0, 1);
            this.timerMenuBar.Name = "timerMenuBar";
            this.timerMenuBar.RenderMode = ToolStripRenderMode.System;
            this.timerMenuBar.Size = new System.Drawing.Size(0x11d, 0x17);
            this.timerMenuBar.TabIndex = 15;
            this.menuBarPlayPause.AutoSize = false;
            this.menuBarPlayPause.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.menuBarPlayPause.Image = (Image)resources.GetObject("menuBarPlayPause.Image");
            this.menuBarPlayPause.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menuBarPlayPause.Name = "menuBarPlayPause";
            this.menuBarPlayPause.Size = new System.Drawing.Size(0x17, 20);
            this.menuBarPlayPause.Text = "Play/Pause music";
            this.menuBarPlayPause.Click += new System.EventHandler(this.button_play_pause_Click);
            this.menuBarStop.AutoSize = false;
            this.menuBarStop.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.menuBarStop.Image = (Image)resources.GetObject("menuBarStop.Image");
            this.menuBarStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menuBarStop.Name = "menuBarStop";
            this.menuBarStop.Size = new System.Drawing.Size(0x17, 20);
            this.menuBarStop.Text = "Stop playing/Reset timer";
            this.menuBarStop.Click += new System.EventHandler(this.button_stop_Click);
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 0x17);
            this.menuBarAddMusic.AutoSize = false;
            this.menuBarAddMusic.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.menuBarAddMusic.Image = (Image)resources.GetObject("menuBarAddMusic.Image");
            this.menuBarAddMusic.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menuBarAddMusic.Name = "menuBarAddMusic";
            this.menuBarAddMusic.Size = new System.Drawing.Size(0x17, 20);
            this.menuBarAddMusic.Text = "Set alarm music..";
            this.menuBarAddMusic.Click += new System.EventHandler(this.SetAlarmMusic_Click);
            this.menuBarSetTime.AutoSize = false;
            this.menuBarSetTime.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.menuBarSetTime.Image = (Image)resources.GetObject("menuBarSetTime.Image");
            this.menuBarSetTime.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menuBarSetTime.Name = "menuBarSetTime";
            this.menuBarSetTime.Size = new System.Drawing.Size(0x17, 20);
            this.menuBarSetTime.Text = "Set countdown time..";
            this.menuBarSetTime.Click += new System.EventHandler(this.SetCountDownTime_Click);
            this.filename_display.AutoSize = false;
            this.filename_display.AutoToolTip = true;
            this.filename_display.Name = "filename_display";
            this.filename_display.Size = new System.Drawing.Size(0x9a, 20);
            this.menuBarAlarmOnAction.AutoSize = false;
            this.menuBarAlarmOnAction.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.menuBarAlarmOnAction.DropDownItems.AddRange(new ToolStripItem[] { this.menuBarPlayMusic, this.menuBarShutdownWindows, this.menuBarLogoffWindows, this.menuBarRebootWindows });
            this.menuBarAlarmOnAction.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menuBarAlarmOnAction.Name = "menuBarAlarmOnAction";
            this.menuBarAlarmOnAction.Size = new System.Drawing.Size(0x1d, 20);
            this.menuBarAlarmOnAction.Text = "toolStripDropDownButton1";
            this.menuBarPlayMusic.Name = "menuBarPlayMusic";
            this.menuBarPlayMusic.Size = new System.Drawing.Size(168, 0x16);
            this.menuBarPlayMusic.Text = "Play Music";
            this.menuBarPlayMusic.Click += new System.EventHandler(this.menuItem_PlayMusic_Click);
            this.menuBarShutdownWindows.Name = "menuBarShutdownWindows";
            this.menuBarShutdownWindows.Size = new System.Drawing.Size(168, 0x16);
            this.menuBarShutdownWindows.Text = "Shutdown Windows";
            this.menuBarShutdownWindows.Click += new System.EventHandler(this.menuItem_ShutDownWindows_Click);
            this.menuBarLogoffWindows.Name = "menuBarLogoffWindows";
            this.menuBarLogoffWindows.Size = new System.Drawing.Size(168, 0x16);
            this.menuBarLogoffWindows.Text = "Logoff Windows";
            this.menuBarLogoffWindows.Click += new System.EventHandler(this.menuItem_LogOffWindows_Click);
            this.menuBarRebootWindows.Name = "menuBarRebootWindows";
            this.menuBarRebootWindows.Size = new System.Drawing.Size(168, 0x16);
            this.menuBarRebootWindows.Text = "Reboot Windows";
            this.menuBarRebootWindows.Click += new System.EventHandler(this.menuItem_RestartWindows_Click);
            this.display.BackColor = System.Drawing.Color.Transparent;
            this.display.BorderStyle = BorderStyle.Fixed3D;
            this.display.ContextMenuStrip = this.timerContextMenu;
            this.display.Cursor = Cursors.Hand;
            this.display.Font = new System.Drawing.Font("Agency FB", 49.5f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.display.ForeColor = System.Drawing.Color.Blue;
            this.display.ImageKey = "(none)";
            this.display.ImageList = this.imageset;
            this.display.Location = new System.Drawing.Point(1, 30);
            this.display.Name = "display";
            this.display.Size = new System.Drawing.Size(0x11c, 0x56);
            this.display.TabIndex = 3;
            this.display.Text = "00 : 00 : 00";
            this.display.TextAlign = ContentAlignment.MiddleLeft;
            this.tooltips.SetToolTip(this.display, "Click to set countdown time..");
            this.display.Click += new System.EventHandler(this.SetCountDownTime_Click);
            this.imageset.ImageStream = (ImageListStreamer)resources.GetObject("imageset.ImageStream");
            this.imageset.TransparentColor = System.Drawing.Color.Transparent;
            this.imageset.Images.SetKeyName(0, "pause.png");
            this.imageset.Images.SetKeyName(1, "play_continue.png");
            this.imageset.Images.SetKeyName(2, "play.png");
            this.imageset.Images.SetKeyName(3, "countdown_timer.png");
            this.imageset.Images.SetKeyName(4, "background_image.png");
            this.WMPlayer.Enabled = true;
            this.WMPlayer.Location = new System.Drawing.Point(0x114, 0x1d);
            this.WMPlayer.Name = "WMPlayer";
            this.WMPlayer.OcxState = (AxHost.State)resources.GetObject("WMPlayer.OcxState");
            this.WMPlayer.Size = new System.Drawing.Size(10, 0x25);
            this.WMPlayer.TabIndex = 6;
            this.WMPlayer.Visible = false;
            this.WMPlayer.PlayStateChange += new AxWMPLib._WMPOCXEvents_PlayStateChangeEventHandler(this.PlayStateChangeEvent);
            this.tab_stopwatch.BackColor = System.Drawing.SystemColors.Control;
            this.tab_stopwatch.ContextMenuStrip = this.stopwatchContextMenu;
            this.tab_stopwatch.Controls.Add(this.stopwatchMenuBar);
            this.tab_stopwatch.Controls.Add(this.stopwatchDisplay);
            this.tab_stopwatch.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0x86);
            this.tab_stopwatch.ImageKey = "(none)";
            this.tab_stopwatch.Location = new System.Drawing.Point(4, 0x1a);
            this.tab_stopwatch.Name = "tab_stopwatch";
            this.tab_stopwatch.Padding = new Padding(3);
            this.tab_stopwatch.Size = new System.Drawing.Size(0x11e, 0x76);
            this.tab_stopwatch.TabIndex = 1;
            this.tab_stopwatch.Text = "Stopwatch";
            this.tab_stopwatch.UseVisualStyleBackColor = true;
            this.stopwatchContextMenu.Items.AddRange(new ToolStripItem[] { this.menuItemStopwatchOptions, this.menuItemStopwatchHelp, this.menuItemStopwatchAbout, this.toolStripSeparator9, this.menuItemStopwatchExit });
            this.stopwatchContextMenu.Name = "timerContextMenu";
            this.stopwatchContextMenu.Size = new System.Drawing.Size(0x99, 120);
            this.menuItemStopwatchOptions.Image = (Image)resources.GetObject("menuItemStopwatchOptions.Image");
            this.menuItemStopwatchOptions.Name = "menuItemStopwatchOptions";
            this.menuItemStopwatchOptions.Size = new System.Drawing.Size(0x98, 0x16);
            this.menuItemStopwatchOptions.Text = "&Options...";
            this.menuItemStopwatchOptions.Click += new System.EventHandler(this.menuItem_Options_Click);
            this.menuItemStopwatchAbout.Image = (Image)resources.GetObject("menuItemStopwatchAbout.Image");
            this.menuItemStopwatchAbout.Name = "menuItemStopwatchAbout";
            this.menuItemStopwatchAbout.Size = new System.Drawing.Size(0x98, 0x16);
            this.menuItemStopwatchAbout.Text = "&About...";
            this.menuItemStopwatchAbout.ToolTipText = "About Gis Simple Timer";
            this.menuItemStopwatchAbout.Click += new System.EventHandler(this.menuItem_About_Click);
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(0x95, 6);
            this.menuItemStopwatchExit.Image = (Image)resources.GetObject("menuItemStopwatchExit.Image");
            this.menuItemStopwatchExit.Name = "menuItemStopwatchExit";
            this.menuItemStopwatchExit.Size = new System.Drawing.Size(0x98, 0x16);
            this.menuItemStopwatchExit.Text = "E&xit";
            this.menuItemStopwatchExit.ToolTipText = "Exit the program";
            this.menuItemStopwatchExit.Click += new System.EventHandler(this.menuItem_Exit_Click);
            this.stopwatchMenuBar.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left);
            this.stopwatchMenuBar.AutoSize = false;
            this.stopwatchMenuBar.Dock = DockStyle.None;
            this.stopwatchMenuBar.Items.AddRange(new ToolStripItem[] { this.menuBarStopwatchPlayPause, this.menuBarStopwatchStop, this.toolStripSeparator5, this.menuBarStopwatchViewLAP, this.menuBarStopwatchCamera });
            this.stopwatchMenuBar.LayoutStyle = ToolStripLayoutStyle.Flow;
            this.stopwatchMenuBar.Location = new System.Drawing.Point(0, 1);
            this.stopwatchMenuBar.Name = "stopwatchMenuBar";
            this.stopwatchMenuBar.RenderMode = ToolStripRenderMode.System;
            this.stopwatchMenuBar.Size = new System.Drawing.Size(0x11d, 0x17);
            this.stopwatchMenuBar.TabIndex = 0x10;
            this.menuBarStopwatchPlayPause.AutoSize = false;
            this.menuBarStopwatchPlayPause.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.menuBarStopwatchPlayPause.Image = (Image)resources.GetObject("menuBarStopwatchPlayPause.Image");
            this.menuBarStopwatchPlayPause.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menuBarStopwatchPlayPause.Name = "menuBarStopwatchPlayPause";
            this.menuBarStopwatchPlayPause.Size = new System.Drawing.Size(0x17, 20);
            this.menuBarStopwatchPlayPause.Text = "Play/Pause";
            this.menuBarStopwatchPlayPause.Click += new System.EventHandler(this.stopwatch_start_pause_Click);
            this.menuBarStopwatchStop.AutoSize = false;
            this.menuBarStopwatchStop.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.menuBarStopwatchStop.Image = (Image)resources.GetObject("menuBarStopwatchStop.Image");
            this.menuBarStopwatchStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menuBarStopwatchStop.Name = "menuBarStopwatchStop";
            this.menuBarStopwatchStop.Size = new System.Drawing.Size(0x17, 20);
            this.menuBarStopwatchStop.Text = "Reset Stopwatch (will clear all lap records)";
            this.menuBarStopwatchStop.Click += new System.EventHandler(this.stopwatch_stop_Click);
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 0x17);
            this.menuBarStopwatchViewLAP.AutoSize = false;
            this.menuBarStopwatchViewLAP.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.menuBarStopwatchViewLAP.Image = (Image)resources.GetObject("menuBarStopwatchViewLAP.Image");
            this.menuBarStopwatchViewLAP.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menuBarStopwatchViewLAP.Name = "menuBarStopwatchViewLAP";
            this.menuBarStopwatchViewLAP.Size = new System.Drawing.Size(0x17, 20);
            this.menuBarStopwatchViewLAP.Text = "View LAPs";
            this.menuBarStopwatchViewLAP.Click += new System.EventHandler(this.stopwatchShowLAP_Click);
            this.menuBarStopwatchCamera.AutoSize = false;
            this.menuBarStopwatchCamera.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.menuBarStopwatchCamera.Enabled = false;
            this.menuBarStopwatchCamera.Image = (Image)resources.GetObject("menuBarStopwatchCamera.Image");
            this.menuBarStopwatchCamera.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menuBarStopwatchCamera.Name = "menuBarStopwatchCamera";
            this.menuBarStopwatchCamera.Size = new System.Drawing.Size(0x17, 20);
            this.menuBarStopwatchCamera.Text = "Capture LAP";
            this.menuBarStopwatchCamera.Click += new System.EventHandler(this.stopwatchCatch_Click);
            this.stopwatchDisplay.BorderStyle = BorderStyle.Fixed3D;
            this.stopwatchDisplay.Cursor = Cursors.Hand;
            this.stopwatchDisplay.Font = new System.Drawing.Font("Agency FB", 50f);
            this.stopwatchDisplay.ForeColor = System.Drawing.Color.Blue;
            this.stopwatchDisplay.ImageList = this.imageset;
            this.stopwatchDisplay.Location = new System.Drawing.Point(1, 30);
            this.stopwatchDisplay.Name = "stopwatchDisplay";
            this.stopwatchDisplay.Size = new System.Drawing.Size(0x11c, 0x56);
            this.stopwatchDisplay.TabIndex = 0;
            this.stopwatchDisplay.Text = "00:00:00.0";
            this.stopwatchDisplay.TextAlign = ContentAlignment.MiddleLeft;
            this.stopwatchDisplay.Click += new System.EventHandler(this.stopwatch_start_pause_Click);
            this.tooltips.AutomaticDelay = 0x7d0;
            this.tooltips.AutoPopDelay = 0x7d0;
            this.tooltips.InitialDelay = 0x7d0;
            this.tooltips.ReshowDelay = 0x3e8;
            this.tooltips.Tag = "";
            this.notifyIcon.ContextMenuStrip = this.timerContextMenu;
            this.notifyIcon.Icon = (Icon)resources.GetObject("notifyIcon.Icon");
            this.notifyIcon.Visible = true;
            this.notifyIcon.MouseClick += new MouseEventHandler(this.ShowTimer_MouseClick);
            this.watchTimer.Tick += new EventHandler(this.StopwatchTimer_Tick);
            this.menuItemStopwatchHelp.Image = (Image)resources.GetObject("menuItemStopwatchHelp.Image");
            this.menuItemStopwatchHelp.Name = "menuItemStopwatchHelp";
            this.menuItemStopwatchHelp.Size = new System.Drawing.Size(0x98, 0x16);
            this.menuItemStopwatchHelp.Text = "&Help";
            this.menuItemStopwatchHelp.Click += new EventHandler(this.menuItem_help_Click);
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(0x126, 0x94);
            base.Controls.Add(this.tabControl);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FormMain";
            base.StartPosition = FormStartPosition.CenterScreen;
            base.Move += new EventHandler(this.TestWindowStateChanged_Event);
            base.FormClosing += new FormClosingEventHandler(this.OverWriteFormCloseButton_Event);
            this.timerContextMenu.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tab_timer.ResumeLayout(false);
            this.timerMenuBar.ResumeLayout(false);
            this.timerMenuBar.PerformLayout();
            this.WMPlayer.EndInit();
            this.tab_stopwatch.ResumeLayout(false);
            this.stopwatchContextMenu.ResumeLayout(false);
            this.stopwatchMenuBar.ResumeLayout(false);
            this.stopwatchMenuBar.PerformLayout();
            base.ResumeLayout(false);
        }

        #region SetLanguages
        /// <summary>
        /// Rewrites visible texts and tooltips for English or Chinese; for any other value only the
        /// trailing calls run. It then refreshes texts built by other methods, and asks the time
        /// selector and lap dialog to localize themselves.
        /// </summary>
        public void SetLanguages()
        {
            if (Module1.language == Languages.English)
            {
                this.tab_timer.Text = "Timer";
                this.tab_stopwatch.Text = "Stopwatch";
                this.menuBarAddMusic.Text = "Set alarm music..";
                this.menuBarSetTime.Text = "Set countdown time..";
                this.menuBarPlayPause.Text = "Play/Pause music";
                this.menuBarStop.Text = "Stop playing/Reset timer";
                this.menuBarStopwatchCamera.Text = "Capture LAP";
                this.menuBarStopwatchViewLAP.Text = "View LAPs";
                this.menuBarStopwatchPlayPause.Text = "Play/Pause";
                this.menuBarStopwatchStop.Text = "Reset Stopwatch (will clear all lap records)";
                this.menuItem_ShowTimer.Text = "Show Timer";
                this.menuItem_SetTime.Text = "Set Countdown Time...";
                this.menuItem_SetAlarmMusic.Text = "Set Alarm Music...";
                this.menuItem_SetAlarmOnAction.Text = "Set Alarm-on Action";
                this.menuItem_ShowAlarmMusicInfo.Text = "Show Alarm Music Info";
                this.menuItem_ShowTimestamp.Text = "Timestamp";
                this.menuItem_StopCountdown.Text = "Stop Countdown";
                this.menuItem_Options.Text = "Options...";
                this.menuItem_help.Text = "Help";
                this.menuItem_About.Text = "About...";
                this.menuItem_Exit.Text = "Exit";
                this.menuItemStopwatchAbout.Text = "About...";
                this.menuItemStopwatchHelp.Text = "Help";
                this.menuItemStopwatchExit.Text = "Exit";
                this.menuItemStopwatchOptions.Text = "Options...";
                this.menuItem_About.ToolTipText = string.Format("About {0}", "BrivaVia");
                this.menuItem_Exit.ToolTipText = "Exit the program";
                // Clears every tooltip first so the two display tooltips are replaced rather than
                // added alongside old ones.
                this.tooltips.RemoveAll();
                this.tooltips.SetToolTip(this.display, "Click to set countdown time..");
                this.tooltips.SetToolTip(this.stopwatchDisplay, "Click to Start/Pause stopwatch..");
            }
            else if (Module1.language == Languages.ChineseSimplified)
            {
                this.tab_timer.Text = "倒计时";
                this.tab_stopwatch.Text = "定时器";
                this.menuBarAddMusic.Text = "设置闹铃..";
                this.menuBarSetTime.Text = "设置倒计时间..";
                this.menuBarPlayPause.Text = "播放/暂停音乐或计时器";
                this.menuBarStop.Text = "停止播放音乐/重置计时器";
                this.menuBarStopwatchCamera.Text = "截取定时";
                this.menuBarStopwatchViewLAP.Text = "查看定时记录";
                this.menuBarStopwatchPlayPause.Text = "开始/暂停定时器";
                this.menuBarStopwatchStop.Text = "重置定时器（将一并清除定时记录）";
                this.menuItem_ShowTimer.Text = "显示计时器";
                this.menuItem_SetTime.Text = "设置倒计时间...";
                this.menuItem_SetAlarmMusic.Text = "设置闹铃...";
                this.menuItem_SetAlarmOnAction.Text = "设置闹钟激活后任务";
                this.menuItem_ShowAlarmMusicInfo.Text = "显示闹铃信息";
                this.menuItem_ShowTimestamp.Text = "时间截";
                this.menuItem_StopCountdown.Text = "停止倒计时";
                this.menuItem_Options.Text = "选项...";
                this.menuItem_help.Text = "帮助";
                this.menuItem_About.Text = "关于...";
                this.menuItem_Exit.Text = "退出";
                this.menuItemStopwatchAbout.Text = "关于...";
                this.menuItemStopwatchHelp.Text = "帮助";
                this.menuItemStopwatchExit.Text = "退出";
                this.menuItemStopwatchOptions.Text = "选项...";
                this.menuItem_About.ToolTipText = string.Format("关于 {0}", "BrivaVia");
                this.menuItem_Exit.ToolTipText = "退出程序";
                this.tooltips.RemoveAll();
                this.tooltips.SetToolTip(this.display, "点击设置倒计时间");
                this.tooltips.SetToolTip(this.stopwatchDisplay, "点击开始/暂停计时");
            }
            // Recaptures the timestamp as well as reformatting it, so switching language also
            // moves the shown timestamp to the current time.
            this.UpdateTimeStamp();
            this.UpdateAlarmOnActionMenuItemsLanguages();
            // Re-running the music check with the current URL rebuilds musicInfo in the new
            // language. An empty URL yields the "no music" message.
            this.ValidateMusicPathAndLoadToPlayer(this.WMPlayer.URL);
            this.timeSelector.SetLanguages();
            this.stopwatchLapCollection.SetLanguages();
        }
        #endregion

        #region LoadSettings
        /// <summary>
        /// Reads saved settings once and pushes them into the form, then writes the incremented
        /// launch counter back. The order matters: the language is set before the alarm menu and
        /// music label are built, since both pick their text by language.
        /// </summary>
        public void LoadSettings()
        {
            TimerSettings settings = TimerSettings.RetrieveSettings();
            this.LoadCustomLayoutValues(settings);
            // Converts hours and minutes to seconds before adding the seconds. For example, 1 h 30
            // m 15 s gives (60 + 30) × 60 = 5400, plus 15 = 5415.
            this.countdownSeconds = ((settings.defaultCountdownTime_hours * 60) + settings.defaultCountdownTime_minutes) * 60;
            this.countdownSeconds += settings.defaultCountdownTime_seconds;
            this.UpdateCountdownDisplay();
            // The layout and countdown display above do not depend on the language, so they can
            // run before it is known.
            Module1.language = settings.timerLanguage;
            this.alarmOnAction = settings.alarmOnAction;
            this.ResetAlarmOnActionMenuItems();
            base.Text = settings.timerName;
            this.notifyIcon.Text = settings.timerName;
            // This runs before the filename toggle so the toggle can clear whatever text it wrote.
            // The "no music" branch writes the label even when info display is meant to be off.
            this.ValidateMusicPathAndLoadToPlayer(settings.musicPath);
            // The menu item starts checked in the designer, so one toggle turns the label off and
            // clears its text.
            if (!settings.showMusicFilename)
            {
                this.EnableDisableFilenameDisplay();
            }
            // The timer is already enabled from construction, so Start only confirms it. Otherwise
            // the toggle sees an unchecked Stop Countdown item, stops the timer and checks the
            // item. A saved time of zero therefore never starts counting.
            if (settings.countdownAtStart && (this.countdownSeconds != 0))
            {
                this.timer.Start();
            }
            else
            {
                this.EnableDisableCountingDown();
            }
            // The launch counter is kept in settings and in the field. When the stored value has
            // reached int.MaxValue, both are reset to 0, so the wrapped sum is never kept. A
            // startCount of 1, the first launch, is also what allows the tray balloon in
            // TestWindowStateChanged_Event.
            int num = settings.startCount + 1;
            this.startCount = num;
            if (settings.startCount < 0x7fffffff)
            {
                settings.startCount = num;
            }
            else
            {
                settings.startCount = 0;
                this.startCount = 0;
            }
            TimerSettings.SaveSettings(settings);
        }

        /// <summary>
        /// Scales the image at imagePath to the timer display's size and assigns it to the chosen
        /// label; both labels are laid out at the same size. An empty or missing path changes
        /// nothing, so the current image stays.
        /// </summary>
        public void SetDisplayCustomBackgroundImage(string imagePath, BrivaVia timer)
        {
            Bitmap image = null;
            if (!string.IsNullOrEmpty(imagePath) && File.Exists(imagePath))
            {
                try
                {
                    Size size = this.display.Size;
                    // The loaded file image is disposed once the scaled copy exists, so the file
                    // is not held open.
                    using (Image source = Image.FromFile(imagePath))
                    {
                        image = new Bitmap(source, size);
                    }
                }
                catch (OutOfMemoryException exception)
                {
                    // GDI+ reports unsupported or corrupt image files as OutOfMemoryException,
                    // hence the separate caption.
                    TimerSettings.ErrorMessageBoxWithOkButton(exception.Message, "Unsupported Image Format!");
                    return;
                }
                catch (Exception exception2)
                {
                    TimerSettings.ErrorMessageBoxWithOkButton(exception2.Message, "Failed to Set Background Image!");
                    return;
                }
                if (timer == BrivaVia.Timer)
                {
                    this.display.Image = image;
                }
                else if (timer == BrivaVia.Stopwatch)
                {
                    this.stopwatchDisplay.Image = image;
                }
            }
        }

        /// <summary>
        /// Loads the embedded background once and reuses the same bitmap for either label.
        /// </summary>
        public void SetDisplayDefaultBackgroundImage(BrivaVia timer)
        {
            if (this.imageBackground == null)
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                this.imageBackground = new Bitmap(assembly.GetManifestResourceStream("background_image.png"));
            }
            if (timer == BrivaVia.Timer)
            {
                this.display.Image = this.imageBackground;
            }
            else if (timer == BrivaVia.Stopwatch)
            {
                this.stopwatchDisplay.Image = this.imageBackground;
            }
        }

        /// <summary>
        /// Clears the image of the chosen label; a value that is neither Timer nor Stopwatch does
        /// nothing.
        /// </summary>
        public void SetDisplayNoneBackgroundImage(BrivaVia timer)
        {
            if (timer == BrivaVia.Timer)
            {
                this.display.Image = null;
            }
            else if (timer == BrivaVia.Stopwatch)
            {
                this.stopwatchDisplay.Image = null;
            }
        }

        /// <summary>
        /// Updates musicInfo and the label for a path. Only an existing file is loaded into the
        /// player. For a missing file the player keeps its previous URL and only the message
        /// changes. A language other than the two handled leaves musicInfo as it was.
        /// </summary>
        public void ValidateMusicPathAndLoadToPlayer(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                if (Module1.language == Languages.English)
                {
                    this.musicInfo = "No music file defined for alarm!";
                }
                else if (Module1.language == Languages.ChineseSimplified)
                {
                    this.musicInfo = "未设置闹铃！";
                }
                this.filename_display.Text = this.musicInfo;
            }
            else if (File.Exists(path))
            {
                this.musicInfo = Path.GetFileName(path);
                // Stops current playback before swapping files.
                if (this.WMPlayer.playState == WMPPlayState.wmppsPlaying)
                {
                    this.WMPlayer.Ctlcontrols.stop();
                }
                this.WMPlayer.URL = path;
                // Stopping again right after setting the URL keeps the player idle, so the alarm
                // music only plays when the alarm fires or the user presses play.
                this.WMPlayer.Ctlcontrols.stop();
                if (this.menuItem_ShowAlarmMusicInfo.Checked)
                {
                    this.filename_display.Text = this.musicInfo;
                }
            }
            else
            {
                // The message shows only the file name, not the directory, even though the full
                // path was checked.
                if (Module1.language == Languages.English)
                {
                    this.musicInfo = "File not exists: " + Path.GetFileName(path);
                }
                else if (Module1.language == Languages.ChineseSimplified)
                {
                    this.musicInfo = "闹铃文件不存在：" + Path.GetFileName(path);
                }
                if (this.menuItem_ShowAlarmMusicInfo.Checked)
                {
                    this.filename_display.Text = this.musicInfo;
                }
            }
        }
        #endregion

        #region OtherMethods
        /// <summary>
        /// Returns the launch counter as set by LoadSettings: 1 on the first launch, 0 after the
        /// stored counter wrapped.
        /// </summary>
        public int GetStartCount()
        {
            return this.startCount;
        }

        /// <summary>
        /// Runs once when the countdown reaches zero. Raising flashing to 1 routes later ticks to
        /// TimeUpFlashing instead. For music, it brings the timer tab and window forward and keeps
        /// the timer ticking for the flash. For the Windows actions, it stops the timer and shows
        /// the ShutDownWindows dialog modally, passing the action value.
        /// </summary>
        private void AlarmOnActioning()
        {
            this.flashing++;
            if (this.alarmOnAction == AlarmOn.PlayMusic)
            {
                if (this.tabControl.SelectedIndex != 0)
                {
                    this.tabControl.SelectedIndex = 0;
                }
                this.WindowState = FormWindowState.Normal;
                this.TopMost = true;
                if (!string.IsNullOrEmpty(this.WMPlayer.URL))
                {
                    // Plays only if a URL has ever been loaded; otherwise the alarm is just the
                    // flashing display.
                    this.WMPlayer.Ctlcontrols.play();
                }
            }
            else
            {
                this.timer.Stop();
                new ShutDownWindows(this.alarmOnAction).ShowDialog();
            }
        }

        /// <summary>
        /// Alternates the display colour once per tick. Starting at flashing = 1 (odd) gives red,
        /// then 2 gives blue, then 3 gives red, and so on.
        /// </summary>
        private void TimeUpFlashing()
        {
            if ((this.flashing % 2) != 0)
            {
                this.display.ForeColor = Color.Red;
            }
            else
            {
                this.display.ForeColor = Color.Blue;
            }
            this.flashing++;
        }

        /// <summary>
        /// Ends an active alarm. Since countdownSeconds is 0 by then, the countdown toggle can only
        /// stop the timer and check Stop Countdown, never restart it. Resetting flashing to 0 and
        /// the colour to blue returns the display to idle. stopPlayer chooses whether the alarm
        /// music is also stopped.
        /// </summary>
        private void StopTimerAndStopFlashing(bool stopPlayer)
        {
            this.EnableDisableCountingDown();
            if (stopPlayer)
            {
                this.WMPlayer.Ctlcontrols.stop();
            }
            this.flashing = 0;
            this.display.ForeColor = Color.Blue;
            this.TopMost = false;
        }

        private void CaptureTimeStamp()
        {
            DateTime now = DateTime.Now;
            this.timeStamp = now;
        }

        private void PrintTimeStamp()
        {
            if (Module1.language == Languages.English)
            {
                // "R" is the RFC 1123 pattern, and it is always formatted in the invariant
                // culture. It labels the time GMT without converting it, so UTC is passed.
                this.menuItem_timestampDisplay.Text = "Timestamp: " + this.timeStamp.ToUniversalTime().ToString("R");
            }
            else if (Module1.language == Languages.ChineseSimplified)
            {
                // "s" is the sortable yyyy-MM-ddTHH:mm:ss pattern. Unlike the English branch, it
                // keeps local time.
                CultureInfo provider = new CultureInfo("zh-CN");
                this.menuItem_timestampDisplay.Text = "时间截: " + this.timeStamp.ToString("s", provider);
            }
        }

        private void UpdateTimeStamp()
        {
            this.CaptureTimeStamp();
            this.PrintTimeStamp();
        }

        /// <summary>
        /// Toggles the Show Alarm Music Info check. The label is cleared when turned off and
        /// refilled from musicInfo when turned on.
        /// </summary>
        private void EnableDisableFilenameDisplay()
        {
            if (this.menuItem_ShowAlarmMusicInfo.Checked)
            {
                this.menuItem_ShowAlarmMusicInfo.Checked = false;
                this.filename_display.Text = null;
            }
            else
            {
                this.menuItem_ShowAlarmMusicInfo.Checked = true;
                this.filename_display.Text = this.musicInfo;
            }
        }

        /// <summary>
        /// Uses the Stop Countdown check as the paused flag. When checked, it resumes only if
        /// seconds remain, so pressing it at zero leaves it checked. When unchecked, it stops the
        /// timer and checks the item.
        /// </summary>
        private void EnableDisableCountingDown()
        {
            if (this.menuItem_StopCountdown.Checked)
            {
                if (this.countdownSeconds != 0)
                {
                    this.menuItem_StopCountdown.Checked = false;
                    this.timer.Start();
                }
            }
            else
            {
                this.timer.Stop();
                this.menuItem_StopCountdown.Checked = true;
            }
        }

        /// <summary>
        /// Keeps the context-menu and toolbar alarm items in step with alarmOnAction. Only the
        /// first checked item found is cleared, which relies on at most one being checked at a
        /// time. Then the matching pair is checked and the drop-down icon set.
        /// </summary>
        private void ResetAlarmOnActionMenuItems()
        {
            if (this.menuItem_PlayMusic.Checked)
            {
                this.menuItem_PlayMusic.Checked = false;
                this.menuBarPlayMusic.Checked = false;
            }
            else if (this.menuItem_ShutdownWindows.Checked)
            {
                this.menuItem_ShutdownWindows.Checked = false;
                this.menuBarShutdownWindows.Checked = false;
            }
            else if (this.menuItem_LogoffWindows.Checked)
            {
                this.menuItem_LogoffWindows.Checked = false;
                this.menuBarLogoffWindows.Checked = false;
            }
            else if (this.menuItem_RebootWindows.Checked)
            {
                this.menuItem_RebootWindows.Checked = false;
                this.menuBarRebootWindows.Checked = false;
            }
            if (this.alarmOnAction == AlarmOn.PlayMusic)
            {
                this.menuItem_PlayMusic.Checked = true;
                this.menuBarPlayMusic.Checked = true;
                this.menuBarAlarmOnAction.Image = this.imagePlayMusic;
            }
            else if (this.alarmOnAction == AlarmOn.ShutDownWindows)
            {
                this.menuItem_ShutdownWindows.Checked = true;
                this.menuBarShutdownWindows.Checked = true;
                this.menuBarAlarmOnAction.Image = this.imageShutdown;
            }
            else if (this.alarmOnAction == AlarmOn.LogOffWindows)
            {
                this.menuItem_LogoffWindows.Checked = true;
                this.menuBarLogoffWindows.Checked = true;
                this.menuBarAlarmOnAction.Image = this.imageLogoff;
            }
            else if (this.alarmOnAction == AlarmOn.RestartWindows)
            {
                this.menuItem_RebootWindows.Checked = true;
                this.menuBarRebootWindows.Checked = true;
                this.menuBarAlarmOnAction.Image = this.imageReboot;
            }
            else
            {
                // Any value outside the four constants, such as a bad saved setting, falls back to
                // PlayMusic. This also keeps the list index below in range.
                this.alarmOnAction = AlarmOn.PlayMusic;
                this.menuItem_PlayMusic.Checked = true;
                this.menuBarPlayMusic.Checked = true;
                this.menuBarAlarmOnAction.Image = this.imagePlayMusic;
            }
            // alarmOnAction is used directly as an array index, so the list order must follow the
            // AlarmOn constant values.
            string[] alarmOnActionsList = AlarmOn.GetAlarmOnActionsList();
            if (Module1.language == Languages.English)
            {
                this.menuBarAlarmOnAction.Text = "Alarm-on action: " + alarmOnActionsList[this.alarmOnAction];
            }
            else if (Module1.language == Languages.ChineseSimplified)
            {
                this.menuBarAlarmOnAction.Text = "闹钟激活任务：" + alarmOnActionsList[this.alarmOnAction];
            }
        }

        /// <summary>
        /// Renames the drop-down items by position from the localized list. This relies on each
        /// drop-down holding its items in the same order as the list, with no more items than list
        /// entries.
        /// </summary>
        private void UpdateAlarmOnActionMenuItemsLanguages()
        {
            string[] alarmOnActionsList = AlarmOn.GetAlarmOnActionsList();
            int num = 0;
            // Only the item text is localized here; the check marks set by
            // ResetAlarmOnActionMenuItems are left untouched.
            foreach (ToolStripDropDownItem item in this.menuBarAlarmOnAction.DropDownItems)
            {
                item.Text = alarmOnActionsList[num];
                num++;
            }
            num = 0;
            foreach (ToolStripMenuItem menuItem in this.menuItem_SetAlarmOnAction.DropDownItems)
            {
                menuItem.Text = alarmOnActionsList[num];
                num++;
            }
            if (Module1.language == Languages.English)
            {
                this.menuBarAlarmOnAction.Text = "Alarm-on action: " + alarmOnActionsList[this.alarmOnAction];
            }
            else if (Module1.language == Languages.ChineseSimplified)
            {
                this.menuBarAlarmOnAction.Text = "闹钟激活任务：" + alarmOnActionsList[this.alarmOnAction];
            }
        }

        /// <summary>
        /// Stores the chosen path in settings before loading it, so the choice persists even if the
        /// file later turns out to be missing. The window is then restored, since the dialog or
        /// drag may have come from the tray.
        /// </summary>
        private void SaveAlarmMusicPathToSettings(string path)
        {
            TimerSettings settings = TimerSettings.RetrieveSettings();
            settings.musicPath = path;
            TimerSettings.SaveSettings(settings);
            this.ValidateMusicPathAndLoadToPlayer(path);
            if (this.WindowState != FormWindowState.Normal)
            {
                this.WindowState = FormWindowState.Normal;
            }
        }

        /// <summary>
        /// The context-menu items share the same bitmap objects as the toolbar drop-down icon.
        /// </summary>
        private void InitializeReusableImages()
        {
            this.menuItem_PlayMusic.Image = this.imagePlayMusic;
            this.menuItem_ShutdownWindows.Image = this.imageShutdown;
            this.menuItem_LogoffWindows.Image = this.imageLogoff;
            this.menuItem_RebootWindows.Image = this.imageReboot;
        }

        /// <summary>
        /// Applies colours, fonts and alignment to both displays, then picks each one's background.
        /// Any option other than Custom or Default clears the image.
        /// </summary>
        private void LoadCustomLayoutValues(TimerSettings settings)
        {
            Color color = settings.timerFontColor.ToColor();
            this.display.ForeColor = color;
            Color color3 = settings.timerBackColor.ToColor();
            this.display.BackColor = color3;
            this.display.Font = settings.timerFont.ToFont();
            this.display.TextAlign = settings.timerTextAlign;
            if (settings.timerBackImageOption == TimerSettings.BackImageOption.Custom)
            {
                this.SetDisplayCustomBackgroundImage(settings.timerBackImagePath, BrivaVia.Timer);
            }
            else if (settings.timerBackImageOption == TimerSettings.BackImageOption.Default)
            {
                this.SetDisplayDefaultBackgroundImage(BrivaVia.Timer);
            }
            else
            {
                this.SetDisplayNoneBackgroundImage(BrivaVia.Timer);
            }
            Color color2 = settings.stopwatchFontColor.ToColor();
            this.stopwatchDisplay.ForeColor = color2;
            Color color4 = settings.stopwatchBackColor.ToColor();
            this.stopwatchDisplay.BackColor = color4;
            this.stopwatchDisplay.Font = settings.stopwatchFont.ToFont();
            this.stopwatchDisplay.TextAlign = settings.stopwatchTextAlign;
            if (settings.stopwatchBackImageOption == TimerSettings.BackImageOption.Custom)
            {
                this.SetDisplayCustomBackgroundImage(settings.stopwatchBackImagePath, BrivaVia.Stopwatch);
            }
            else if (settings.stopwatchBackImageOption == TimerSettings.BackImageOption.Default)
            {
                this.SetDisplayDefaultBackgroundImage(BrivaVia.Stopwatch);
            }
            else
            {
                this.SetDisplayNoneBackgroundImage(BrivaVia.Stopwatch);
            }
        }

        /// <summary>
        /// Counts down one second per tick while time remains. At zero, the first tick runs the
        /// alarm, which sets flashing, and later ticks flash. The alarm therefore fires one second
        /// after 00 : 00 : 00 appears.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            int num = this.countdownSeconds;
            if (num != 0)
            {
                this.countdownSeconds = num - 1;
                this.UpdateCountdownDisplay();
            }
            else if (this.flashing == 0)
            {
                this.AlarmOnActioning();
            }
            else
            {
                this.TimeUpFlashing();
            }
        }

        /// <summary>
        /// Splits seconds into hours (0xe10 = 3600), minutes and seconds. For example, 5415 gives
        /// 1, 1815 / 60 = 30, and 15, shown as "01 : 30 : 15". Hours above 99 simply print more
        /// digits.
        /// </summary>
        private void UpdateCountdownDisplay()
        {
            int num = this.countdownSeconds;
            this.display.Text = string.Format("{0:00} : {1:00} : {2:00}", num / 0xe10, (num % 0xe10) / 60, num % 60);
        }

        /// <summary>
        /// Any running alarm is silenced first, so choosing a time also acknowledges it. The
        /// display is not redrawn here for a non-zero total; the first tick, one second later,
        /// shows the total minus one.
        /// </summary>
        private void SetCountDownTime_Click(object sender, EventArgs e)
        {
            if (this.flashing != 0)
            {
                this.StopTimerAndStopFlashing(true);
            }
            // Rebuilds the selector's choices and clears its fields each time, because the same
            // dialog instance is reused.
            this.timeSelector.GenerateTimeCollection();
            this.timeSelector.ResetTextBoxes();
            if (this.timeSelector.ShowDialog() == DialogResult.OK)
            {
                this.countdownSeconds = this.timeSelector.GetTotalSeconds();
                this.UpdateTimeStamp();
                // A total of 0 seconds only updates the value. The timer is not started, a running
                // one is stopped so that no tick runs the alarm, and the display keeps its old text.
                if (this.countdownSeconds != 0)
                {
                    this.timer.Start();
                    this.menuItem_StopCountdown.Checked = false;
                }
                else
                {
                    this.timer.Stop();
                    this.menuItem_StopCountdown.Checked = true;
                }
                if (this.WindowState != FormWindowState.Normal)
                {
                    this.WindowState = FormWindowState.Normal;
                }
            }
        }

        private void menuItem_About_Click(object sender, EventArgs e)
        {
            string text = string.Format("Countdown timer + stopwatch\n\nVersion: v{0}\n{1}\n\nContact: {2}", "1.2", "Copyright (c)2008 by Sample Author\nCredit of Some Icons Belong to Pinvoke", "contact@timer-author.example");
            string caption = string.Format("About {0}", "BrivaVia");
            MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Silences an active alarm, then lets the user pick a file with a filter localized for the
        /// current language.
        /// </summary>
        private void SetAlarmMusic_Click(object sender, EventArgs e)
        {
            if (this.flashing != 0)
            {
                this.StopTimerAndStopFlashing(true);
            }
            OpenFileDialog dialog = new OpenFileDialog();
            if (Module1.language == Languages.English)
            {
                dialog.Title = "Choose a music file for alarm..";
                dialog.Filter = "Music files(*.mp3;*.wma;*.wav)|*.mp3;*.wma;*.wav|All files(*.*)|*.*";
            }
            else if (Module1.language == Languages.ChineseSimplified)
            {
                dialog.Title = "选择闹铃..";
                dialog.Filter = "音频文件(*.mp3;*.wma;*.wav)|*.mp3;*.wma;*.wav|所有文件(*.*)|*.*";
            }
            // The path is saved and loaded only on OK.
            if ((dialog.ShowDialog() == DialogResult.OK) && (dialog.FileName != null))
            {
                this.SaveAlarmMusicPathToSettings(dialog.FileName);
            }
        }

        /// <summary>
        /// With no music loaded, the button serves the countdown instead. It resumes a paused
        /// countdown, or asks for music if one is running. With music loaded it toggles play and
        /// pause. An active alarm is ended first while its music keeps playing, so the same click
        /// then pauses that music.
        /// </summary>
        private void button_play_pause_Click(object sender, EventArgs e)
        {
            if (this.flashing != 0)
            {
                this.StopTimerAndStopFlashing(false);
            }
            if (string.IsNullOrEmpty(this.WMPlayer.URL))
            {
                if (this.menuItem_StopCountdown.Checked)
                {
                    this.EnableDisableCountingDown();
                }
                else
                {
                    this.SetAlarmMusic_Click(sender, e);
                }
            }
            else if (this.WMPlayer.playState == WMPPlayState.wmppsPlaying)
            {
                this.WMPlayer.Ctlcontrols.pause();
            }
            else
            {
                this.WMPlayer.Ctlcontrols.play();
            }
        }

        /// <summary>
        /// While music is playing or paused, this only stops the music. Otherwise it works in two
        /// steps: a running countdown is paused first, and a paused one is then zeroed and redrawn.
        /// </summary>
        private void button_stop_Click(object sender, EventArgs e)
        {
            if (this.flashing != 0)
            {
                this.StopTimerAndStopFlashing(false);
            }
            if ((this.WMPlayer.playState != WMPPlayState.wmppsPlaying) && (this.WMPlayer.playState != WMPPlayState.wmppsPaused))
            {
                if (this.menuItem_StopCountdown.Checked)
                {
                    this.countdownSeconds = 0;
                    this.UpdateCountdownDisplay();
                }
                else
                {
                    this.EnableDisableCountingDown();
                }
            }
            else
            {
                this.WMPlayer.Ctlcontrols.stop();
            }
        }

        /// <summary>
        /// Swaps the play/pause toolbar icon to match the player. States other than stopped, paused
        /// and playing leave the icon as it is.
        /// </summary>
        private void PlayStateChangeEvent(object sender, _WMPOCXEvents_PlayStateChangeEvent e)
        {
            int newState = e.newState;
            if (newState == (int)WMPPlayState.wmppsStopped)
            {
                this.menuBarPlayPause.Image = this.imageset.Images["play.png"];
            }
            else if (newState == (int)WMPPlayState.wmppsPaused)
            {
                this.menuBarPlayPause.Image = this.imageset.Images["play_continue.png"];
            }
            else if (newState == (int)WMPPlayState.wmppsPlaying)
            {
                this.menuBarPlayPause.Image = this.imageset.Images["pause.png"];
            }
        }

        /// <summary>
        /// During an alarm this silences it. Otherwise it toggles between paused and running
        /// through EnableDisableCountingDown.
        /// </summary>
        private void menuItem_StopCountdown_Click(object sender, EventArgs e)
        {
            if (this.flashing != 0)
            {
                this.StopTimerAndStopFlashing(true);
            }
            else
            {
                this.EnableDisableCountingDown();
            }
        }

        /// <summary>
        /// Shows the options dialog, which is given this form, and saves its settings only on OK.
        /// </summary>
        private void menuItem_Options_Click(object sender, EventArgs e)
        {
            TimerOptions options = new TimerOptions(this);
            if (options.ShowDialog() == DialogResult.OK)
            {
                options.SaveOptionsDialogSettings();
                // The tray tooltip is copied from the window title after saving, so it matches any
                // new timer name.
                this.notifyIcon.Text = base.Text;
                if (this.WindowState != FormWindowState.Normal)
                {
                    this.WindowState = FormWindowState.Normal;
                }
            }
        }

        private void menuItem_ShowAlarmMusicInfo_Click(object sender, EventArgs e)
        {
            this.EnableDisableFilenameDisplay();
        }

        /// <summary>
        /// Each of the four action handlers sets the value and then resyncs both menus. Clicking
        /// the current action again simply re-checks it.
        /// </summary>
        private void menuItem_PlayMusic_Click(object sender, EventArgs e)
        {
            this.alarmOnAction = AlarmOn.PlayMusic;
            this.ResetAlarmOnActionMenuItems();
        }

        private void menuItem_ShutDownWindows_Click(object sender, EventArgs e)
        {
            this.alarmOnAction = AlarmOn.ShutDownWindows;
            this.ResetAlarmOnActionMenuItems();
        }

        private void menuItem_LogOffWindows_Click(object sender, EventArgs e)
        {
            this.alarmOnAction = AlarmOn.LogOffWindows;
            this.ResetAlarmOnActionMenuItems();
        }

        private void menuItem_RestartWindows_Click(object sender, EventArgs e)
        {
            this.alarmOnAction = AlarmOn.RestartWindows;
            this.ResetAlarmOnActionMenuItems();
        }

        /// <summary>
        /// Redraws the stopwatch from the Stopwatch itself, so the timer interval only affects how
        /// often the display refreshes, not accuracy. It keeps ticking while paused, redrawing an
        /// unchanged value.
        /// </summary>
        private void StopwatchTimer_Tick(object sender, EventArgs e)
        {
            TimeSpan elapsed = stopWatch.Elapsed;
            this.swtime = elapsed;
            // Tenths come from integer division of milliseconds, so 750 ms shows as 7.
            // TimeSpan.Hours wraps at 24, so whole days are not shown.
            this.stopwatchDisplay.Text = string.Format("{0:00}:{1:00}:{2:00}.{3}", new object[] { this.swtime.Hours, this.swtime.Minutes, this.swtime.Seconds, (int)(((double)this.swtime.Milliseconds) / 100.0) });
        }

        private void StopwatchStart()
        {
            this.menuBarStopwatchPlayPause.Image = this.imageset.Images["pause.png"];
            this.menuBarStopwatchCamera.Enabled = true;
            // Zero elapsed ticks means a fresh or reset stopwatch, so the starting lap is recorded
            // only once per run. It is not recorded again on resume.
            if (this.stopWatch.ElapsedTicks == 0L)
            {
                this.stopwatchLapCollection.CaptureBeginningLAP();
            }
            this.stopWatch.Start();
            this.watchTimer.Start();
        }

        /// <summary>
        /// Only the Stopwatch halts; watchTimer keeps redrawing the frozen value, and the capture
        /// button stays enabled.
        /// </summary>
        private void StopwatchPause()
        {
            this.stopWatch.Stop();
            this.menuBarStopwatchPlayPause.Image = this.imageset.Images["play_continue.png"];
        }

        /// <summary>
        /// Does nothing on a stopwatch that is both unstarted and stopped. Otherwise it zeroes the
        /// stopwatch, resets the icons, clears any laps and redraws zero.
        /// </summary>
        private void StopwatchReset()
        {
            if ((this.stopWatch.ElapsedTicks != 0L) || this.stopWatch.IsRunning)
            {
                this.stopWatch.Reset();
                this.menuBarStopwatchPlayPause.Image = this.imageset.Images["play.png"];
                this.menuBarStopwatchCamera.Enabled = false;
                if (this.stopwatchLapCollection.GetLapRecords() != 0)
                {
                    this.stopwatchLapCollection.ClearLapRecords();
                }
                this.stopwatchDisplay.Text = "00:00:00.0";
            }
        }

        private void stopwatch_start_pause_Click(object sender, EventArgs e)
        {
            if (this.stopWatch.IsRunning)
            {
                this.StopwatchPause();
            }
            else
            {
                this.StopwatchStart();
            }
        }

        private void stopwatch_stop_Click(object sender, EventArgs e)
        {
            this.StopwatchReset();
        }

        /// <summary>
        /// Records the current elapsed time as a lap, using the TimeSpan default text form,
        /// together with whether the stopwatch was running.
        /// </summary>
        private void stopwatchCatch_Click(object sender, EventArgs e)
        {
            TimeSpan elapsed = this.stopWatch.Elapsed;
            this.stopwatchLapCollection.CaptureLAP(elapsed.ToString(), this.stopWatch.IsRunning);
            // While paused, only one lap can be taken at the frozen time; the button returns when
            // the stopwatch starts again.
            if (!this.stopWatch.IsRunning)
            {
                this.menuBarStopwatchCamera.Enabled = false;
            }
            this.wavPlayer.Play();
        }

        /// <summary>
        /// Prepares the lap dialog's buttons and then shows it modally.
        /// </summary>
        private void stopwatchShowLAP_Click(object sender, EventArgs e)
        {
            this.stopwatchLapCollection.InitializeButtonsBeforeShowing();
            this.stopwatchLapCollection.ShowDialog();
            // If the dialog is closed with no lap records left, the stopwatch is reset too, even
            // if it was running.
            if (this.stopwatchLapCollection.GetLapRecords() == 0)
            {
                this.StopwatchReset();
            }
        }

        /// <summary>
        /// Application.Exit closes the form with a close reason other than UserClosing, so the
        /// close handler lets it through.
        /// </summary>
        private void menuItem_Exit_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// Runs on Move, which is how minimizing and restoring are detected. Minimized, the window
        /// leaves the taskbar and Show Timer appears in the shared context menu, which also serves
        /// the tray icon. Restored, both revert.
        /// </summary>
        private void TestWindowStateChanged_Event(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.ShowInTaskbar = false;
                // The balloon appears only on the first launch, when the launch counter is 1.
                if (this.startCount == 1)
                {
                    if (Module1.language == Languages.English)
                    {
                        // The balloon stays up for 0x7d0 ms (2000 ms).
                        this.notifyIcon.ShowBalloonTip(0x7d0, this.Text, "Timer minimized to tray!", ToolTipIcon.Info);
                    }
                    else if (Module1.language == Languages.ChineseSimplified)
                    {
                        this.notifyIcon.ShowBalloonTip(0x7d0, this.Text, "计时器缩小至系统托盘", ToolTipIcon.Info);
                    }
                }
                this.menuItem_ShowTimer.Visible = true;
                this.showTimerSeparator.Visible = true;
            }
            else if (this.WindowState == FormWindowState.Normal)
            {
                this.ShowInTaskbar = true;
                this.menuItem_ShowTimer.Visible = false;
                this.showTimerSeparator.Visible = false;
            }
        }

        private void ShowTimer_Event(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Normal;
        }

        /// <summary>
        /// Only a left click restores the window; a right click is left to the tray icon's context
        /// menu.
        /// </summary>
        private void ShowTimer_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.WindowState = FormWindowState.Normal;
            }
        }

        /// <summary>
        /// A user close on a visible window is cancelled and turned into a minimize to the tray.
        /// Closing an already minimized window, or any non-user close, proceeds.
        /// </summary>
        private void OverWriteFormCloseButton_Event(object sender, FormClosingEventArgs e)
        {
            if ((this.WindowState != FormWindowState.Minimized) && (e.CloseReason == CloseReason.UserClosing))
            {
                e.Cancel = true;
                this.WindowState = FormWindowState.Minimized;
            }
        }

        /// <summary>
        /// The first dropped file with an .mp3, .wma or .wav extension becomes the alarm music, and
        /// any further files are ignored. The localized error appears only when no dropped file
        /// qualifies.
        /// </summary>
        private void DragAndDropInMusicFile_Event(object sender, DragEventArgs e)
        {
            string[] data = (string[])e.Data.GetData(DataFormats.FileDrop, false);
            foreach (string file in data)
            {
                // Lower-casing makes the extension check case-insensitive.
                string extension = Path.GetExtension(file).ToLower();
                if (!string.IsNullOrEmpty(extension) && (extension.Equals(".mp3") || extension.Equals(".wma") || extension.Equals(".wav")))
                {
                    this.SaveAlarmMusicPathToSettings(file);
                    return;
                }
            }
            if (Module1.language == Languages.English)
            {
                MessageBox.Show("Failed to set alarm music!\n\nValid formats: .mp3;.wma;.wav", "Invalid File Formats", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (Module1.language == Languages.ChineseSimplified)
            {
                MessageBox.Show("设置闹铃失败！\n\n有效闹铃格式为： .mp3;.wma;.wav", "无效闹铃格式", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Accepts any file drop during drag-over; extension filtering happens only at drop time.
        /// </summary>
        private void AllowDragDrop_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.All;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void tabTimer_MouseEnterEvent(object sender, EventArgs e)
        {
            this.timerMenuBar.Visible = true;
        }

        private void tabTimer_MouseLeaveEvent(object sender, EventArgs e)
        {
            this.timerMenuBar.Visible = false;
        }

        /// <summary>
        /// Starts a process on the help file path held in TimerSettings.
        /// </summary>
        private void menuItem_help_Click(object sender, EventArgs e)
        {
            Process process = new Process();
            process.StartInfo.FileName = TimerSettings.helpFilePath;
            process.Start();
        }
        #endregion
    }
}
