/*
 * Implements the options dialog that edits the timer's stored settings and pushes them onto the
 * main form. LoadOptionsDialogSettings fills the controls from saved settings, or from a fresh
 * TimerSettings when Reset is clicked. The event handlers then let the user change values through
 * key filtering, time validation, and font, color and file dialogs. SaveOptionsDialogSettings
 * reads the controls back into a new TimerSettings, saves it and calls ApplyImmediateSettings to
 * update the main form's displays, title, alarm music and language. The countdown timer and
 * stopwatch sections mirror each other, and the shared helpers pick a side through a BrivaVia
 * value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Xml.Serialization;
using Microsoft.Win32;
using AxWMPLib;

namespace WeldeRex
{
	public class TimerOptions : Form
	{
		/// <summary>
		/// Main form the dialog reads the start count from and writes display, title, music and
		/// language changes to; set in the constructor before any settings are loaded.
		/// </summary>
		private FormMain mainForm;

		private GroupBox countdownGroupBox;

		private Label label_DefaultTime;

		private CheckBox checkBox_ShowMusicFilename;

		private CheckBox checkBox_CountdownAtStart;

		private Label label_AlarmOnAction;

		private TextBox textBox_seconds;

		private TextBox textBox_minutes;

		private TextBox textBox_hours;

		private Label label_sep2;

		private Label label_sep1;

		/// <summary>
		/// Filled from AlarmOn.GetAlarmOnActionsList, so its SelectedIndex is the stored alarm-on
		/// action number.
		/// </summary>
		private ComboBox alarmOnActionsList;

		private GroupBox groupBox_OtherOptions;

		private Label label_AlarmOnMusicPath;

		private TextBox textBox_TimerName;

		private TextBox textBox_AlarmOnMusicPath;

		private Label label_TimerName;

		private Button button_ChooseMusicPath;

		private Button button_Save;

		private Button button_Cancel;

		/// <summary>
		/// Shown while the countdown time has at least one nonzero part and hidden while it is all
		/// zero.
		/// </summary>
		private PictureBox pictureBox_ValidStatus;

		private Button button_Reset;

		/// <summary>
		/// Tooltip provider owned by the components container; SetLanguages clears and re-adds
		/// every tooltip text when the language changes.
		/// </summary>
		private ToolTip tips;

		/// <summary>
		/// Filled from Languages.GetLanguagesList, so its SelectedIndex is the language value
		/// assigned to Module1.language.
		/// </summary>
		private ComboBox languageList;

		private Label label_TimerLanguage;

		private TabControl tabAll;

		private TabPage tabGeneral;

		private TabPage tabDisplay;

		private GroupBox groupStopwatch;

		private GroupBox groupTimer;

		private Label timer_labelFont;

		private Label timer_backColorDisplay;

		private Label timer_labelBackgroundColor;

		/// <summary>
		/// This swatch holds two settings: its BackColor is the countdown text color and its Font
		/// is the chosen countdown font, and both are read back on save.
		/// </summary>
		private Label timer_FontColorDisplay;

		private Label timer_labelFontColor;

		/// <summary>
		/// Shows a name, size and style summary of the chosen font, drawn in the chosen text color,
		/// and opens the font dialog when clicked.
		/// </summary>
		private Label timer_fontDisplay;

		private RadioButton timer_radioDefault;

		private RadioButton timer_radioNone;

		private Label timer_labelImage;

		/// <summary>
		/// Read-only box that holds the custom background image path; it is shown only while the
		/// Custom radio button is checked.
		/// </summary>
		private TextBox timer_customImageDisplay;

		private RadioButton timer_radioCustom;

		private TextBox stopwatch_customImageDisplay;

		private Label stopwatch_labelFontColor;

		private RadioButton stopwatch_radioCustom;

		private Label stopwatch_labelFont;

		private RadioButton stopwatch_radioDefault;

		private Label stopwatch_labelImage;

		private RadioButton stopwatch_radioNone;

		private Label stopwatch_labelBackgroundColor;

		private Label stopwatch_fontDisplay;

		private Label stopwatch_backColorDisplay;

		private Label stopwatch_FontColorDisplay;

		private Label timer_labelAlign;

		private Label stopwatch_labelAlign;

		private Panel timer_panelBackImage;

		private Panel stopwatch_panelBackImage;

		private ComboBox timerAlignList;

		private ComboBox stopwatchAlignList;

		/// <summary>
		/// Container that owns the tooltip component, released in Dispose.
		/// </summary>
		private IContainer components;

		/// <summary>
		/// Order matters: the controls must exist before LoadOptionsDialogSettings writes into
		/// them, and the designer texts are English, so only other languages need SetLanguages.
		/// </summary>
		public TimerOptions(FormMain form)
		{
			this.InitializeComponent();
			this.mainForm = form;
			this.LoadOptionsDialogSettings(false);
			if (Module1.language != Languages.English)
			{
				this.SetLanguages();
			}
        }

        /// <summary>
        /// Dispose für alle verwendeten Ressourcen durchführen.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			// A true disposing flag releases the component container first; the finally block
			// still runs the base dispose if that throws.
			if (disposing)
			{
                try
                {
                    if (components != null)
                    {
                    	components.Dispose();
                    }
                }
                finally
                {
                    base.Dispose(true);
                }
			}
			else
			{
				base.Dispose(false);
			}

		}

		/// <summary>
		/// Builds the control tree. All three time boxes share one key filter, one TextChanged
		/// handler and one Leave handler, and each accepts at most two characters. Only the Custom
		/// radio button of each side has a CheckedChanged handler, and the swatches, font labels
		/// and image boxes react to clicks.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(TimerOptions));
			this.countdownGroupBox = new System.Windows.Forms.GroupBox();
			this.pictureBox_ValidStatus = new System.Windows.Forms.PictureBox();
			this.alarmOnActionsList = new System.Windows.Forms.ComboBox();
			this.textBox_seconds = new System.Windows.Forms.TextBox();
			this.textBox_minutes = new System.Windows.Forms.TextBox();
			this.textBox_hours = new System.Windows.Forms.TextBox();
			this.label_sep2 = new System.Windows.Forms.Label();
			this.label_sep1 = new System.Windows.Forms.Label();
			this.checkBox_ShowMusicFilename = new System.Windows.Forms.CheckBox();
			this.checkBox_CountdownAtStart = new System.Windows.Forms.CheckBox();
			this.label_AlarmOnAction = new System.Windows.Forms.Label();
			this.label_DefaultTime = new System.Windows.Forms.Label();
			this.groupBox_OtherOptions = new System.Windows.Forms.GroupBox();
			this.button_ChooseMusicPath = new System.Windows.Forms.Button();
			this.languageList = new System.Windows.Forms.ComboBox();
			this.textBox_TimerName = new System.Windows.Forms.TextBox();
			this.textBox_AlarmOnMusicPath = new System.Windows.Forms.TextBox();
			this.label_TimerLanguage = new System.Windows.Forms.Label();
			this.label_TimerName = new System.Windows.Forms.Label();
			this.label_AlarmOnMusicPath = new System.Windows.Forms.Label();
			this.button_Save = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.button_Reset = new System.Windows.Forms.Button();
			this.tips = new System.Windows.Forms.ToolTip(this.components);
			this.tabAll = new System.Windows.Forms.TabControl();
			this.tabGeneral = new System.Windows.Forms.TabPage();
			this.tabDisplay = new System.Windows.Forms.TabPage();
			this.groupStopwatch = new System.Windows.Forms.GroupBox();
			this.stopwatch_FontColorDisplay = new System.Windows.Forms.Label();
			this.stopwatch_panelBackImage = new System.Windows.Forms.Panel();
			this.stopwatch_radioNone = new System.Windows.Forms.RadioButton();
			this.stopwatch_radioDefault = new System.Windows.Forms.RadioButton();
			this.stopwatch_radioCustom = new System.Windows.Forms.RadioButton();
			this.stopwatch_customImageDisplay = new System.Windows.Forms.TextBox();
			this.stopwatch_labelFontColor = new System.Windows.Forms.Label();
			this.stopwatch_labelFont = new System.Windows.Forms.Label();
			this.stopwatch_labelImage = new System.Windows.Forms.Label();
			this.stopwatch_labelBackgroundColor = new System.Windows.Forms.Label();
			this.stopwatch_fontDisplay = new System.Windows.Forms.Label();
			this.stopwatch_backColorDisplay = new System.Windows.Forms.Label();
			this.stopwatch_labelAlign = new System.Windows.Forms.Label();
			this.groupTimer = new System.Windows.Forms.GroupBox();
			this.timer_panelBackImage = new System.Windows.Forms.Panel();
			this.timer_radioNone = new System.Windows.Forms.RadioButton();
			this.timer_radioDefault = new System.Windows.Forms.RadioButton();
			this.timer_radioCustom = new System.Windows.Forms.RadioButton();
			this.timer_customImageDisplay = new System.Windows.Forms.TextBox();
			this.timer_fontDisplay = new System.Windows.Forms.Label();
			this.timer_FontColorDisplay = new System.Windows.Forms.Label();
			this.timer_backColorDisplay = new System.Windows.Forms.Label();
			this.timer_labelBackgroundColor = new System.Windows.Forms.Label();
			this.timer_labelAlign = new System.Windows.Forms.Label();
			this.timer_labelImage = new System.Windows.Forms.Label();
			this.timer_labelFontColor = new System.Windows.Forms.Label();
			this.timer_labelFont = new System.Windows.Forms.Label();
			this.timerAlignList = new System.Windows.Forms.ComboBox();
			this.stopwatchAlignList = new System.Windows.Forms.ComboBox();
			this.countdownGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_ValidStatus)).BeginInit();
			this.groupBox_OtherOptions.SuspendLayout();
			this.tabAll.SuspendLayout();
			this.tabGeneral.SuspendLayout();
			this.tabDisplay.SuspendLayout();
			this.groupStopwatch.SuspendLayout();
			this.stopwatch_panelBackImage.SuspendLayout();
			this.groupTimer.SuspendLayout();
			this.timer_panelBackImage.SuspendLayout();
			this.SuspendLayout();
			// 
			// countdownGroupBox
			// 
			this.countdownGroupBox.Controls.Add(this.pictureBox_ValidStatus);
			this.countdownGroupBox.Controls.Add(this.alarmOnActionsList);
			this.countdownGroupBox.Controls.Add(this.textBox_seconds);
			this.countdownGroupBox.Controls.Add(this.textBox_minutes);
			this.countdownGroupBox.Controls.Add(this.textBox_hours);
			this.countdownGroupBox.Controls.Add(this.label_sep2);
			this.countdownGroupBox.Controls.Add(this.label_sep1);
			this.countdownGroupBox.Controls.Add(this.checkBox_ShowMusicFilename);
			this.countdownGroupBox.Controls.Add(this.checkBox_CountdownAtStart);
			this.countdownGroupBox.Controls.Add(this.label_AlarmOnAction);
			this.countdownGroupBox.Controls.Add(this.label_DefaultTime);
			this.countdownGroupBox.Location = new System.Drawing.Point(6, 6);
			this.countdownGroupBox.Name = "countdownGroupBox";
			this.countdownGroupBox.Size = new System.Drawing.Size(292, 129);
			this.countdownGroupBox.TabIndex = 0;
			this.countdownGroupBox.TabStop = false;
			this.countdownGroupBox.Text = "Countdown Timer Default Values";
			// 
			// pictureBox_ValidStatus
			// 
			this.pictureBox_ValidStatus.Image = ((System.Drawing.Image)(componentResourceManager.GetObject("pictureBox_ValidStatus.Image")));
			this.pictureBox_ValidStatus.Location = new System.Drawing.Point(225, 21);
			this.pictureBox_ValidStatus.Name = "pictureBox_ValidStatus";
			this.pictureBox_ValidStatus.Size = new System.Drawing.Size(24, 24);
			this.pictureBox_ValidStatus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBox_ValidStatus.TabIndex = 16;
			this.pictureBox_ValidStatus.TabStop = false;
			this.tips.SetToolTip(this.pictureBox_ValidStatus, "Valid");
			this.pictureBox_ValidStatus.Visible = false;
			// 
			// alarmOnActionsList
			// 
			this.alarmOnActionsList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.alarmOnActionsList.FormattingEnabled = true;
			this.alarmOnActionsList.Location = new System.Drawing.Point(139, 50);
			this.alarmOnActionsList.MaxDropDownItems = 10;
			this.alarmOnActionsList.Name = "alarmOnActionsList";
			this.alarmOnActionsList.Size = new System.Drawing.Size(147, 21);
			this.alarmOnActionsList.TabIndex = 15;
			// 
			// textBox_seconds
			// 
			this.textBox_seconds.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.textBox_seconds.Location = new System.Drawing.Point(199, 23);
			this.textBox_seconds.MaxLength = 2;
			this.textBox_seconds.Name = "textBox_seconds";
			this.textBox_seconds.Size = new System.Drawing.Size(20, 20);
			this.textBox_seconds.TabIndex = 12;
			this.textBox_seconds.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.tips.SetToolTip(this.textBox_seconds, "Seconds (Max: 59)");
			this.textBox_seconds.TextChanged += new System.EventHandler(this.ValidateTextBoxTime_event_TextChanged);
			this.textBox_seconds.Leave += new System.EventHandler(this.ValidateTextBoxTime_event_LossFocus);
			this.textBox_seconds.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_key_Press);
			// 
			// textBox_minutes
			// 
			this.textBox_minutes.Location = new System.Drawing.Point(169, 23);
			this.textBox_minutes.MaxLength = 2;
			this.textBox_minutes.Name = "textBox_minutes";
			this.textBox_minutes.Size = new System.Drawing.Size(20, 20);
			this.textBox_minutes.TabIndex = 13;
			this.textBox_minutes.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.tips.SetToolTip(this.textBox_minutes, "Minutes (Max: 59)");
			this.textBox_minutes.TextChanged += new System.EventHandler(this.ValidateTextBoxTime_event_TextChanged);
			this.textBox_minutes.Leave += new System.EventHandler(this.ValidateTextBoxTime_event_LossFocus);
			this.textBox_minutes.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_key_Press);
			// 
			// textBox_hours
			// 
			this.textBox_hours.Location = new System.Drawing.Point(139, 23);
			this.textBox_hours.MaxLength = 2;
			this.textBox_hours.Name = "textBox_hours";
			this.textBox_hours.Size = new System.Drawing.Size(20, 20);
			this.textBox_hours.TabIndex = 14;
			this.textBox_hours.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.tips.SetToolTip(this.textBox_hours, "Hours (Max: 99)");
			this.textBox_hours.TextChanged += new System.EventHandler(this.ValidateTextBoxTime_event_TextChanged);
			this.textBox_hours.Leave += new System.EventHandler(this.ValidateTextBoxTime_event_LossFocus);
			this.textBox_hours.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_key_Press);
			// 
			// label_sep2
			// 
			this.label_sep2.AutoSize = true;
			this.label_sep2.Location = new System.Drawing.Point(189, 26);
			this.label_sep2.Name = "label_sep2";
			this.label_sep2.Size = new System.Drawing.Size(10, 13);
			this.label_sep2.TabIndex = 10;
			this.label_sep2.Text = ":";
			// 
			// label_sep1
			// 
			this.label_sep1.AutoSize = true;
			this.label_sep1.Location = new System.Drawing.Point(159, 26);
			this.label_sep1.Name = "label_sep1";
			this.label_sep1.Size = new System.Drawing.Size(10, 13);
			this.label_sep1.TabIndex = 11;
			this.label_sep1.Text = ":";
			// 
			// checkBox_ShowMusicFilename
			// 
			this.checkBox_ShowMusicFilename.AutoSize = true;
			this.checkBox_ShowMusicFilename.Checked = true;
			this.checkBox_ShowMusicFilename.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_ShowMusicFilename.Location = new System.Drawing.Point(9, 101);
			this.checkBox_ShowMusicFilename.Name = "checkBox_ShowMusicFilename";
			this.checkBox_ShowMusicFilename.Size = new System.Drawing.Size(165, 17);
			this.checkBox_ShowMusicFilename.TabIndex = 2;
			this.checkBox_ShowMusicFilename.Text = "Show filename of alarm music";
			this.tips.SetToolTip(this.checkBox_ShowMusicFilename, "Allow showing information of the music file");
			this.checkBox_ShowMusicFilename.UseVisualStyleBackColor = true;
			// 
			// checkBox_CountdownAtStart
			// 
			this.checkBox_CountdownAtStart.AutoSize = true;
			this.checkBox_CountdownAtStart.Checked = true;
			this.checkBox_CountdownAtStart.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_CountdownAtStart.Location = new System.Drawing.Point(9, 77);
			this.checkBox_CountdownAtStart.Name = "checkBox_CountdownAtStart";
			this.checkBox_CountdownAtStart.Size = new System.Drawing.Size(214, 17);
			this.checkBox_CountdownAtStart.TabIndex = 1;
			this.checkBox_CountdownAtStart.Text = "Begin countdown when program started";
			this.tips.SetToolTip(this.checkBox_CountdownAtStart, "Allow timer automatic countdown when the program started");
			this.checkBox_CountdownAtStart.UseVisualStyleBackColor = true;
			// 
			// label_AlarmOnAction
			// 
			this.label_AlarmOnAction.AutoSize = true;
			this.label_AlarmOnAction.Location = new System.Drawing.Point(6, 53);
			this.label_AlarmOnAction.Name = "label_AlarmOnAction";
			this.label_AlarmOnAction.Size = new System.Drawing.Size(119, 13);
			this.label_AlarmOnAction.TabIndex = 0;
			this.label_AlarmOnAction.Text = "Default alarm-on action:";
			// 
			// label_DefaultTime
			// 
			this.label_DefaultTime.AutoSize = true;
			this.label_DefaultTime.Location = new System.Drawing.Point(6, 26);
			this.label_DefaultTime.Name = "label_DefaultTime";
			this.label_DefaultTime.Size = new System.Drawing.Size(122, 13);
			this.label_DefaultTime.TabIndex = 0;
			this.label_DefaultTime.Text = "Default countdown time:";
			// 
			// groupBox_OtherOptions
			// 
			this.groupBox_OtherOptions.Controls.Add(this.button_ChooseMusicPath);
			this.groupBox_OtherOptions.Controls.Add(this.languageList);
			this.groupBox_OtherOptions.Controls.Add(this.textBox_TimerName);
			this.groupBox_OtherOptions.Controls.Add(this.textBox_AlarmOnMusicPath);
			this.groupBox_OtherOptions.Controls.Add(this.label_TimerLanguage);
			this.groupBox_OtherOptions.Controls.Add(this.label_TimerName);
			this.groupBox_OtherOptions.Controls.Add(this.label_AlarmOnMusicPath);
			this.groupBox_OtherOptions.Location = new System.Drawing.Point(6, 141);
			this.groupBox_OtherOptions.Name = "groupBox_OtherOptions";
			this.groupBox_OtherOptions.Size = new System.Drawing.Size(292, 91);
			this.groupBox_OtherOptions.TabIndex = 1;
			this.groupBox_OtherOptions.TabStop = false;
			this.groupBox_OtherOptions.Text = "Other Options";
			// 
			// button_ChooseMusicPath
			// 
			this.button_ChooseMusicPath.Image = ((System.Drawing.Image)(componentResourceManager.GetObject("button_ChooseMusicPath.Image")));
			this.button_ChooseMusicPath.Location = new System.Drawing.Point(264, 16);
			this.button_ChooseMusicPath.Name = "button_ChooseMusicPath";
			this.button_ChooseMusicPath.Size = new System.Drawing.Size(22, 22);
			this.button_ChooseMusicPath.TabIndex = 2;
			this.tips.SetToolTip(this.button_ChooseMusicPath, "Choose a song to be played when alarm on");
			this.button_ChooseMusicPath.UseVisualStyleBackColor = true;
			this.button_ChooseMusicPath.Click += new System.EventHandler(this.button_ChooseMusicPath_Click);
			// 
			// languageList
			// 
			this.languageList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.languageList.FormattingEnabled = true;
			this.languageList.Location = new System.Drawing.Point(112, 63);
			this.languageList.MaxDropDownItems = 10;
			this.languageList.Name = "languageList";
			this.languageList.Size = new System.Drawing.Size(147, 21);
			this.languageList.TabIndex = 15;
			// 
			// textBox_TimerName
			// 
			this.textBox_TimerName.Location = new System.Drawing.Point(112, 40);
			this.textBox_TimerName.MaxLength = 1024;
			this.textBox_TimerName.Name = "textBox_TimerName";
			this.textBox_TimerName.Size = new System.Drawing.Size(147, 20);
			this.textBox_TimerName.TabIndex = 1;
			this.tips.SetToolTip(this.textBox_TimerName, "Set the name of this program");
			// 
			// textBox_AlarmOnMusicPath
			// 
			this.textBox_AlarmOnMusicPath.Location = new System.Drawing.Point(112, 17);
			this.textBox_AlarmOnMusicPath.MaxLength = 1024;
			this.textBox_AlarmOnMusicPath.Name = "textBox_AlarmOnMusicPath";
			this.textBox_AlarmOnMusicPath.ReadOnly = true;
			this.textBox_AlarmOnMusicPath.Size = new System.Drawing.Size(147, 20);
			this.textBox_AlarmOnMusicPath.TabIndex = 1;
			// 
			// label_TimerLanguage
			// 
			this.label_TimerLanguage.AutoSize = true;
			this.label_TimerLanguage.Location = new System.Drawing.Point(7, 66);
			this.label_TimerLanguage.Name = "label_TimerLanguage";
			this.label_TimerLanguage.Size = new System.Drawing.Size(87, 13);
			this.label_TimerLanguage.TabIndex = 0;
			this.label_TimerLanguage.Text = "Timer Language:";
			// 
			// label_TimerName
			// 
			this.label_TimerName.AutoSize = true;
			this.label_TimerName.Location = new System.Drawing.Point(7, 43);
			this.label_TimerName.Name = "label_TimerName";
			this.label_TimerName.Size = new System.Drawing.Size(93, 13);
			this.label_TimerName.TabIndex = 0;
			this.label_TimerName.Text = "Name of the timer:";
			// 
			// label_AlarmOnMusicPath
			// 
			this.label_AlarmOnMusicPath.AutoSize = true;
			this.label_AlarmOnMusicPath.Location = new System.Drawing.Point(7, 20);
			this.label_AlarmOnMusicPath.Name = "label_AlarmOnMusicPath";
			this.label_AlarmOnMusicPath.Size = new System.Drawing.Size(97, 13);
			this.label_AlarmOnMusicPath.TabIndex = 0;
			this.label_AlarmOnMusicPath.Text = "Alarm-on music file:";
			// 
			// button_Save
			// 
			this.button_Save.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button_Save.Location = new System.Drawing.Point(208, 343);
			this.button_Save.Name = "button_Save";
			this.button_Save.Size = new System.Drawing.Size(54, 24);
			this.button_Save.TabIndex = 2;
			this.button_Save.Text = "Save";
			this.tips.SetToolTip(this.button_Save, "Save options and close the dialog");
			this.button_Save.UseVisualStyleBackColor = true;

			// 
			// button_Cancel
			// 
			this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Cancel.Location = new System.Drawing.Point(270, 343);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(54, 24);
			this.button_Cancel.TabIndex = 2;
			this.button_Cancel.Text = "Cancel";
			this.tips.SetToolTip(this.button_Cancel, "Close the dialog without saving");
			this.button_Cancel.UseVisualStyleBackColor = true;
			// 
			// button_Reset
			// 
			this.button_Reset.Location = new System.Drawing.Point(12, 343);
			this.button_Reset.Name = "button_Reset";
			this.button_Reset.Size = new System.Drawing.Size(54, 24);
			this.button_Reset.TabIndex = 2;
			this.button_Reset.Text = "Reset";
			this.tips.SetToolTip(this.button_Reset, "Reset to factory values");
			this.button_Reset.UseVisualStyleBackColor = true;
			this.button_Reset.Click += new System.EventHandler(this.button_Reset_Click);
			// 
			// tips
			// 
			this.tips.AutomaticDelay = 2000;
			this.tips.AutoPopDelay = 2000;
			this.tips.InitialDelay = 2000;
			this.tips.ReshowDelay = 1000;
			// 
			// tabAll
			// 
			this.tabAll.Controls.Add(this.tabGeneral);
			this.tabAll.Controls.Add(this.tabDisplay);
			this.tabAll.Location = new System.Drawing.Point(12, 12);
			this.tabAll.Name = "tabAll";
			this.tabAll.SelectedIndex = 0;
			this.tabAll.Size = new System.Drawing.Size(312, 316);
			this.tabAll.TabIndex = 3;
			// 
			// tabGeneral
			// 
			this.tabGeneral.Controls.Add(this.countdownGroupBox);
			this.tabGeneral.Controls.Add(this.groupBox_OtherOptions);
			this.tabGeneral.Location = new System.Drawing.Point(4, 22);
			this.tabGeneral.Name = "tabGeneral";
			this.tabGeneral.Padding = new System.Windows.Forms.Padding(3);
			this.tabGeneral.Size = new System.Drawing.Size(304, 290);
			this.tabGeneral.TabIndex = 0;
			this.tabGeneral.Text = "General";
			this.tabGeneral.UseVisualStyleBackColor = true;
			// 
			// tabDisplay
			// 
			this.tabDisplay.Controls.Add(this.groupStopwatch);
			this.tabDisplay.Controls.Add(this.groupTimer);
			this.tabDisplay.Location = new System.Drawing.Point(4, 22);
			this.tabDisplay.Name = "tabDisplay";
			this.tabDisplay.Padding = new System.Windows.Forms.Padding(3);
			this.tabDisplay.Size = new System.Drawing.Size(304, 290);
			this.tabDisplay.TabIndex = 1;
			this.tabDisplay.Text = "Custom Display";
			this.tabDisplay.UseVisualStyleBackColor = true;
			// 
			// groupStopwatch
			// 
			this.groupStopwatch.Controls.Add(this.stopwatchAlignList);
			this.groupStopwatch.Controls.Add(this.stopwatch_FontColorDisplay);
			this.groupStopwatch.Controls.Add(this.stopwatch_panelBackImage);
			this.groupStopwatch.Controls.Add(this.stopwatch_customImageDisplay);
			this.groupStopwatch.Controls.Add(this.stopwatch_labelFontColor);
			this.groupStopwatch.Controls.Add(this.stopwatch_labelFont);
			this.groupStopwatch.Controls.Add(this.stopwatch_labelImage);
			this.groupStopwatch.Controls.Add(this.stopwatch_labelBackgroundColor);
			this.groupStopwatch.Controls.Add(this.stopwatch_fontDisplay);
			this.groupStopwatch.Controls.Add(this.stopwatch_backColorDisplay);
			this.groupStopwatch.Controls.Add(this.stopwatch_labelAlign);
			this.groupStopwatch.Location = new System.Drawing.Point(6, 146);
			this.groupStopwatch.Name = "groupStopwatch";
			this.groupStopwatch.Size = new System.Drawing.Size(292, 134);
			this.groupStopwatch.TabIndex = 0;
			this.groupStopwatch.TabStop = false;
			this.groupStopwatch.Text = "Stopwatch";
			// 
			// stopwatch_FontColorDisplay
			// 
			this.stopwatch_FontColorDisplay.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.stopwatch_FontColorDisplay.Cursor = System.Windows.Forms.Cursors.Hand;
			this.stopwatch_FontColorDisplay.Location = new System.Drawing.Point(137, 13);
			this.stopwatch_FontColorDisplay.Name = "stopwatch_FontColorDisplay";
			this.stopwatch_FontColorDisplay.Size = new System.Drawing.Size(20, 20);
			this.stopwatch_FontColorDisplay.TabIndex = 0;
			this.stopwatch_FontColorDisplay.Click += new System.EventHandler(this.stopwatchFontColorDisplay_Click);
			// 
			// stopwatch_panelBackImage
			// 
			this.stopwatch_panelBackImage.Controls.Add(this.stopwatch_radioNone);
			this.stopwatch_panelBackImage.Controls.Add(this.stopwatch_radioDefault);
			this.stopwatch_panelBackImage.Controls.Add(this.stopwatch_radioCustom);
			this.stopwatch_panelBackImage.Location = new System.Drawing.Point(79, 83);
			this.stopwatch_panelBackImage.Name = "stopwatch_panelBackImage";
			this.stopwatch_panelBackImage.Size = new System.Drawing.Size(208, 21);
			this.stopwatch_panelBackImage.TabIndex = 4;
			// 
			// stopwatch_radioNone
			// 
			this.stopwatch_radioNone.AutoSize = true;
			this.stopwatch_radioNone.Location = new System.Drawing.Point(3, 2);
			this.stopwatch_radioNone.Name = "stopwatch_radioNone";
			this.stopwatch_radioNone.Size = new System.Drawing.Size(51, 17);
			this.stopwatch_radioNone.TabIndex = 1;
			this.stopwatch_radioNone.Text = "None";
			this.stopwatch_radioNone.UseVisualStyleBackColor = true;
			// 
			// stopwatch_radioDefault
			// 
			this.stopwatch_radioDefault.AutoSize = true;
			this.stopwatch_radioDefault.Checked = true;
			this.stopwatch_radioDefault.Location = new System.Drawing.Point(76, 2);
			this.stopwatch_radioDefault.Name = "stopwatch_radioDefault";
			this.stopwatch_radioDefault.Size = new System.Drawing.Size(59, 17);
			this.stopwatch_radioDefault.TabIndex = 1;
			this.stopwatch_radioDefault.TabStop = true;
			this.stopwatch_radioDefault.Text = "Default";
			this.stopwatch_radioDefault.UseVisualStyleBackColor = true;
			// 
			// stopwatch_radioCustom
			// 
			this.stopwatch_radioCustom.AutoSize = true;
			this.stopwatch_radioCustom.Location = new System.Drawing.Point(145, 2);
			this.stopwatch_radioCustom.Name = "stopwatch_radioCustom";
			this.stopwatch_radioCustom.Size = new System.Drawing.Size(60, 17);
			this.stopwatch_radioCustom.TabIndex = 1;
			this.stopwatch_radioCustom.Text = "Custom";
			this.stopwatch_radioCustom.UseVisualStyleBackColor = true;
			this.stopwatch_radioCustom.CheckedChanged += new System.EventHandler(this.stopwatchRadioBox_Click);
			// 
			// stopwatch_customImageDisplay
			// 
			this.stopwatch_customImageDisplay.Cursor = System.Windows.Forms.Cursors.Hand;
			this.stopwatch_customImageDisplay.Location = new System.Drawing.Point(79, 108);
			this.stopwatch_customImageDisplay.MaxLength = 1024;
			this.stopwatch_customImageDisplay.Name = "stopwatch_customImageDisplay";
			this.stopwatch_customImageDisplay.ReadOnly = true;
			this.stopwatch_customImageDisplay.Size = new System.Drawing.Size(207, 20);
			this.stopwatch_customImageDisplay.TabIndex = 2;
			this.stopwatch_customImageDisplay.Visible = false;
			this.stopwatch_customImageDisplay.Click += new System.EventHandler(this.stopwatchCustomImageDisplay_Click);
			// 
			// stopwatch_labelFontColor
			// 
			this.stopwatch_labelFontColor.AutoSize = true;
			this.stopwatch_labelFontColor.Location = new System.Drawing.Point(77, 20);
			this.stopwatch_labelFontColor.Name = "stopwatch_labelFontColor";
			this.stopwatch_labelFontColor.Size = new System.Drawing.Size(58, 13);
			this.stopwatch_labelFontColor.TabIndex = 0;
			this.stopwatch_labelFontColor.Text = "Font Color:";
			// 
			// stopwatch_labelFont
			// 
			this.stopwatch_labelFont.AutoSize = true;
			this.stopwatch_labelFont.Location = new System.Drawing.Point(7, 39);
			this.stopwatch_labelFont.Name = "stopwatch_labelFont";
			this.stopwatch_labelFont.Size = new System.Drawing.Size(31, 13);
			this.stopwatch_labelFont.TabIndex = 0;
			this.stopwatch_labelFont.Text = "Font:";
			// 
			// stopwatch_labelImage
			// 
			this.stopwatch_labelImage.AutoSize = true;
			this.stopwatch_labelImage.Location = new System.Drawing.Point(8, 87);
			this.stopwatch_labelImage.Name = "stopwatch_labelImage";
			this.stopwatch_labelImage.Size = new System.Drawing.Size(67, 13);
			this.stopwatch_labelImage.TabIndex = 0;
			this.stopwatch_labelImage.Text = "Back Image:";
			// 
			// stopwatch_labelBackgroundColor
			// 
			this.stopwatch_labelBackgroundColor.Location = new System.Drawing.Point(169, 20);
			this.stopwatch_labelBackgroundColor.Name = "stopwatch_labelBackgroundColor";
			this.stopwatch_labelBackgroundColor.Size = new System.Drawing.Size(95, 13);
			this.stopwatch_labelBackgroundColor.TabIndex = 0;
			this.stopwatch_labelBackgroundColor.Text = "Background Color:";
			this.stopwatch_labelBackgroundColor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// stopwatch_fontDisplay
			// 
			this.stopwatch_fontDisplay.BackColor = System.Drawing.Color.WhiteSmoke;
			this.stopwatch_fontDisplay.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.stopwatch_fontDisplay.Cursor = System.Windows.Forms.Cursors.Hand;
			this.stopwatch_fontDisplay.Location = new System.Drawing.Point(79, 36);
			this.stopwatch_fontDisplay.Name = "stopwatch_fontDisplay";
			this.stopwatch_fontDisplay.Size = new System.Drawing.Size(207, 20);
			this.stopwatch_fontDisplay.TabIndex = 0;
			this.stopwatch_fontDisplay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.stopwatch_fontDisplay.Click += new System.EventHandler(this.stopwatchFontDisplay_Click);
			// 
			// stopwatch_backColorDisplay
			// 
			this.stopwatch_backColorDisplay.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.stopwatch_backColorDisplay.Cursor = System.Windows.Forms.Cursors.Hand;
			this.stopwatch_backColorDisplay.Location = new System.Drawing.Point(266, 13);
			this.stopwatch_backColorDisplay.Name = "stopwatch_backColorDisplay";
			this.stopwatch_backColorDisplay.Size = new System.Drawing.Size(20, 20);
			this.stopwatch_backColorDisplay.TabIndex = 0;
			this.stopwatch_backColorDisplay.Click += new System.EventHandler(this.stopwatchBackColorDisplay_Click);
			// 
			// stopwatch_labelAlign
			// 
			this.stopwatch_labelAlign.AutoSize = true;
			this.stopwatch_labelAlign.Location = new System.Drawing.Point(8, 65);
			this.stopwatch_labelAlign.Name = "stopwatch_labelAlign";
			this.stopwatch_labelAlign.Size = new System.Drawing.Size(57, 13);
			this.stopwatch_labelAlign.TabIndex = 0;
			this.stopwatch_labelAlign.Text = "Text Align:";
			// 
			// groupTimer
			// 
			this.groupTimer.Controls.Add(this.timerAlignList);
			this.groupTimer.Controls.Add(this.timer_panelBackImage);
			this.groupTimer.Controls.Add(this.timer_customImageDisplay);
			this.groupTimer.Controls.Add(this.timer_fontDisplay);
			this.groupTimer.Controls.Add(this.timer_FontColorDisplay);
			this.groupTimer.Controls.Add(this.timer_backColorDisplay);
			this.groupTimer.Controls.Add(this.timer_labelBackgroundColor);
			this.groupTimer.Controls.Add(this.timer_labelAlign);
			this.groupTimer.Controls.Add(this.timer_labelImage);
			this.groupTimer.Controls.Add(this.timer_labelFontColor);
			this.groupTimer.Controls.Add(this.timer_labelFont);
			this.groupTimer.Location = new System.Drawing.Point(6, 6);
			this.groupTimer.Name = "groupTimer";
			this.groupTimer.Size = new System.Drawing.Size(292, 134);
			this.groupTimer.TabIndex = 0;
			this.groupTimer.TabStop = false;
			this.groupTimer.Text = "Countdown Timer";
			// 
			// timer_panelBackImage
			// 
			this.timer_panelBackImage.Controls.Add(this.timer_radioNone);
			this.timer_panelBackImage.Controls.Add(this.timer_radioDefault);
			this.timer_panelBackImage.Controls.Add(this.timer_radioCustom);
			this.timer_panelBackImage.Location = new System.Drawing.Point(79, 83);
			this.timer_panelBackImage.Name = "timer_panelBackImage";
			this.timer_panelBackImage.Size = new System.Drawing.Size(208, 21);
			this.timer_panelBackImage.TabIndex = 4;
			// 
			// timer_radioNone
			// 
			this.timer_radioNone.AutoSize = true;
			this.timer_radioNone.Location = new System.Drawing.Point(3, 3);
			this.timer_radioNone.Name = "timer_radioNone";
			this.timer_radioNone.Size = new System.Drawing.Size(51, 17);
			this.timer_radioNone.TabIndex = 1;
			this.timer_radioNone.Text = "None";
			this.timer_radioNone.UseVisualStyleBackColor = true;
			// 
			// timer_radioDefault
			// 
			this.timer_radioDefault.AutoSize = true;
			this.timer_radioDefault.Checked = true;
			this.timer_radioDefault.Location = new System.Drawing.Point(76, 3);
			this.timer_radioDefault.Name = "timer_radioDefault";
			this.timer_radioDefault.Size = new System.Drawing.Size(59, 17);
			this.timer_radioDefault.TabIndex = 1;
			this.timer_radioDefault.TabStop = true;
			this.timer_radioDefault.Text = "Default";
			this.timer_radioDefault.UseVisualStyleBackColor = true;
			// 
			// timer_radioCustom
			// 
			this.timer_radioCustom.AutoSize = true;
			this.timer_radioCustom.Location = new System.Drawing.Point(145, 3);
			this.timer_radioCustom.Name = "timer_radioCustom";
			this.timer_radioCustom.Size = new System.Drawing.Size(60, 17);
			this.timer_radioCustom.TabIndex = 1;
			this.timer_radioCustom.Text = "Custom";
			this.timer_radioCustom.UseVisualStyleBackColor = true;
			this.timer_radioCustom.CheckedChanged += new System.EventHandler(this.timerRadioBox_Click);
			// 
			// timer_customImageDisplay
			// 
			this.timer_customImageDisplay.Cursor = System.Windows.Forms.Cursors.Hand;
			this.timer_customImageDisplay.Location = new System.Drawing.Point(79, 108);
			this.timer_customImageDisplay.MaxLength = 1024;
			this.timer_customImageDisplay.Name = "timer_customImageDisplay";
			this.timer_customImageDisplay.ReadOnly = true;
			this.timer_customImageDisplay.Size = new System.Drawing.Size(207, 20);
			this.timer_customImageDisplay.TabIndex = 2;
			this.timer_customImageDisplay.Visible = false;
			this.timer_customImageDisplay.Click += new System.EventHandler(this.timerCustomImageDisplay_Click);
			// 
			// timer_fontDisplay
			// 
			this.timer_fontDisplay.BackColor = System.Drawing.Color.WhiteSmoke;
			this.timer_fontDisplay.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.timer_fontDisplay.Cursor = System.Windows.Forms.Cursors.Hand;
			this.timer_fontDisplay.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
			this.timer_fontDisplay.Location = new System.Drawing.Point(79, 36);
			this.timer_fontDisplay.Name = "timer_fontDisplay";
			this.timer_fontDisplay.Size = new System.Drawing.Size(207, 20);
			this.timer_fontDisplay.TabIndex = 0;
			this.timer_fontDisplay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.timer_fontDisplay.Click += new System.EventHandler(this.timerFontDisplay_Click);
			// 
			// timer_FontColorDisplay
			// 
			this.timer_FontColorDisplay.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.timer_FontColorDisplay.Cursor = System.Windows.Forms.Cursors.Hand;
			this.timer_FontColorDisplay.Location = new System.Drawing.Point(137, 13);
			this.timer_FontColorDisplay.Name = "timer_FontColorDisplay";
			this.timer_FontColorDisplay.Size = new System.Drawing.Size(20, 20);
			this.timer_FontColorDisplay.TabIndex = 0;
			this.timer_FontColorDisplay.Click += new System.EventHandler(this.timerFontColorDisplay_Click);
			// 
			// timer_backColorDisplay
			// 
			this.timer_backColorDisplay.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.timer_backColorDisplay.Cursor = System.Windows.Forms.Cursors.Hand;
			this.timer_backColorDisplay.Location = new System.Drawing.Point(266, 13);
			this.timer_backColorDisplay.Name = "timer_backColorDisplay";
			this.timer_backColorDisplay.Size = new System.Drawing.Size(20, 20);
			this.timer_backColorDisplay.TabIndex = 0;
			this.timer_backColorDisplay.Click += new System.EventHandler(this.timerBackColorDisplay_Click);
			// 
			// timer_labelBackgroundColor
			// 
			this.timer_labelBackgroundColor.Location = new System.Drawing.Point(169, 20);
			this.timer_labelBackgroundColor.Name = "timer_labelBackgroundColor";
			this.timer_labelBackgroundColor.Size = new System.Drawing.Size(95, 13);
			this.timer_labelBackgroundColor.TabIndex = 0;
			this.timer_labelBackgroundColor.Text = "Background Color:";
			this.timer_labelBackgroundColor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// timer_labelAlign
			// 
			this.timer_labelAlign.AutoSize = true;
			this.timer_labelAlign.Location = new System.Drawing.Point(7, 63);
			this.timer_labelAlign.Name = "timer_labelAlign";
			this.timer_labelAlign.Size = new System.Drawing.Size(57, 13);
			this.timer_labelAlign.TabIndex = 0;
			this.timer_labelAlign.Text = "Text Align:";
			// 
			// timer_labelImage
			// 
			this.timer_labelImage.AutoSize = true;
			this.timer_labelImage.Location = new System.Drawing.Point(7, 87);
			this.timer_labelImage.Name = "timer_labelImage";
			this.timer_labelImage.Size = new System.Drawing.Size(67, 13);
			this.timer_labelImage.TabIndex = 0;
			this.timer_labelImage.Text = "Back Image:";
			// 
			// timer_labelFontColor
			// 
			this.timer_labelFontColor.AutoSize = true;
			this.timer_labelFontColor.Location = new System.Drawing.Point(77, 20);
			this.timer_labelFontColor.Name = "timer_labelFontColor";
			this.timer_labelFontColor.Size = new System.Drawing.Size(58, 13);
			this.timer_labelFontColor.TabIndex = 0;
			this.timer_labelFontColor.Text = "Font Color:";
			// 
			// timer_labelFont
			// 
			this.timer_labelFont.AutoSize = true;
			this.timer_labelFont.Location = new System.Drawing.Point(7, 39);
			this.timer_labelFont.Name = "timer_labelFont";
			this.timer_labelFont.Size = new System.Drawing.Size(31, 13);
			this.timer_labelFont.TabIndex = 0;
			this.timer_labelFont.Text = "Font:";
			// 
			// timerAlignList
			// 
			this.timerAlignList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.timerAlignList.FormattingEnabled = true;
			this.timerAlignList.Location = new System.Drawing.Point(79, 59);
			this.timerAlignList.MaxDropDownItems = 10;
			this.timerAlignList.Name = "timerAlignList";
			this.timerAlignList.Size = new System.Drawing.Size(147, 21);
			this.timerAlignList.TabIndex = 16;
			// 
			// stopwatchAlignList
			// 
			this.stopwatchAlignList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.stopwatchAlignList.FormattingEnabled = true;
			this.stopwatchAlignList.Location = new System.Drawing.Point(79, 59);
			this.stopwatchAlignList.MaxDropDownItems = 10;
			this.stopwatchAlignList.Name = "stopwatchAlignList";
			this.stopwatchAlignList.Size = new System.Drawing.Size(147, 21);
			this.stopwatchAlignList.TabIndex = 16;
			// 
			// TimerOptions
			// 
			this.AcceptButton = this.button_Save;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.button_Cancel;
			this.ClientSize = new System.Drawing.Size(334, 379);
			this.Controls.Add(this.tabAll);
			this.Controls.Add(this.button_Cancel);
			this.Controls.Add(this.button_Reset);
			this.Controls.Add(this.button_Save);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TimerOptions";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Options";
			this.countdownGroupBox.ResumeLayout(false);
			this.countdownGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_ValidStatus)).EndInit();
			this.groupBox_OtherOptions.ResumeLayout(false);
			this.groupBox_OtherOptions.PerformLayout();
			this.tabAll.ResumeLayout(false);
			this.tabGeneral.ResumeLayout(false);
			this.tabDisplay.ResumeLayout(false);
			this.groupStopwatch.ResumeLayout(false);
			this.groupStopwatch.PerformLayout();
			this.stopwatch_panelBackImage.ResumeLayout(false);
			this.stopwatch_panelBackImage.PerformLayout();
			this.groupTimer.ResumeLayout(false);
			this.groupTimer.PerformLayout();
			this.timer_panelBackImage.ResumeLayout(false);
			this.timer_panelBackImage.PerformLayout();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Rewrites every visible caption and tooltip for the current Module1.language. The English
		/// branch restores the English texts, so switching back from another language works. A
		/// language value other than the two handled here leaves the texts unchanged.
		/// </summary>
		public void SetLanguages()
		{
			if (Module1.language == Languages.English)
			{
				this.countdownGroupBox.Text = "Countdown Timer Default Values";
				this.checkBox_ShowMusicFilename.Text = "Show info of alarm music";
				this.checkBox_CountdownAtStart.Text = "Begin countdown when program started";
				this.label_AlarmOnAction.Text = "Default alarm-on action:";
				this.label_DefaultTime.Text = "Default countdown time:";
				this.groupBox_OtherOptions.Text = "Other Options";
				this.label_TimerName.Text = "Name of the timer:";
				this.label_AlarmOnMusicPath.Text = "Alarm-on music file:";
				this.label_TimerLanguage.Text = "Timer Language:";
				this.button_Save.Text = "Save";
				this.button_Cancel.Text = "Cancel";
				this.button_Reset.Text = "Reset";
				this.Text = "Options";
				this.tabGeneral.Text = "General";
				this.tabDisplay.Text = "Custom Display";
				this.groupTimer.Text = "Countdown Timer";
				this.groupStopwatch.Text = "Stopwatch";
				this.timer_labelFontColor.Text = "Font Color:";
				this.timer_labelBackgroundColor.Text = "Background Color:";
				this.timer_labelFont.Text = "Font:";
				this.timer_labelAlign.Text = "Text Align:";
				this.timer_labelImage.Text = "Back Image:";
				this.timer_radioNone.Text = "None";
				this.timer_radioDefault.Text = "Default";
				this.timer_radioCustom.Text = "Custom";
				this.stopwatch_labelFontColor.Text = "Font Color:";
				this.stopwatch_labelBackgroundColor.Text = "Background Color:";
				this.stopwatch_labelFont.Text = "Font:";
				this.stopwatch_labelAlign.Text = "Text Align:";
				this.stopwatch_labelImage.Text = "Back Image:";
				this.stopwatch_radioNone.Text = "None";
				this.stopwatch_radioDefault.Text = "Default";
				this.stopwatch_radioCustom.Text = "Custom";
				// RemoveAll clears the old tooltips before the new ones are added; the
				// ChineseSimplified branch does the same.
				this.tips.RemoveAll();
				this.tips.SetToolTip(this.pictureBox_ValidStatus, "Valid");
				this.tips.SetToolTip(this.textBox_seconds, "Seconds (Max: 59)");
				this.tips.SetToolTip(this.textBox_minutes, "Minutes (Max: 59)");
				this.tips.SetToolTip(this.textBox_hours, "Hours (Max: 99)");
				this.tips.SetToolTip(this.checkBox_ShowMusicFilename, "Allow showing information of the music file");
				this.tips.SetToolTip(this.checkBox_CountdownAtStart, "Allow timer automatic countdown when the program started");
				this.tips.SetToolTip(this.button_ChooseMusicPath, "Choose a song to be played when alarm is on");
				this.tips.SetToolTip(this.textBox_TimerName, "Set the name of this program");
				this.tips.SetToolTip(this.button_Save, "Save options and close the dialog");
				this.tips.SetToolTip(this.button_Cancel, "Close the dialog without saving");
				this.tips.SetToolTip(this.button_Reset, "Reset to factory values");
				return;
			}
			if (Module1.language == Languages.ChineseSimplified)
			{
				this.countdownGroupBox.Text = "倒计时器默认值";
				this.checkBox_ShowMusicFilename.Text = "显示闹铃信息";
				this.checkBox_CountdownAtStart.Text = "程序启动时开始倒计时";
				this.label_AlarmOnAction.Text = "默认闹钟激活任务：";
				this.label_DefaultTime.Text = "默认倒计时时间：";
				this.groupBox_OtherOptions.Text = "其它选项";
				this.label_TimerName.Text = "自定义名字：";
				this.label_AlarmOnMusicPath.Text = "闹铃：";
				this.label_TimerLanguage.Text = "选择语言：";
				this.button_Save.Text = "保存";
				this.button_Cancel.Text = "取消";
				this.button_Reset.Text = "重置";
				this.Text = "选项";
				this.tabGeneral.Text = "通用设置";
				this.tabDisplay.Text = "自定义显示";
				this.groupTimer.Text = "倒计时器";
				this.groupStopwatch.Text = "定时器";
				this.timer_labelFontColor.Text = "字体颜色：";
				this.timer_labelBackgroundColor.Text = "背景颜色：";
				this.timer_labelFont.Text = "设置字体：";
				this.timer_labelAlign.Text = "字体对齐：";
				this.timer_labelImage.Text = "背景图片：";
				this.timer_radioNone.Text = "无背景";
				this.timer_radioDefault.Text = "默认值";
				this.timer_radioCustom.Text = "自定义";
				this.stopwatch_labelFontColor.Text = "字体颜色：";
				this.stopwatch_labelBackgroundColor.Text = "背景颜色：";
				this.stopwatch_labelFont.Text = "设置字体：";
				this.stopwatch_labelAlign.Text = "字体对齐：";
				this.stopwatch_labelImage.Text = "背景图片：";
				this.stopwatch_radioNone.Text = "无背景";
				this.stopwatch_radioDefault.Text = "默认值";
				this.stopwatch_radioCustom.Text = "自定义";
				this.tips.RemoveAll();
				this.tips.SetToolTip(this.pictureBox_ValidStatus, "有效");
				this.tips.SetToolTip(this.textBox_seconds, "秒钟（最大值：59）");
				this.tips.SetToolTip(this.textBox_minutes, "分钟（最大值：59）");
				this.tips.SetToolTip(this.textBox_hours, "小时（最大值：99）");
				this.tips.SetToolTip(this.checkBox_ShowMusicFilename, "允许显示闹铃信息");
				this.tips.SetToolTip(this.checkBox_CountdownAtStart, "允许程序启动后自动开始倒计时");
				this.tips.SetToolTip(this.button_ChooseMusicPath, "选择闹铃");
				this.tips.SetToolTip(this.textBox_TimerName, "自定义计时器名字");
				this.tips.SetToolTip(this.button_Save, "保存设置并关闭对话框");
				this.tips.SetToolTip(this.button_Cancel, "关闭对话框而不保存设置");
				this.tips.SetToolTip(this.button_Reset, "重置至初设值");
			}
		}

		/// <summary>
		/// Passing true loads a freshly constructed TimerSettings, which is how Reset restores
		/// defaults without touching the saved file; false reads the stored settings.
		/// </summary>
		public void LoadOptionsDialogSettings(bool resetToDefaultValues)
		{
			TimerSettings timerSettings;
			if (resetToDefaultValues)
			{
				timerSettings = new TimerSettings();
			}
			else
			{
				timerSettings = TimerSettings.RetrieveSettings();
			}
			// The custom format "0,0" forces at least two digits, so a stored 5 shows as "05" and
			// 12 as "12".
			this.textBox_hours.Text = string.Format("{0,2:0,0}", timerSettings.defaultCountdownTime_hours);
			this.textBox_minutes.Text = string.Format("{0,2:0,0}", timerSettings.defaultCountdownTime_minutes);
			this.textBox_seconds.Text = string.Format("{0,2:0,0}", timerSettings.defaultCountdownTime_seconds);
			this.checkBox_CountdownAtStart.Checked = timerSettings.countdownAtStart;
			this.checkBox_ShowMusicFilename.Checked = timerSettings.showMusicFilename;
			this.textBox_AlarmOnMusicPath.Text = timerSettings.musicPath;
			this.textBox_TimerName.Text = timerSettings.timerName;
			this.alarmOnActionsList.Items.Clear();
			this.alarmOnActionsList.Items.AddRange(AlarmOn.GetAlarmOnActionsList());
			// A stored index outside the action list just added falls back to playing music, as
			// it does in the main form, since setting SelectedIndex to it would throw.
			this.alarmOnActionsList.SelectedIndex = (timerSettings.alarmOnAction >= 0 && timerSettings.alarmOnAction < this.alarmOnActionsList.Items.Count) ? timerSettings.alarmOnAction : AlarmOn.PlayMusic;
			this.languageList.Items.Clear();
			this.languageList.Items.AddRange(Languages.GetLanguagesList());
			// A language index is used as-is, so it must lie inside the language list just added.
			this.languageList.SelectedIndex = timerSettings.timerLanguage;
			this.timer_backColorDisplay.BackColor = timerSettings.timerBackColor.ToColor();
			// The font is kept on the font-color swatch, not on the label that shows its
			// description; UpdateFontDisplay then writes that description.
			this.timer_FontColorDisplay.Font = timerSettings.timerFont.ToFont();
			this.timer_FontColorDisplay.BackColor = timerSettings.timerFontColor.ToColor();
			this.timer_fontDisplay.ForeColor = timerSettings.timerFontColor.ToColor();
			this.UpdateFontDisplay(this.timer_fontDisplay, this.timer_FontColorDisplay.Font);
			this.SetTextAlignOptions(timerSettings.timerTextAlign, BrivaVia.Timer);
			// The image path is set before the radio choice. Checking Custom raises
			// CheckedChanged, which opens a file picker only when the path box is empty, so this
			// order keeps a stored path from prompting.
			this.timer_customImageDisplay.Text = timerSettings.timerBackImagePath;
			this.SetBackgroundImageOptions(timerSettings.timerBackImageOption, BrivaVia.Timer);
			this.stopwatch_backColorDisplay.BackColor = timerSettings.stopwatchBackColor.ToColor();
			this.stopwatch_FontColorDisplay.Font = timerSettings.stopwatchFont.ToFont();
			this.stopwatch_FontColorDisplay.BackColor = timerSettings.stopwatchFontColor.ToColor();
			this.stopwatch_fontDisplay.ForeColor = timerSettings.stopwatchFontColor.ToColor();
			this.UpdateFontDisplay(this.stopwatch_fontDisplay, this.stopwatch_FontColorDisplay.Font);
			this.SetTextAlignOptions(timerSettings.stopwatchTextAlign, BrivaVia.Stopwatch);
			this.stopwatch_customImageDisplay.Text = timerSettings.stopwatchBackImagePath;
			this.SetBackgroundImageOptions(timerSettings.stopwatchBackImageOption, BrivaVia.Stopwatch);
		}

		/// <summary>
		/// Builds a complete TimerSettings from the controls, saves it, and then applies it to the
		/// main form. The start count is taken from the main form rather than from the dialog.
		/// </summary>
		public void SaveOptionsDialogSettings()
		{
			TimerSettings timerSettings = new TimerSettings(1);
			timerSettings.startCount = this.mainForm.GetStartCount();
			// The three time boxes must parse as integers here. The Leave handler refills empty
			// boxes with "00", and the TextChanged handler replaces text that is not a number.
			timerSettings.defaultCountdownTime_hours = int.Parse(this.textBox_hours.Text);
			timerSettings.defaultCountdownTime_minutes = int.Parse(this.textBox_minutes.Text);
			timerSettings.defaultCountdownTime_seconds = int.Parse(this.textBox_seconds.Text);
			timerSettings.countdownAtStart = this.checkBox_CountdownAtStart.Checked;
			timerSettings.showMusicFilename = this.checkBox_ShowMusicFilename.Checked;
			timerSettings.musicPath = this.textBox_AlarmOnMusicPath.Text;
			timerSettings.timerName = this.textBox_TimerName.Text;
			timerSettings.alarmOnAction = this.alarmOnActionsList.SelectedIndex;
			timerSettings.timerLanguage = this.languageList.SelectedIndex;
			Color backColor = this.timer_backColorDisplay.BackColor;
			timerSettings.timerBackColor = new XmlColor(backColor);
			Color backColor2 = this.timer_FontColorDisplay.BackColor;
			timerSettings.timerFontColor = new XmlColor(backColor2);
			// The font is read back from the font-color swatch, where the load step and the font
			// dialog store it.
			timerSettings.timerFont = new XmlFont(this.timer_FontColorDisplay.Font);
			timerSettings.timerTextAlign = this.GetTextAlignment(BrivaVia.Timer);
			timerSettings.timerBackImageOption = this.GetBackgroundImageOption(BrivaVia.Timer);
			timerSettings.timerBackImagePath = this.timer_customImageDisplay.Text;
			Color backColor3 = this.stopwatch_backColorDisplay.BackColor;
			timerSettings.stopwatchBackColor = new XmlColor(backColor3);
			Color backColor4 = this.stopwatch_FontColorDisplay.BackColor;
			timerSettings.stopwatchFontColor = new XmlColor(backColor4);
			timerSettings.stopwatchFont = new XmlFont(this.stopwatch_FontColorDisplay.Font);
			timerSettings.stopwatchTextAlign = this.GetTextAlignment(BrivaVia.Stopwatch);
			timerSettings.stopwatchBackImageOption = this.GetBackgroundImageOption(BrivaVia.Stopwatch);
			timerSettings.stopwatchBackImagePath = this.stopwatch_customImageDisplay.Text;
			// Settings are saved before they are applied, so the file holds the new values even if
			// updating the main form fails.
			TimerSettings.SaveSettings(timerSettings);
			this.ApplyImmediateSettings();
		}

		public string GetMusicPath()
		{
			return this.textBox_AlarmOnMusicPath.Text;
		}

		public string GetTimerName()
		{
			return this.textBox_TimerName.Text;
		}

		public int GetAlarmOnAction()
		{
			return this.alarmOnActionsList.SelectedIndex;
		}

		public int GetTimerLanguage()
		{
			return this.languageList.SelectedIndex;
		}

		/// <summary>
		/// True when the selected list index differs from the current language value; list indexes
		/// and language values share one numbering.
		/// </summary>
		public bool LanguageChanged()
		{
			return Module1.language != this.languageList.SelectedIndex;
		}

		/// <summary>
		/// Lists every ContentAlignment name and selects the name of the given value, so
		/// GetTextAlignment can parse the selected string back to the same value.
		/// </summary>
		public void SetTextAlignOptions(ContentAlignment align, BrivaVia timer)
		{
			if (timer == BrivaVia.Timer)
			{
				this.timerAlignList.Items.Clear();
				this.timerAlignList.Items.AddRange(Enum.GetNames(typeof(ContentAlignment)));
				this.timerAlignList.SelectedItem = Enum.GetName(typeof(ContentAlignment), align);
				return;
			}
			if (timer == BrivaVia.Stopwatch)
			{
				this.stopwatchAlignList.Items.Clear();
				this.stopwatchAlignList.Items.AddRange(Enum.GetNames(typeof(ContentAlignment)));
				this.stopwatchAlignList.SelectedItem = Enum.GetName(typeof(ContentAlignment), align);
			}
		}

		/// <summary>
		/// Checks the radio button for the option, and any unknown option falls back to None.
		/// Checking Custom raises CheckedChanged and runs the matching RadioBox handler.
		/// </summary>
		public void SetBackgroundImageOptions(TimerSettings.BackImageOption option, BrivaVia timer)
		{
			if (timer == BrivaVia.Timer)
			{
				if (option == TimerSettings.BackImageOption.None)
				{
					this.timer_radioNone.Checked = true;
					return;
				}
				if (option == TimerSettings.BackImageOption.Default)
				{
					this.timer_radioDefault.Checked = true;
					return;
				}
				if (option == TimerSettings.BackImageOption.Custom)
				{
					this.timer_radioCustom.Checked = true;
					return;
				}
				this.timer_radioNone.Checked = true;
				return;
			}
			else if (timer == BrivaVia.Stopwatch)
			{
				if (option == TimerSettings.BackImageOption.None)
				{
					this.stopwatch_radioNone.Checked = true;
					return;
				}
				if (option == TimerSettings.BackImageOption.Default)
				{
					this.stopwatch_radioDefault.Checked = true;
					return;
				}
				if (option == TimerSettings.BackImageOption.Custom)
				{
					this.stopwatch_radioCustom.Checked = true;
					return;
				}
				this.stopwatch_radioNone.Checked = true;
			}
		}

		/// <summary>
		/// Parses the selected alignment name back into the enum; a selection is required. A
		/// BrivaVia value that is neither Timer nor Stopwatch gets MiddleLeft.
		/// </summary>
		public ContentAlignment GetTextAlignment(BrivaVia timer)
		{
			if (timer == BrivaVia.Timer)
			{
				return (ContentAlignment)Enum.Parse(typeof(ContentAlignment), (string)this.timerAlignList.SelectedItem);
			}
			if (timer == BrivaVia.Stopwatch)
			{
				return (ContentAlignment)Enum.Parse(typeof(ContentAlignment), (string)this.stopwatchAlignList.SelectedItem);
			}
			return ContentAlignment.MiddleLeft;
		}

		/// <summary>
		/// The three radio buttons of each side share a panel and so exclude one another; None is
		/// returned when none is checked or the side is unknown.
		/// </summary>
		public TimerSettings.BackImageOption GetBackgroundImageOption(BrivaVia timer)
		{
			if (timer == BrivaVia.Timer)
			{
				if (this.timer_radioNone.Checked)
				{
					return TimerSettings.BackImageOption.None;
				}
				if (this.timer_radioDefault.Checked)
				{
					return TimerSettings.BackImageOption.Default;
				}
				if (this.timer_radioCustom.Checked)
				{
					return TimerSettings.BackImageOption.Custom;
				}
			}
			else if (timer == BrivaVia.Stopwatch)
			{
				if (this.stopwatch_radioNone.Checked)
				{
					return TimerSettings.BackImageOption.None;
				}
				if (this.stopwatch_radioDefault.Checked)
				{
					return TimerSettings.BackImageOption.Default;
				}
				if (this.stopwatch_radioCustom.Checked)
				{
					return TimerSettings.BackImageOption.Custom;
				}
			}
			return TimerSettings.BackImageOption.None;
		}

		/// <summary>
		/// Copies the dialog's current choices onto the main form without reading the saved file.
		/// The language is switched and the main form relabeled only when the selection differs
		/// from the current language.
		/// </summary>
		public void ApplyImmediateSettings()
		{
			this.mainForm.ValidateMusicPathAndLoadToPlayer(this.GetMusicPath());
			this.mainForm.Text = this.GetTimerName();
			if (this.LanguageChanged())
			{
				Module1.language = this.GetTimerLanguage();
				this.mainForm.SetLanguages();
			}
			// The font-color swatch's BackColor is the text color, so it becomes the display's
			// ForeColor.
			Color foreColor = this.timer_FontColorDisplay.BackColor;
			this.mainForm.display.ForeColor = foreColor;
			Color backColor = this.timer_backColorDisplay.BackColor;
			this.mainForm.display.BackColor = backColor;
			this.mainForm.display.TextAlign = this.GetTextAlignment(BrivaVia.Timer);
			this.mainForm.display.Font = this.timer_FontColorDisplay.Font;
			// Only one background call is made per side, chosen by the checked radio button, with
			// None as the fallback; the stopwatch block below follows the same order.
			if (this.timer_radioCustom.Checked)
			{
				this.mainForm.SetDisplayCustomBackgroundImage(this.timer_customImageDisplay.Text, BrivaVia.Timer);
			}
			else if (this.timer_radioDefault.Checked)
			{
				this.mainForm.SetDisplayDefaultBackgroundImage(BrivaVia.Timer);
			}
			else
			{
				this.mainForm.SetDisplayNoneBackgroundImage(BrivaVia.Timer);
			}
			foreColor = this.stopwatch_FontColorDisplay.BackColor;
			this.mainForm.stopwatchDisplay.ForeColor = foreColor;
			backColor = this.stopwatch_backColorDisplay.BackColor;
			this.mainForm.stopwatchDisplay.BackColor = backColor;
			this.mainForm.stopwatchDisplay.TextAlign = this.GetTextAlignment(BrivaVia.Stopwatch);
			this.mainForm.stopwatchDisplay.Font = this.stopwatch_FontColorDisplay.Font;
			if (this.stopwatch_radioCustom.Checked)
			{
				this.mainForm.SetDisplayCustomBackgroundImage(this.stopwatch_customImageDisplay.Text, BrivaVia.Stopwatch);
				return;
			}
			if (this.stopwatch_radioDefault.Checked)
			{
				this.mainForm.SetDisplayDefaultBackgroundImage(BrivaVia.Stopwatch);
				return;
			}
			this.mainForm.SetDisplayNoneBackgroundImage(BrivaVia.Stopwatch);
		}

		public string GetImageFormatFilter()
		{
			// Two label and pattern pairs: image files, which match several extensions each for
			// JPEG and TIFF, and all files.
			return "Image files(*.jpg;*.png;*.gif;*.bmp;*.tif)|*.jpg;*.jpeg;*.jpe;*.jfif;*.png;*.gif;*.bmp;*.tif;*.tiff|All files(*.*)|*.*";
		}

		/// <summary>
		/// Runs when a time box loses focus and refills any empty box with "00", so Save always has
		/// digits to parse.
		/// </summary>
		private void ValidateTextBoxesLossFocus()
		{
			if (string.IsNullOrEmpty(this.textBox_hours.Text))
			{
				this.textBox_hours.Text = "00";
			}
			if (string.IsNullOrEmpty(this.textBox_minutes.Text))
			{
				this.textBox_minutes.Text = "00";
			}
			if (string.IsNullOrEmpty(this.textBox_seconds.Text))
			{
				this.textBox_seconds.Text = "00";
			}
		}

		/// <summary>
		/// Counts the nonzero time parts to decide whether to show the valid icon, and clamps
		/// minutes and seconds to 59. Hours are only counted, because the two-character limit keeps
		/// typed hours at 99 or less. Each Text assignment raises TextChanged again and reruns this
		/// method on the corrected value. For example, "00", "75", "00" changes the minutes to
		/// "59", counts one part and shows the icon, while "00", "00", "00" hides it.
		/// </summary>
		private void ValidateTextBoxesTextChanged()
		{
			int num = 0;
			// The key filter lets the delete character through and the context menu pastes any
			// text, so a box that holds something other than a number is reset to "00".
			int num1 = 0;
			// A failed TryParse leaves num1 at zero, so a reset hours box does not count as a
			// nonzero part.
			if (!string.IsNullOrEmpty(this.textBox_hours.Text) && !int.TryParse(this.textBox_hours.Text, out num1))
			{
				this.textBox_hours.Text = "00";
			}
			if (num1 != 0)
			{
				num = 1;
			}
			if (!string.IsNullOrEmpty(this.textBox_minutes.Text))
			{
				int num2;
				if (!int.TryParse(this.textBox_minutes.Text, out num2))
				{
					this.textBox_minutes.Text = "00";
				}
				if (num2 != 0)
				{
					num++;
					// A value over 59 still counts as nonzero, so the icon stays visible after the
					// clamp.
					if (num2 > 59)
					{
						this.textBox_minutes.Text = "59";
					}
				}
			}
			if (!string.IsNullOrEmpty(this.textBox_seconds.Text))
			{
				int num3;
				if (!int.TryParse(this.textBox_seconds.Text, out num3))
				{
					this.textBox_seconds.Text = "00";
				}
				if (num3 != 0)
				{
					num++;
					if (num3 > 59)
					{
						this.textBox_seconds.Text = "59";
					}
				}
			}
			if (num != 0)
			{
				this.pictureBox_ValidStatus.Visible = true;
				return;
			}
			this.pictureBox_ValidStatus.Visible = false;
		}

		/// <summary>
		/// Writes text such as "Microsoft Sans Serif, 8.25pt, Regular". Combined styles appear as a
		/// comma list, for example "Bold, Italic".
		/// </summary>
		private void UpdateFontDisplay(Label display, Font font)
		{
			display.Text = string.Format("{0}, {1}pt, {2}", font.Name, font.Size, ((FontStyle)font.Style).ToString());
		}

		private void textBox_key_Press(object sender, KeyPressEventArgs e)
		{
			// Lets through only digits, backspace and the delete character; every other key is
			// swallowed by marking it handled.
			if (!e.KeyChar.Equals('\b') && !e.KeyChar.Equals('\u007f') && (e.KeyChar < '0' || e.KeyChar > '9'))
			{
				e.Handled = true;
			}
		}

		private void ValidateTextBoxTime_event_TextChanged(object sender, EventArgs e)
		{
			this.ValidateTextBoxesTextChanged();
		}

		private void ValidateTextBoxTime_event_LossFocus(object sender, EventArgs e)
		{
			this.ValidateTextBoxesLossFocus();
		}

		private void button_ChooseMusicPath_Click(object sender, EventArgs e)
		{
			// The music path box is read-only, so apart from loading and Reset this dialog is the
			// only way to change the path. A canceled dialog leaves the old path in place.
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = "Music files(*.mp3;*.wma;*.wav)|*.mp3;*.wma;*.wav|All files(*.*)|*.*";
			if (openFileDialog.ShowDialog() == DialogResult.OK && openFileDialog.FileName != null)
			{
				this.textBox_AlarmOnMusicPath.Text = openFileDialog.FileName;
			}
		}

		private void button_Reset_Click(object sender, EventArgs e)
		{
			this.LoadOptionsDialogSettings(true);
		}

		private void timerFontDisplay_Click(object sender, EventArgs e)
		{
			FontDialog fontDialog = new FontDialog();
			// Starts the dialog on the current font, which lives on the font-color swatch.
			fontDialog.Font = this.timer_FontColorDisplay.Font;
			if (fontDialog.ShowDialog() == DialogResult.OK)
			{
				this.timer_FontColorDisplay.Font = fontDialog.Font;
				this.UpdateFontDisplay(this.timer_fontDisplay, this.timer_FontColorDisplay.Font);
			}
		}

		private void timerBackColorDisplay_Click(object sender, EventArgs e)
		{
			ColorDialog colorDialog = new ColorDialog();
			Color color = this.timer_backColorDisplay.BackColor;
			colorDialog.Color = color;
			if (colorDialog.ShowDialog() == DialogResult.OK)
			{
				color = colorDialog.Color;
				this.timer_backColorDisplay.BackColor = color;
			}
		}

		/// <summary>
		/// Updates both places that show the text color: the swatch's BackColor, which is saved,
		/// and the font label's ForeColor, which is the preview.
		/// </summary>
		private void timerFontColorDisplay_Click(object sender, EventArgs e)
		{
			ColorDialog colorDialog = new ColorDialog();
			Color color = this.timer_FontColorDisplay.BackColor;
			colorDialog.Color = color;
			if (colorDialog.ShowDialog() == DialogResult.OK)
			{
				Color backColor = colorDialog.Color;
				this.timer_FontColorDisplay.BackColor = backColor;
				color = colorDialog.Color;
				this.timer_fontDisplay.ForeColor = color;
			}
		}

		private void timerCustomImageDisplay_Click(object sender, EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			// Only the English and ChineseSimplified languages get a title; any other language
			// keeps the dialog's default title.
			if (Module1.language == Languages.English)
			{
				openFileDialog.Title = "Select Background Image";
			}
			else if (Module1.language == Languages.ChineseSimplified)
			{
				openFileDialog.Title = "选择背景图片";
			}
			openFileDialog.Filter = this.GetImageFormatFilter();
			if (openFileDialog.ShowDialog() == DialogResult.OK && openFileDialog.FileName != null)
			{
				this.timer_customImageDisplay.Text = openFileDialog.FileName;
			}
		}

		/// <summary>
		/// Wired to the Custom radio button's CheckedChanged, so it runs both when Custom becomes
		/// checked and when it becomes unchecked.
		/// </summary>
		private void timerRadioBox_Click(object sender, EventArgs e)
		{
			if (this.timer_radioCustom.Checked)
			{
				this.timer_customImageDisplay.Visible = true;
				// Choosing Custom with no stored path opens the picker at once. If the picker is
				// canceled, Default is checked instead, which unchecks Custom, reruns this handler
				// through its else branch and hides the empty path box.
				if (string.IsNullOrEmpty(this.timer_customImageDisplay.Text))
				{
					this.timerCustomImageDisplay_Click(sender, e);
					if (string.IsNullOrEmpty(this.timer_customImageDisplay.Text))
					{
						this.timer_radioDefault.Checked = true;
						return;
					}
				}
			}
			else
			{
				this.timer_customImageDisplay.Visible = false;
			}
		}

		private void stopwatchFontDisplay_Click(object sender, EventArgs e)
		{
			FontDialog fontDialog = new FontDialog();
			// Same flow as the countdown font: the chosen font is kept on the stopwatch font-color
			// swatch.
			fontDialog.Font = this.stopwatch_FontColorDisplay.Font;
			if (fontDialog.ShowDialog() == DialogResult.OK)
			{
				this.stopwatch_FontColorDisplay.Font = fontDialog.Font;
				this.UpdateFontDisplay(this.stopwatch_fontDisplay, this.stopwatch_FontColorDisplay.Font);
			}
		}

		private void stopwatchBackColorDisplay_Click(object sender, EventArgs e)
		{
			ColorDialog colorDialog = new ColorDialog();
			Color color = this.stopwatch_backColorDisplay.BackColor;
			colorDialog.Color = color;
			if (colorDialog.ShowDialog() == DialogResult.OK)
			{
				color = colorDialog.Color;
				this.stopwatch_backColorDisplay.BackColor = color;
			}
		}

		/// <summary>
		/// Keeps the stopwatch swatch's BackColor and the preview label's ForeColor in step, like
		/// the countdown version.
		/// </summary>
		private void stopwatchFontColorDisplay_Click(object sender, EventArgs e)
		{
			ColorDialog colorDialog = new ColorDialog();
			Color color = this.stopwatch_FontColorDisplay.BackColor;
			colorDialog.Color = color;
			if (colorDialog.ShowDialog() == DialogResult.OK)
			{
				Color backColor = colorDialog.Color;
				this.stopwatch_FontColorDisplay.BackColor = backColor;
				color = colorDialog.Color;
				this.stopwatch_fontDisplay.ForeColor = color;
			}
		}

		/// <summary>
		/// Mirrors the countdown image picker for the stopwatch side; canceling leaves the old
		/// path.
		/// </summary>
		private void stopwatchCustomImageDisplay_Click(object sender, EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			if (Module1.language == Languages.English)
			{
				openFileDialog.Title = "Select Background Image";
			}
			else if (Module1.language == Languages.ChineseSimplified)
			{
				openFileDialog.Title = "选择背景图片";
			}
			openFileDialog.Filter = this.GetImageFormatFilter();
			if (openFileDialog.ShowDialog() == DialogResult.OK && openFileDialog.FileName != null)
			{
				this.stopwatch_customImageDisplay.Text = openFileDialog.FileName;
			}
		}

		/// <summary>
		/// Stopwatch twin of timerRadioBox_Click: if Custom has no path and the picker is canceled,
		/// Default is checked and the path box is hidden again.
		/// </summary>
		private void stopwatchRadioBox_Click(object sender, EventArgs e)
		{
			if (this.stopwatch_radioCustom.Checked)
			{
				this.stopwatch_customImageDisplay.Visible = true;
				if (string.IsNullOrEmpty(this.stopwatch_customImageDisplay.Text))
				{
					this.stopwatchCustomImageDisplay_Click(sender, e);
					if (string.IsNullOrEmpty(this.stopwatch_customImageDisplay.Text))
					{
						this.stopwatch_radioDefault.Checked = true;
						return;
					}
				}
			}
			else
			{
				this.stopwatch_customImageDisplay.Visible = false;
			}
		}
	}
}
