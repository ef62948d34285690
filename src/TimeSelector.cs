/*
 * Lets the user set a countdown length in two ways: the top panel offers a drop-down of upcoming
 * quarter-hour clock times, and the bottom panel takes hours, minutes and seconds typed as digits.
 * Either OK button stores the result as a count of seconds in totalSeconds, which the caller reads
 * with GetTotalSeconds. The list is empty until GenerateTimeCollection fills it, and the selection
 * handler casts the chosen item to DateTime, so the list must be filled before that button is
 * used. Key, text-change and leave handlers keep the boxes numeric and enable the typed-entry
 * button only for a nonzero time.
 */
using System;
using System.Windows.Forms;

namespace WeldeRex
{
    public class TimeSelector : Form
    {
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.ComboBox timeCollection;
        private System.Windows.Forms.Button button_select_ok;
        private System.Windows.Forms.Button button_enter_ok;
        private System.Windows.Forms.Label label_sep1;
        private System.Windows.Forms.Label label_sep2;
        private System.Windows.Forms.TextBox textBox_hours;
        private System.Windows.Forms.TextBox textBox_seconds;
        private System.Windows.Forms.TextBox textBox_minutes;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Countdown length in seconds from the last OK click; stays 0 if neither OK handler has
        /// run.
        /// </summary>
        private int totalSeconds;

