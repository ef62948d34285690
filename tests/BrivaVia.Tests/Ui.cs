using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using WeldeRex;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BrivaVia.Tests
{
    /// <summary>
    /// Starts the program's main form as Main does, and reaches the controls that
    /// InitializeComponent creates.
    /// </summary>
    public static class Ui
    {
        /// <summary>The working folder, where the program keeps its settings.</summary>
        public static readonly string Folder = TimerSettings.currentDirectory;

        /// <summary>A first start: no settings file, English, as Main builds the form.</summary>
        public static FormMain Start(bool keepSettings = false)
        {
            if (!keepSettings)
            {
                File.Delete(Path.Combine(Folder, TimerSettings.settingsFileName));
            }
            Module1.language = Languages.English;
            return new FormMain();
        }

        public static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        public static object Call(object owner, string method, params object[] args)
        {
            return owner.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(owner, args);
        }

        public static void Click(object owner, string item)
        {
            object control = Get<object>(owner, item);
            if (control is ToolStripItem)
            {
                ((ToolStripItem)control).PerformClick();
            }
            else
            {
                ((Button)control).PerformClick();
            }
        }

        /// <summary>Acts on the next modal form of type T once it is shown, from a timer.</summary>
        public static void OnDialog<T>(Action<T> act) where T : Form
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form open in Application.OpenForms)
                {
                    T dialog = open as T;
                    if (dialog != null && dialog.Visible && dialog.Modal)
                    {
                        timer.Stop();
                        act(dialog);
                        return;
                    }
                }
            };
            timer.Start();
        }

        public static void Pump(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }
    }
}
