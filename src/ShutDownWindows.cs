/*
 * Shows a countdown dialog and then runs the system's shutdown.exe with arguments picked from the
 * stored action code. The constructor fills in the texts and starts a one-second timer. Each tick
 * lowers shutTime until it reaches zero, when TakeAction runs; pressing OK runs it at once. Cancel
 * only stops the timer. If the process starts, the application exits.
 */
using System;
using System.Windows.Forms;
using System.Security;

namespace WeldeRex
{
	public partial class ShutDownWindows : Form
	{

		public ShutDownWindows(int action)
		{
			// Set only after every step succeeds, so a throw during setup disposes the half-built
			// form.
			bool initialized = false;
			try
			{
				InitializeComponent();
				process.StartInfo.FileName = Environment.SystemDirectory + "\\shutdown.exe";
				shutTime = 30;
				// With the 1000 ms interval, ticks show 29 down to 0, and the thirty-first tick
				// takes the action.
				seconds.Text = 30.ToString();//show 30 seconds
				alarmOnAction = action;
				UpdateFormInfo();
				// The designer texts are already English; for Chinese this call also replaces the
				// title that UpdateFormInfo just set.
				if (Module1.language != Languages.English)
				{
					SetLanguages();
				}
				timer.Start();
				initialized = true;
			}
			finally
			{
				if (!initialized)
				{
					base.Dispose(true);
				}
			}
		}

		public void SetLanguages()
		{
			if (Module1.language == Languages.English)
			{
				this.label2.Text = "seconds";
				this.button_Cancel.Text = "Cancel";
				this.button_OK.Text = "OK";
				this.Text = "Time Up Action..";
			}
			else if (Module1.language == Languages.ChineseSimplified)
			{
				this.label2.Text = "秒";
				this.button_Cancel.Text = "取消";
				this.button_OK.Text = "确定";
				this.Text = "闹钟激活任务..";
			}
		}

		// do Time Up Actions
		private void TakeAction()
		{
			// An action code that matches none of these keeps the arguments already set, which
			// start as the shutdown ones from the designer.
			if (alarmOnAction == AlarmOn.ShutDownWindows)//shut down computer
			{
				process.StartInfo.Arguments = "-s -f -t 00";
			}
			else if (alarmOnAction == AlarmOn.LogOffWindows)//logoff computer
			{
				process.StartInfo.Arguments = "-l -f -t 00";
			}
			else if (alarmOnAction == AlarmOn.RestartWindows)//restart computer
			{
				process.StartInfo.Arguments = "-r -f -t 00";
			}
			if (process.Start())
			{
				if(Module1.language == Languages.English)
				{
					this.Text = "Program exiting..";
				}
				else if (Module1.language == Languages.ChineseSimplified)
				{
					this.Text = "程序退出同..";
				}
				Application.Exit();
			}
		}

		//update the AlarmOn Action Information
		private void UpdateFormInfo()
		{
			string str = null;
			if (Module1.language == Languages.English)
			{
				str = "Time Up Action: ";
			}
			else if (Module1.language == Languages.ChineseSimplified)
			{
				str = "闹钟激活任务：";
			}
			string[] actionsList = AlarmOn.GetAlarmOnActionsList();
			// The action code is used as an index, so it must lie within the list; for any other
			// language str stays null and only the action name shows.
			this.Text = str + actionsList[alarmOnAction];
			if (Module1.language == Languages.English)
			{
				if (alarmOnAction == AlarmOn.ShutDownWindows)//Shut Down
				{
					label_ActionInfo.Text = "Windows will be shut down in";
				}
				else if (alarmOnAction == AlarmOn.LogOffWindows)//Log off
				{
					label_ActionInfo.Text = "Windows will be logged off in";
				}
				else if (alarmOnAction == AlarmOn.RestartWindows)//Restart
				{
					label_ActionInfo.Text = "Windows will be restarted in";
				}
			}
			else if (Module1.language == Languages.ChineseSimplified)
			{
				if (alarmOnAction == AlarmOn.ShutDownWindows)//Shut Down
				{
					label_ActionInfo.Text = "系统即将：关机";
				}
				else if (alarmOnAction == AlarmOn.LogOffWindows)//Log off
				{
					label_ActionInfo.Text = "系统即将：注销用户";
				}
				else if (alarmOnAction == AlarmOn.RestartWindows)//Restart
				{
					label_ActionInfo.Text = "系统即将：重启";
				}
			}
		}

		private void OnTimerTick_Event(object sender, EventArgs e)
		{
			if (shutTime != 0)
			{
				//seconds..
				int value = --shutTime;
				seconds.Text = value.ToString();
			}
			else
			{
				timer.Stop();
				//do alarm on action..
				TakeAction();
			}
		}

		private void OnButtonCancelClick_Event(object sender, EventArgs e)
		{
			// With the timer stopped, the countdown never reaches TakeAction.
			timer.Stop();
		}

		private void OnButtonOKClick_Event(object sender, EventArgs e)
		{
			timer.Stop();
			TakeAction();
		}
	}
}
