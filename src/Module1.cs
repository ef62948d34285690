using System;
using System.Windows.Forms;

namespace WeldeRex
{
    /// <summary>
    /// Holds the program-wide language, a Languages value, and starts the program.
    /// </summary>
    public static class Module1
    {
        public static int language = Languages.English;

        [STAThread]
        static void Main()
        {
            Application.Run(new FormMain());
        }
    }
}
