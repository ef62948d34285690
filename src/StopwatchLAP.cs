/*
 * Shows a fixed tool window that logs stopwatch laps. Callers add rows through CaptureBeginningLAP
 * and CaptureLAP, and each row holds an index, a lap time string, the capture time and an optional
 * note. The row index is taken from the current item count, so numbering starts again at zero
 * after the list is cleared. InitializeButtonsBeforeShowing enables the save and clear buttons
 * only when rows exist. Text is chosen from Module1.language, and the rows can be written to a
 * text file in fixed-width columns.
 */
namespace WeldeRex
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Drawing;
	using System.IO;
	using System.Management;
	using System.Windows.Forms;

	public class StopwatchLAP : System.Windows.Forms.Form
	{
		private ListView lapListView;

		private ColumnHeader columnHeader_no;

		private ColumnHeader columnHeader_lap;

		private ColumnHeader columnHeader_time;

		private ImageList imageset;

		/// <summary>
		/// Holds the last row built by a capture method; each capture replaces it, so it is only a
		/// scratch reference.
		/// </summary>
		private ListViewItem lapItem;

		private ColumnHeader columnHeader_extraInfo;

		private Button button_save;

		private ToolTip tips;

		private Button button_clear;

		private System.ComponentModel.IContainer components;

		public StopwatchLAP()
		{
			// flag stays false only if InitializeComponent or SetLanguages throws, and the finally
			// block then disposes the half-built form before the exception propagates.
			bool flag = false;
			try
			{
				this.InitializeComponent();
				// InitializeComponent already sets the English texts, so SetLanguages is needed
				// only for other languages.
				if (Module1.language == Languages.English)
				{
					flag = true;
				}
				else
				{
					this.SetLanguages();
					flag = true;
				}
			}
			finally
			{
				if (!flag)
				{
					base.Dispose(true);
				}
			}
		}

		private void DisposeComponents()
		{
			if (this.components != null)
			{
				this.components.Dispose();
			}
		}

		private void InitializeComponent()
		{
			System.Windows.Forms.ColumnHeader[] columnHeaders;
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(WeldeRex.StopwatchLAP));
			this.lapListView = new System.Windows.Forms.ListView();
			this.columnHeader_no = new System.Windows.Forms.ColumnHeader();
			this.columnHeader_lap = new System.Windows.Forms.ColumnHeader();
			this.columnHeader_time = new System.Windows.Forms.ColumnHeader();
			this.columnHeader_extraInfo = new System.Windows.Forms.ColumnHeader();
			this.button_save = new System.Windows.Forms.Button();
			this.tips = new System.Windows.Forms.ToolTip(this.components);
			this.button_clear = new System.Windows.Forms.Button();
			this.SuspendLayout();
			columnHeaders = new System.Windows.Forms.ColumnHeader[4];
			columnHeaders[0] = this.columnHeader_no;
			columnHeaders[1] = this.columnHeader_lap;
			columnHeaders[2] = this.columnHeader_time;
			columnHeaders[3] = this.columnHeader_extraInfo;
			this.lapListView.Columns.AddRange(columnHeaders);
			this.lapListView.Dock = System.Windows.Forms.DockStyle.Top;
			this.lapListView.FullRowSelect = true;
			this.lapListView.GridLines = true;
			this.lapListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lapListView.Location = new System.Drawing.Point(0, 0);
			this.lapListView.MultiSelect = false;
			this.lapListView.Name = "lapListView";
			this.lapListView.ShowItemToolTips = true;
			this.lapListView.Size = new System.Drawing.Size(374, 164);
			this.lapListView.TabIndex = 0;
			this.lapListView.UseCompatibleStateImageBehavior = false;
			this.lapListView.View = System.Windows.Forms.View.Details;
			this.columnHeader_no.Text = "No.";
			this.columnHeader_no.Width = 40;
			this.columnHeader_lap.Text = "LAP";
			this.columnHeader_lap.Width = 120;
			this.columnHeader_time.Text = "Capture Time";
			this.columnHeader_time.Width = 120;
			this.columnHeader_extraInfo.Text = "Extra Info";
			this.columnHeader_extraInfo.Width = 65;
			this.button_save.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button_save.Image = (System.Drawing.Image)componentResourceManager.GetObject("button_save.Image");
			this.button_save.Location = new System.Drawing.Point(160, 168);
			this.button_save.Name = "button_save";
			this.button_save.Size = new System.Drawing.Size(24, 22);
			this.button_save.TabIndex = 1;
			this.tips.SetToolTip(this.button_save, "Save to text file");
			this.button_save.UseVisualStyleBackColor = true;
			this.button_save.Click += new System.EventHandler(this.button_save_Click);
			this.tips.AutomaticDelay = 2000;
			this.tips.AutoPopDelay = 5000;
			this.tips.InitialDelay = 2000;
			this.tips.ReshowDelay = 1000;
			this.button_clear.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button_clear.Image = (System.Drawing.Image)componentResourceManager.GetObject("button_clear.Image");
			this.button_clear.Location = new System.Drawing.Point(190, 168);
			this.button_clear.Name = "button_clear";
			this.button_clear.Size = new System.Drawing.Size(24, 22);
			this.button_clear.TabIndex = 1;
			this.tips.SetToolTip(this.button_clear, "Clear all records (will reset the stopwatch)");
			this.button_clear.UseVisualStyleBackColor = true;
			this.button_clear.Click += new System.EventHandler(this.button_clear_Click);
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(374, 193);
			this.Controls.Add(this.button_clear);
			this.Controls.Add(this.button_save);
			this.Controls.Add(this.lapListView);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "StopwatchLAP";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = " Stopwatch LAP View";
			this.ResumeLayout(false);
		}

		/// <summary>
		/// RemoveAll clears the old tooltips before the new ones are set. For a language other than
		/// English or ChineseSimplified, nothing changes.
		/// </summary>
		public void SetLanguages()
		{
			if (Module1.language == Languages.English)
			{
				this.columnHeader_no.Text = "No.";
				this.columnHeader_lap.Text = "LAP";
				this.columnHeader_time.Text = "Capture Time";
				this.columnHeader_extraInfo.Text = "Extra Info";
				this.tips.RemoveAll();
				this.tips.SetToolTip(this.button_save, "Save to text file");
				this.tips.SetToolTip(this.button_clear, "Clear all records (will reset the stopwatch)");
				this.Text = " Stopwatch LAP View";
				return;
			}
			if (Module1.language == Languages.ChineseSimplified)
			{
				this.columnHeader_no.Text = "序号";
				this.columnHeader_lap.Text = "定时";
				this.columnHeader_time.Text = "抓取时间";
				this.columnHeader_extraInfo.Text = "其它信息";
				this.tips.RemoveAll();
				this.tips.SetToolTip(this.button_save, "保存到文本文件");
				this.tips.SetToolTip(this.button_clear, "清除所有记录（将重置定时器）");
				this.Text = " 定时记录表";
			}
		}

		public void CaptureLAP(string lap, bool running)
		{
			// The index is the row count before the add: on an empty list the first row gets 0,
			// the next gets 1.
			int count = this.lapListView.Items.Count;
			this.lapItem = new ListViewItem(count.ToString());
			this.lapItem.SubItems.Add(lap);
			this.lapItem.SubItems.Add(DateTime.Now.ToString());
			// A running lap gets no fourth subitem, so Extra Info stays blank. A paused lap gets a
			// note, but only in English or Chinese.
			if (!running)
			{
				if (Module1.language == Languages.English)
				{
					this.lapItem.SubItems.Add("Paused");
				}
				else if (Module1.language == Languages.ChineseSimplified)
				{
					this.lapItem.SubItems.Add("暂停");
				}
			}
			this.lapListView.Items.Add(this.lapItem);
		}

		public void ClearLapRecords()
		{
			this.lapListView.Items.Clear();
		}

		public void CaptureBeginningLAP()
		{
			int count = this.lapListView.Items.Count;
			this.lapItem = new ListViewItem(count.ToString());
			// The beginning row always shows a zero lap time, whatever the stopwatch reads.
			this.lapItem.SubItems.Add("00:00:00.0000000");
			this.lapItem.SubItems.Add(DateTime.Now.ToString());
			if (Module1.language == Languages.English)
			{
				this.lapItem.SubItems.Add("Beginning");
			}
			else if (Module1.language == Languages.ChineseSimplified)
			{
				this.lapItem.SubItems.Add("计时开始");
			}
			this.lapListView.Items.Add(this.lapItem);
		}

		public void EnableAllButtons()
		{
			this.button_clear.Enabled = true;
			this.button_save.Enabled = true;
		}

		public void DisableAllButtons()
		{
			this.button_clear.Enabled = false;
			this.button_save.Enabled = false;
		}

		private void button_clear_Click(object sender, System.EventArgs e)
		{
			this.ClearLapRecords();
			// After clearing there is nothing to save or clear, so both buttons are disabled.
			this.DisableAllButtons();
		}

		private void button_save_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.Filter = "Text files (*.txt)|*.txt";
			if (saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				this.SaveLapsToTextFile(saveFileDialog.FileName);
			}
		}

		public void InitializeButtonsBeforeShowing()
		{
			// Call this before showing the form so the buttons match whether any rows exist.
			if (this.lapListView.Items.Count != 0)
			{
				this.EnableAllButtons();
				return;
			}
			this.DisableAllButtons();
		}

		public int GetLapRecords()
		{
			return this.lapListView.Items.Count;
		}

		/// <summary>
		/// Any existing file at path is overwritten. The first column is left-aligned in 10
		/// characters and the others in 22, so "No." is followed by seven spaces.
		/// </summary>
		public void SaveLapsToTextFile(string path)
		{
			StreamWriter streamWriter = File.CreateText(path);
			int num = 0;
			IEnumerator enumerator = this.lapListView.Columns.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					ColumnHeader columnHeader = (ColumnHeader)enumerator.Current;
					if (num != 0)
					{
						streamWriter.Write("{0,-22}", columnHeader.Text);
					}
					else
					{
						streamWriter.Write("{0,-10}", columnHeader.Text);
					}
					num++;
				}
			}
			finally
			{
				IDisposable disposable = enumerator as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
			streamWriter.WriteLine();
			IEnumerator enumerator2 = this.lapListView.Items.GetEnumerator();
			try
			{
				while (enumerator2.MoveNext())
				{
					ListViewItem listViewItem = (ListViewItem)enumerator2.Current;
					// The line break comes before each row, not after it. This leaves a blank line
					// under the header, and no newline follows the last row.
					streamWriter.WriteLine();
					num = 0;
					IEnumerator enumerator3 = listViewItem.SubItems.GetEnumerator();
					try
					{
						while (enumerator3.MoveNext())
						{
							ListViewItem.ListViewSubItem listViewSubItem = (ListViewItem.ListViewSubItem)enumerator3.Current;
							if (num != 0)
							{
								streamWriter.Write("{0,-22}", listViewSubItem.Text);
							}
							else
							{
								// The item's Text is its first subitem, so the index fills the
								// 10-wide column.
								streamWriter.Write("{0,-10}", listViewItem.Text);
							}
							num++;
						}
					}
					finally
					{
						IDisposable disposable2 = enumerator3 as IDisposable;
						if (disposable2 != null)
						{
							disposable2.Dispose();
						}
					}
				}
			}
			finally
			{
				IDisposable disposable3 = enumerator2 as IDisposable;
				if (disposable3 != null)
				{
					disposable3.Dispose();
				}
			}
			streamWriter.Flush();
			streamWriter.Close();
		}

		/// <summary>
		/// The return inside try still runs the finally block, so base.Dispose(true) follows
		/// DisposeComponents. base.Dispose(false) is reached only when disposing is false.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					this.DisposeComponents();
					return;
				}
				finally
				{
					base.Dispose(true);
				}
			}
			base.Dispose(false);
		}
	}
}
