using System;
using System.Windows.Forms;

namespace WeldeRex
{
	public partial class ShutDownWindows : Form
	{
		private PictureBox imageBox;

		private Label label_ActionInfo;

		private Label seconds;

		private Label label2;

		private Button button_Cancel;

		private Button button_OK;

		private Timer timer;

		private System.ComponentModel.IContainer components;

		private System.Diagnostics.Process process;

		private int shutTime;

		private int alarmOnAction;

		private void DisposeComponents()
		{
			System.ComponentModel.IContainer container = this.components;
			if (container != null)
			{
				container.Dispose();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					this.DisposeComponents();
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

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(ShutDownWindows));
			this.imageBox = new PictureBox();
			this.label_ActionInfo = new Label();
			this.seconds = new Label();
			this.label2 = new Label();
			this.button_Cancel = new Button();
			this.button_OK = new Button();
			this.timer = new Timer(this.components);
			this.process = new System.Diagnostics.Process();
			((System.ComponentModel.ISupportInitialize)this.imageBox).BeginInit();
			base.SuspendLayout();
			this.imageBox.Image = (System.Drawing.Image)componentResourceManager.GetObject("imageBox.Image");
			this.imageBox.Location = new System.Drawing.Point(12, 100);
			this.imageBox.Name = "imageBox";
			this.imageBox.Size = new System.Drawing.Size(64, 64);
			this.imageBox.TabIndex = 0;
			this.imageBox.TabStop = false;
			this.label_ActionInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 16f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.label_ActionInfo.Location = new System.Drawing.Point(3, 12);
			this.label_ActionInfo.Name = "label_ActionInfo";
			this.label_ActionInfo.Size = new System.Drawing.Size(330, 26);
			this.label_ActionInfo.TabIndex = 1;
			this.label_ActionInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.seconds.BorderStyle = BorderStyle.Fixed3D;
			this.seconds.Font = new System.Drawing.Font("Microsoft Sans Serif", 24f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
			this.seconds.ForeColor = System.Drawing.Color.Red;
			this.seconds.Location = new System.Drawing.Point(130, 40);
			this.seconds.Name = "seconds";
			this.seconds.Size = new System.Drawing.Size(76, 36);
			this.seconds.TabIndex = 2;
			this.seconds.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 16f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.label2.Location = new System.Drawing.Point(118, 77);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 26);
			this.label2.TabIndex = 1;
			this.label2.Text = "Seconds";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.button_Cancel.DialogResult = DialogResult.Cancel;
			this.button_Cancel.Location = new System.Drawing.Point(260, 139);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(64, 25);
			this.button_Cancel.TabIndex = 3;
			this.button_Cancel.Text = "Cancel";
			this.button_Cancel.UseVisualStyleBackColor = true;
			this.button_Cancel.Click += new EventHandler(this.OnButtonCancelClick_Event);
			this.button_OK.DialogResult = DialogResult.OK;
			this.button_OK.Location = new System.Drawing.Point(190, 139);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(64, 25);
			this.button_OK.TabIndex = 3;
			this.button_OK.Text = "OK";
			this.button_OK.UseVisualStyleBackColor = true;
			this.button_OK.Click += new EventHandler(this.OnButtonOKClick_Event);
			this.timer.Interval = 1000;
			this.timer.Tick += new EventHandler(this.OnTimerTick_Event);
			this.process.StartInfo.Arguments = "-s -f -t 00";
			this.process.StartInfo.Domain = "";
			this.process.StartInfo.LoadUserProfile = false;
			this.process.StartInfo.Password = null;
			this.process.StartInfo.StandardErrorEncoding = null;
			this.process.StartInfo.StandardOutputEncoding = null;
			this.process.StartInfo.UserName = "";
			this.process.SynchronizingObject = this;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.CancelButton = this.button_Cancel;
			base.ClientSize = new System.Drawing.Size(336, 176);
			base.Controls.Add(this.button_OK);
			base.Controls.Add(this.button_Cancel);
			base.Controls.Add(this.seconds);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.label_ActionInfo);
			base.Controls.Add(this.imageBox);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "ShutDownWindows";
			base.StartPosition = FormStartPosition.CenterScreen;
			base.Text = "Time Up Action..";
			((System.ComponentModel.ISupportInitialize)this.imageBox).EndInit();
			base.ResumeLayout(false);
		}
	}
}
