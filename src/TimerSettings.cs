/*
 * Holds the timer's user settings and persists them as XML in a file in the working directory.
 * Languages and AlarmOn map the integer codes stored in the settings to positions in the display
 * lists their methods return. XmlColor and XmlFont turn a Color or Font into plain public fields
 * that XmlSerializer can write and rebuild from. RetrieveSettings reads the file and falls back to
 * defaults when it is missing, unreadable or unparseable, reporting the last two in a message box
 * and writing the defaults back through SaveSettings.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
namespace WeldeRex
{
    public struct Languages
    {
        /// <summary>
        /// Each code below is the index of its name in this array, so the two must stay in the same
        /// order.
        /// </summary>
        public static String[] GetLanguagesList()
        {
            String[] languagesList = { "English", "简体中文" };
            return languagesList;
        }

        public static int English = 0;
        public static int ChineseSimplified = 1;       //Add more languages here.
    }

    public struct AlarmOn
    {
        /// <summary>
        /// Returns the action names in the order of the codes below, in the current UI language, or
        /// null for any other language value.
        /// </summary>
        public static String[] GetAlarmOnActionsList()
        {
            if (Module1.language == Languages.English)
            {
                String[] alarmOnActionList = { "Play Music", "Shutdown Windows", "Logoff Windows", "Reboot Windows" };
                return alarmOnActionList;
            }
            else if (Module1.language == Languages.ChineseSimplified)
            {
                String[] alarmOnActionList = { "播放音乐", "关闭系统", "注销用户", "重启系统"};
                return alarmOnActionList;
            }
            return null;
        }

        public static int PlayMusic = 0;
        public static int ShutDownWindows = 1;
        public static int LogOffWindows = 2;
        public static int RestartWindows = 3;
    }

    //------------------XmlColor------------
    [Serializable]
    public class XmlColor
    {
        /// <summary>
        /// Public fields so XmlSerializer writes each channel; ToColor passes them to
        /// Color.FromArgb, which throws if any lies outside 0 to 255.
        /// </summary>
        public int a;
        public int r;
        public int g;
        public int b;

        public XmlColor( Color c )
        {
            a = c.A;
            r = c.R;
            g = c.G;
            b = c.B;
        }

        /// <summary>
        /// XmlSerializer needs a parameterless constructor to create the object before filling its
        /// fields.
        /// </summary>
        public XmlColor()
        {
            a = 0;
            r = 0;
            g = 0;
            b = 0;
        }

        public Color ToColor()
        {
            return Color.FromArgb(a, r, g, b);
        }
    }//--------------------------------------

    //----------------XmlFont-------------
    [Serializable]
    public class XmlFont
    {
        /// <summary>
        /// Stores the family by name plus unit, size, style and GDI character set, which is what
        /// ToFont needs to rebuild an equivalent Font.
        /// </summary>
        public string FontFamily;
        public GraphicsUnit Unit;
        public float Size;
        public FontStyle Style;
        public byte CharSet;

        public XmlFont( Font f )
        {
            FontFamily = f.FontFamily.Name;
            Unit = f.Unit;
            Size = f.Size;
            Style = f.Style;
            CharSet = f.GdiCharSet;
        }

        /// <summary>
        /// Left empty for XmlSerializer, which fills the fields after construction.
        /// </summary>
        public XmlFont()
        {
        }

        public Font ToFont() 
        {
            return new Font( FontFamily, Size, Style, Unit, CharSet);
        }
    };//--------------------------------
    //--------------TimerSettings----------
    [Serializable, XmlRootAttribute("BrivaViaSettings", Namespace="BrivaVia", IsNullable = true)]
    public class TimerSettings : IDisposable
    {
        /// <summary>
        /// These paths are fixed once, when the type is first used, from the working directory at
        /// that moment; later directory changes do not move them.
        /// </summary>
        public static string settingsFileName = "AppSettings.xml" ;
        public static string helpFileName = "BrivaViaHelp.chm";
        public static string currentDirectory = Directory.GetCurrentDirectory();
        public static string settingsFilePath = currentDirectory + "\\" + settingsFileName;
        public static string helpFilePath = currentDirectory + "\\" + helpFileName;
        public enum BackImageOption { None, Default, Custom };
       
        //------------Unique to Timer.exe: start------------
        public int startCount { get; set;}
        //------------Unique to Timer.exe: end--------------
        public int defaultCountdownTime_hours { get; set; }
        public int defaultCountdownTime_minutes { get; set; }
        public int defaultCountdownTime_seconds { get; set; }

        public bool countdownAtStart { get; set; }
        public bool showMusicFilename { get; set; }
        public string timerName { get; set; }
        public string musicPath { get; set; }
        public int alarmOnAction { get; set; }
        public int timerLanguage { get; set; }
        public XmlColor timerFontColor { get; set; }
        public XmlColor stopwatchFontColor { get; set; }
        public XmlColor timerBackColor { get; set; }
        public XmlColor stopwatchBackColor { get; set; }
        public XmlFont timerFont { get; set; }
        public XmlFont stopwatchFont { get; set; }
        public ContentAlignment timerTextAlign { get; set; }
        public ContentAlignment stopwatchTextAlign { get; set; }
        public BackImageOption timerBackImageOption { get; set; }
        public BackImageOption stopwatchBackImageOption { get; set; }
        public string timerBackImagePath { get; set; }
        public string stopwatchBackImagePath { get; set; }

        /// <summary>
        /// Shared defaults for the plain settings: a countdown of 0:06:00, which
        /// GetCountdowntimeInSeconds turns into 360 seconds, countdown at start and music filename
        /// display on, centred timer text and top-right stopwatch text.
        /// </summary>
        void initXmlSettings() {
            startCount = 0;
            countdownAtStart = true;
            defaultCountdownTime_hours = 0;
            defaultCountdownTime_minutes = 6;
            defaultCountdownTime_seconds = 0;
            showMusicFilename = true;
            timerTextAlign = ContentAlignment.MiddleCenter;
            stopwatchTextAlign = ContentAlignment.TopRight;
            timerBackImageOption = BackImageOption.Default;
            stopwatchBackImageOption = BackImageOption.Default;
            timerName = string.Format("{0} v{1}", "BrivaVia", "1.2");
        }
        
        /// <summary>
        /// Skips every default: only startCount is set, so the remaining properties keep their type
        /// defaults of zero, false or null.
        /// </summary>
        public TimerSettings( int emptySettings ) 
        {
            startCount = 0;
            if (emptySettings != 0)
            {
                musicPath = null;
                timerBackImagePath = null;
                stopwatchBackImagePath = null;
            }
        }

        /// <summary>
        /// XmlSerializer calls this constructor before reading the file, so any element missing
        /// from the file keeps the default set here.
        /// </summary>
        public TimerSettings()
        {
            initXmlSettings();
            alarmOnAction = AlarmOn.PlayMusic;
            timerLanguage = Languages.English;
            timerFontColor = new XmlColor(Color.Blue);
            stopwatchFontColor = new XmlColor(Color.Blue);
            timerBackColor = new XmlColor(Color.Thistle);
            stopwatchBackColor = new XmlColor(Color.Thistle);
            // XmlFont copies the font's fields, so each font is released at once.
            using (Font font = new Font("Times New Roman", 39.75F, FontStyle.Bold, GraphicsUnit.Point))
            {
                timerFont = new XmlFont(font);
            }
            using (Font font = new Font("Times New Roman", 20.25F, FontStyle.Bold, GraphicsUnit.Point))
            {
                stopwatchFont = new XmlFont(font);
            }
            musicPath = null;
            timerBackImagePath = null;
            stopwatchBackImagePath = null;
        }

        /// <summary>
        /// Three outcomes: a parsed file is returned as is; a file that fails to parse or open is
        /// reported, replaced with defaults saved back to disk, and those defaults returned; a
        /// missing file is treated as a first run and gets the same defaults without a message.
        /// </summary>
        public static TimerSettings RetrieveSettings()
        {
            TimerSettings settings;
            if (File.Exists(settingsFilePath))
            {
                string resultMsg = null;
                InvalidOperationException e = null;
                Exception ioe = null;
                FileStream fs = null;
                XmlSerializer xs = null;

                try
                {
                    fs = File.OpenRead(settingsFilePath);
                    xs = new XmlSerializer( typeof( TimerSettings ));
                    try
                    {
                        // XmlSerializer wraps malformed XML or a wrong root element in an
                        // InvalidOperationException, caught just below.
                        settings = (TimerSettings)xs.Deserialize(fs);
                    }
                    catch (InvalidOperationException ioperr)
                    {
                        e = ioperr;
                        // The stream is closed before the defaults are saved over the same file
                        // path.
                        fs.Close();
                        resultMsg = e.Message;
                        resultMsg += "\n\nSettings will be restored to default values.";
                        ErrorMessageBoxWithOkButton(resultMsg, "Unknown Setting Syntax");

                        //-----Retrieval error caused settings to be null, explicitly create a new one.
                        TimerSettings newSettings = CreateDefaultSettings();
                        return newSettings;
                    }
                    fs.Close();
                }
                catch (Exception ioe1) when (ioe1 is IOException || ioe1 is UnauthorizedAccessException)
                {
                    // Failures opening the file, such as a lock or missing permission, land here.
                    ioe = ioe1;
                    string msgTemp = ioe.Message;
                    msgTemp += "\n\nSettings will be restored to default values.";
                    MessageBox.Show(msgTemp, "IO Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    TimerSettings newSettings = new TimerSettings();
                    // SaveSettings may itself fail on the same path and show its own error; the
                    // defaults are returned either way.
                    SaveSettings(newSettings);
                    return newSettings;
                }
            }
            else
            {
                //File does not exist: App must be run for the first time.
                TimerSettings newSettings = new TimerSettings();
                SaveSettings(newSettings);
                return newSettings;
            }
            return settings;
        }

        /// <summary>
        /// StreamWriter creates or overwrites the settings file. Failures are reported in a message
        /// box and not rethrown, so callers cannot tell whether the save worked.
        /// </summary>
        public static void SaveSettings(TimerSettings settings)
        {
            TextWriter tw = null;
            IOException ioe = null;
            SystemException se = null;
            XmlSerializer xs = null;

            try 
            {
                tw = new StreamWriter( settingsFilePath );
                xs = new XmlSerializer(typeof(TimerSettings));
                xs.Serialize(tw, settings);
                tw.Close();
            }
            catch (IOException ioe1)
            {
                ioe = ioe1;
                string msgTemp = ioe.Message;
                msgTemp += "\n\nFailed to save settings!";
                MessageBox.Show(msgTemp, "IO Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (SystemException se1)
            {
                // UnauthorizedAccessException and serializer errors such as
                // InvalidOperationException derive from SystemException and are reported here.
                se = se1;
                string msgTemp = se.Message;
                msgTemp += "\n\nFailed to save settings!";
                MessageBox.Show(msgTemp, "Serialize Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public static TimerSettings CreateDefaultSettings()
        {
            TimerSettings newSettings = new TimerSettings();
            SaveSettings(newSettings);
            return newSettings;
        }

        public static void ErrorMessageBoxWithOkButton(string msg, string title)
        {
            MessageBox.Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// The result is the DialogResult boxed as Enum, so callers compare it with
        /// DialogResult.Yes or DialogResult.No.
        /// </summary>
        public static Enum ErrorMessageBoxWithYesNoButton(string msg, string title)
        {
            Enum result = MessageBox.Show(msg, title, MessageBoxButtons.YesNo, MessageBoxIcon.Error);
            return result;
        }

        public int GetCountdowntimeInSeconds()
        {
            int hour = defaultCountdownTime_hours;
            int min = defaultCountdownTime_minutes;
            int sec = defaultCountdownTime_seconds;
            // With the defaults 0, 6 and 0 this gives 0 + 360 + 0 = 360.
            return hour*3600+min*60+sec;
        }

        /// <summary>
        /// Holds no unmanaged resources, so this hook does nothing; Dispose calls it with true and
        /// then suppresses finalization.
        /// </summary>
        protected virtual void Dispose(bool d)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
