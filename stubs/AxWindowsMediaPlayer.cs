// Stand-in for the Windows Media Player ActiveX control (AxWMPLib and WMPLib), a Windows COM
// control that cannot be had or run here. It holds only the members FormMain uses: it keeps the
// URL and the play state, raises PlayStateChange with the new state on each play, pause and stop,
// and, as this machine has no sound device, writes a line to standard output when it starts
// playing a file.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using WMPLib;

namespace WMPLib
{
    public enum WMPPlayState
    {
        wmppsStopped = 1,
        wmppsPaused = 2,
        wmppsPlaying = 3
    }
}

namespace AxWMPLib
{
    public class _WMPOCXEvents_PlayStateChangeEvent
    {
        public int newState;

        public _WMPOCXEvents_PlayStateChangeEvent(int newState)
        {
            this.newState = newState;
        }
    }

    public delegate void _WMPOCXEvents_PlayStateChangeEventHandler(object sender, _WMPOCXEvents_PlayStateChangeEvent e);

    public class AxWindowsMediaPlayer : Control, ISupportInitialize
    {
        private WMPPlayState state = WMPPlayState.wmppsStopped;

        public AxWindowsMediaPlayer()
        {
            this.Ctlcontrols = new PlayerControls(this);
        }

        public event _WMPOCXEvents_PlayStateChangeEventHandler PlayStateChange;

        public string URL { get; set; }

        public WMPPlayState playState
        {
            get { return this.state; }
        }

        public PlayerControls Ctlcontrols { get; private set; }

        public AxHost.State OcxState { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        private void SetState(WMPPlayState newState)
        {
            this.state = newState;
            if (this.PlayStateChange != null)
            {
                this.PlayStateChange(this, new _WMPOCXEvents_PlayStateChangeEvent((int)newState));
            }
        }

        public class PlayerControls
        {
            private readonly AxWindowsMediaPlayer player;

            internal PlayerControls(AxWindowsMediaPlayer player)
            {
                this.player = player;
            }

            public void play()
            {
                if (string.IsNullOrEmpty(this.player.URL))
                {
                    return;
                }
                if (this.player.state != WMPPlayState.wmppsPaused)
                {
                    Console.WriteLine("Media player stand-in: playing " + this.player.URL);
                }
                this.player.SetState(WMPPlayState.wmppsPlaying);
            }

            public void pause()
            {
                if (this.player.state == WMPPlayState.wmppsPlaying)
                {
                    this.player.SetState(WMPPlayState.wmppsPaused);
                }
            }

            public void stop()
            {
                this.player.SetState(WMPPlayState.wmppsStopped);
            }
        }
    }
}