        public TimeSelector()
        {
            InitializeComponent();
            // The designer text is English, so labels are only rewritten for other languages.
            totalSeconds = 0;
            if (Module1.language != Languages.English)
            {
                SetLanguages();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both OK buttons carry DialogResult.OK, so a click runs its Click handler and then closes
        /// the dialog; the list's FormatString "t" shows each DateTime item as a short time.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.button_select_ok = new System.Windows.Forms.Button();
            this.timeCollection = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox_seconds = new System.Windows.Forms.TextBox();
            this.textBox_minutes = new System.Windows.Forms.TextBox();
            this.textBox_hours = new System.Windows.Forms.TextBox();
            this.label_sep2 = new System.Windows.Forms.Label();
            this.label_sep1 = new System.Windows.Forms.Label();
            this.button_enter_ok = new System.Windows.Forms.Button();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.IsSplitterFixed = true;
            this.splitContainer.Location = new System.Drawing.Point(0, 0);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.button_select_ok);
            this.splitContainer.Panel1.Controls.Add(this.timeCollection);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.label3);
            this.splitContainer.Panel2.Controls.Add(this.label2);
            this.splitContainer.Panel2.Controls.Add(this.label1);
            this.splitContainer.Panel2.Controls.Add(this.textBox_seconds);
            this.splitContainer.Panel2.Controls.Add(this.textBox_minutes);
            this.splitContainer.Panel2.Controls.Add(this.textBox_hours);
            this.splitContainer.Panel2.Controls.Add(this.label_sep2);
            this.splitContainer.Panel2.Controls.Add(this.label_sep1);
            this.splitContainer.Panel2.Controls.Add(this.button_enter_ok);
            this.splitContainer.Panel2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Validate_textboxes_MouseClick);
            this.splitContainer.Size = new System.Drawing.Size(186, 91);
            this.splitContainer.SplitterDistance = 39;
            this.splitContainer.SplitterWidth = 1;
            this.splitContainer.TabIndex = 0;
            // 
            // button_select_ok
            // 
            this.button_select_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_select_ok.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_select_ok.Location = new System.Drawing.Point(125, 6);
            this.button_select_ok.Name = "button_select_ok";
            this.button_select_ok.Size = new System.Drawing.Size(31, 22);
            this.button_select_ok.TabIndex = 4;
            this.button_select_ok.Text = "ok";
            this.button_select_ok.UseVisualStyleBackColor = true;
            this.button_select_ok.Click += new System.EventHandler(this.button_select_ok_Click);
            // 
            // timeCollection
            // 
            this.timeCollection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.timeCollection.FormatString = "t";
            this.timeCollection.FormattingEnabled = true;
            this.timeCollection.Location = new System.Drawing.Point(27, 6);
            this.timeCollection.MaxDropDownItems = 16;
            this.timeCollection.Name = "timeCollection";
            this.timeCollection.Size = new System.Drawing.Size(88, 21);
            this.timeCollection.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(98, 6);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(17, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "ss";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(61, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(23, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "mm";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(29, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(19, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "hh";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBox_seconds
            // 
            this.textBox_seconds.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBox_seconds.Location = new System.Drawing.Point(96, 19);
            this.textBox_seconds.MaxLength = 2;
            this.textBox_seconds.Name = "textBox_seconds";
            this.textBox_seconds.Size = new System.Drawing.Size(20, 20);
            this.textBox_seconds.TabIndex = 7;
            this.textBox_seconds.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox_seconds.TextChanged += new System.EventHandler(this.ValidateTextBox_event_TextChanged);
            this.textBox_seconds.Leave += new System.EventHandler(this.Validate_textBox_event_Leave);
            this.textBox_seconds.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_key_Press);
            this.textBox_seconds.Click += new System.EventHandler(this.TextBoxesSetSelected_event_Click);
            // 
            // textBox_minutes
            // 
            this.textBox_minutes.Location = new System.Drawing.Point(62, 19);
            this.textBox_minutes.MaxLength = 2;
            this.textBox_minutes.Name = "textBox_minutes";
            this.textBox_minutes.Size = new System.Drawing.Size(20, 20);
            this.textBox_minutes.TabIndex = 7;
            this.textBox_minutes.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox_minutes.TextChanged += new System.EventHandler(this.ValidateTextBox_event_TextChanged);
            this.textBox_minutes.Leave += new System.EventHandler(this.Validate_textBox_event_Leave);
            this.textBox_minutes.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_key_Press);
            this.textBox_minutes.Click += new System.EventHandler(this.TextBoxesSetSelected_event_Click);
            // 
            // textBox_hours
            // 
            this.textBox_hours.Location = new System.Drawing.Point(28, 19);
            this.textBox_hours.MaxLength = 2;
            this.textBox_hours.Name = "textBox_hours";
            this.textBox_hours.Size = new System.Drawing.Size(20, 20);
            this.textBox_hours.TabIndex = 7;
            this.textBox_hours.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox_hours.TextChanged += new System.EventHandler(this.ValidateTextBox_event_TextChanged);
            this.textBox_hours.Leave += new System.EventHandler(this.Validate_textBox_event_Leave);
            this.textBox_hours.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_key_Press);
            this.textBox_hours.Click += new System.EventHandler(this.TextBoxesSetSelected_event_Click);
            // 
            // label_sep2
            // 
            this.label_sep2.AutoSize = true;
            this.label_sep2.Location = new System.Drawing.Point(84, 22);
            this.label_sep2.Name = "label_sep2";
            this.label_sep2.Size = new System.Drawing.Size(10, 13);
            this.label_sep2.TabIndex = 6;
            this.label_sep2.Text = ":";
            // 
            // label_sep1
            // 
            this.label_sep1.AutoSize = true;
            this.label_sep1.Location = new System.Drawing.Point(50, 22);
            this.label_sep1.Name = "label_sep1";
            this.label_sep1.Size = new System.Drawing.Size(10, 13);
            this.label_sep1.TabIndex = 6;
            this.label_sep1.Text = ":";
            // 
            // button_enter_ok
            // 
            this.button_enter_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_enter_ok.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_enter_ok.Location = new System.Drawing.Point(125, 18);
            this.button_enter_ok.Name = "button_enter_ok";
            this.button_enter_ok.Size = new System.Drawing.Size(31, 22);
            this.button_enter_ok.TabIndex = 4;
            this.button_enter_ok.Text = "ok";
            this.button_enter_ok.UseVisualStyleBackColor = true;
            this.button_enter_ok.Click += new System.EventHandler(this.button_enter_ok_Click);
            // 
            // TimeSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(186, 91);
            this.Controls.Add(this.splitContainer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TimeSelector";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "  Set Countdown Time";
            this.TopMost = true;
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.Panel2.PerformLayout();
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Any language value other than the two handled leaves the current texts unchanged.
        /// </summary>
        public void SetLanguages()
        {
            if (Module1.language == Languages.English)
            {
                label3.Text = "ss";
                label2.Text = "mm";
                label1.Text = "hh";
                this.Text = "  Set Countdown Time";
            }
            else if (Module1.language == Languages.ChineseSimplified)
            {
                label3.Text = "秒";
                label2.Text = "分";
                label1.Text = "时";
                this.Text = " 设置倒计时时间";
            }
        }

        public void GenerateTimeCollection()
        {
            if (timeCollection.Items.Count != 0)
            {
                timeCollection.Items.Clear();
            }

            // The first entry is the next quarter hour strictly after now: at 10:07:23 the
            // remainder is 7, adding 8 minutes gives 10:15:23, and dropping 23 seconds gives
            // 10:15:00; at 10:30:40 the remainder is 0, so a full 15 minutes is added, giving
            // 10:45:00.
            DateTime now = System.DateTime.Now;
            int remainder = now.Minute % 15;
            if (remainder != 0)
            {
                now = now.AddMinutes(15 - remainder);
            }
            else
            {
                now = now.AddMinutes(15);
            }
            remainder = now.Second % 60;
            if (remainder != 0)
            {
                now = now.AddSeconds(-remainder);
            }

            this.timeCollection.BeginUpdate();
            // 96 entries 15 minutes apart cover the next 24 hours.
            uint i = 96;
            do
            {
                this.timeCollection.Items.Add(now);
                now = now.AddMinutes(15);
                --i;
            } while (i > 0);
            this.timeCollection.SelectedIndex = 0;
            this.timeCollection.EndUpdate();
        }

        public int GetTotalSeconds()
        {
            return totalSeconds;
        }

        public void ResetTextBoxes()
        {
            // For 3725 seconds this shows 01, 02 and 05; the {0:00} format pads each part to two
            // digits.
            textBox_hours.Text = string.Format("{0:00}", (totalSeconds / 3600));
            textBox_minutes.Text = string.Format("{0:00}", ((totalSeconds % 3600) / 60));
            textBox_seconds.Text = string.Format("{0:00}", (totalSeconds % 60));
        }

        //--内部帮助函数
        private void ValidateTextBoxesLossFocus()
        {
            // Filling empty boxes with "00" keeps Int32.Parse in button_enter_ok_Click from
            // meeting an empty string.
            if (string.IsNullOrEmpty(textBox_hours.Text)) { textBox_hours.Text = "00"; }
            if (string.IsNullOrEmpty(textBox_minutes.Text)) { textBox_minutes.Text = "00"; }
            if (string.IsNullOrEmpty(textBox_seconds.Text)) { textBox_seconds.Text = "00"; }

        }

        /// <summary>
        /// Checks hours, then minutes, then seconds, stopping at the first nonzero value; minutes
        /// or seconds above 59 are set to "59" when reached, and text that does not parse becomes
        /// "00". Setting Text here raises TextChanged again and re-enters this method, which
        /// settles once the text stops changing.
        /// </summary>
        private void ValidateTextBoxesTextChanged()
        {
            int keep_validating = 0, value;
            if (!string.IsNullOrEmpty(textBox_hours.Text))
            {
                try
                {
                    value = int.Parse(textBox_hours.Text);
                    if (value != 0) keep_validating = 1;
                }
                catch (FormatException)
                {
                    textBox_hours.Text = "00";
                }
            }

            if (keep_validating == 0 && !string.IsNullOrEmpty(textBox_minutes.Text))
            {
                try
                {
                    value = int.Parse(textBox_minutes.Text);
                    if (value != 0)
                    {
                        keep_validating = 1;
                        if (value > 59) textBox_minutes.Text = "59";
                    }
                }
                catch (FormatException)
                {
                    textBox_minutes.Text = "00";
                }
            }

            if (keep_validating == 0 && !string.IsNullOrEmpty(textBox_seconds.Text))
            {
                try
                {
                    value = int.Parse(textBox_seconds.Text);
                    if (value != 0)
                    {
                        keep_validating = 1;
                        if (value > 59) textBox_seconds.Text = "59";
                    }
                }
                catch (FormatException)
                {
                    textBox_seconds.Text = "00";
                }
            }

            button_enter_ok.Enabled = (keep_validating != 0);
        }

        private void button_select_ok_Click(object sender, EventArgs e)
        {
            DateTime time_now = System.DateTime.Now;
            // A selected time that has already passed is replaced: regenerating the list resets
            // the selection to its first entry, which lies in the future.
            if ((DateTime)(timeCollection.SelectedItem) <= time_now)
            {
                GenerateTimeCollection();
            }

            DateTime time_select = (DateTime)(timeCollection.SelectedItem);

            time_now = System.DateTime.Now;

            // Selecting 10:15:00 at 10:07:23 gives 457 seconds; any fraction is dropped by the int
            // cast.
            TimeSpan duration = time_select - time_now;

            totalSeconds = (int)duration.TotalSeconds;
        }

        //------------手动输入时间:开始--------------
        private void textBox_key_Press(object sender, KeyPressEventArgs e)
        {
            // Backspace and the DEL character pass through, digits '0' to '9' (codes 48 to 57) are
            // inserted, and every other key is marked handled so it never reaches the box.
            if (((e.KeyChar != (char)Keys.Back)) && ((e.KeyChar != '\u007F')))
            {
                if ((e.KeyChar < 48) || (e.KeyChar > 57))
                {
                    e.Handled = true;
                }
            }
        }

        private void Validate_textBox_event_Leave(object sender, EventArgs e)
        {
            ValidateTextBoxesLossFocus();
        }

        private void Validate_textboxes_MouseClick(object sender, MouseEventArgs e)
        {
            // Clicking the empty area of the lower panel fills empty boxes just as leaving a box
            // does.
            ValidateTextBoxesLossFocus();
        }

        private void button_enter_ok_Click(object sender, EventArgs e)
        {
            // For 01:30:05 this gives 5405 seconds; each box holds at most two characters, so
            // hours reach at most 99.
            TimeSpan duration = new TimeSpan(Int32.Parse(textBox_hours.Text), Int32.Parse(textBox_minutes.Text), Int32.Parse(textBox_seconds.Text));
            totalSeconds = (int)duration.TotalSeconds;
        }

        private void ValidateTextBox_event_TextChanged(object sender, EventArgs e)
        {
            ValidateTextBoxesTextChanged();
        }

        private void TextBoxesSetSelected_event_Click(object sender, EventArgs e)
        {
            // Selecting the whole value lets the next digit replace it, since MaxLength 2 would
            // otherwise block typing into a full box.
            if (textBox_hours.Focused)
            {
                if (!string.IsNullOrEmpty(textBox_hours.Text))
                {
                    textBox_hours.SelectAll();
                }
            }
            else if (textBox_minutes.Focused)
            {
                if (!string.IsNullOrEmpty(textBox_minutes.Text))
                {
                    textBox_minutes.SelectAll();
                }
            }
            else if (textBox_seconds.Focused)
            {
                if (!string.IsNullOrEmpty(textBox_seconds.Text))
                {
                    textBox_seconds.SelectAll();
                }
            }
        }
        //------------手动输入时间： 结束---------------
    }
}
