using System;
using System.ComponentModel;
using System.Diagnostics;
using melveLia.MedullaClr;

namespace melveLia.MedullaClr.MediaClr.Service
{
  /// <summary>
  /// Plays the current clip: while playing, a timer moves the media time of MediaPropertyService
  /// by the wall-clock time passed times PlaybackSpeed, snapped to the clip's frames and kept in
  /// the range the cursor may stand on (MediaPropertyComponent.ClipTimeCode). Playing stops at the
  /// end of that range (at its start when playing backwards).
  /// </summary>
  [DefaultEvent("PlayingChanged")]
  [Description("Media-Playback")]
  [ToolboxItem(true)]
  public class MediaPlaybackComponent : Component
  {
    public MediaPlaybackComponent()
    {
      InitializeComponent();
    }

    public MediaPlaybackComponent(IContainer container)
    {
      container.Add(this);
      InitializeComponent();
    }

    private void InitializeComponent()
    {
      this.components = new Container();
      this.playTimer = new System.Windows.Forms.Timer(this.components);
      this.playTimer.Interval = 15;
      this.playTimer.Tick += new EventHandler(playTimer_Tick);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        Stop();
        this.MediaPropertyService = null;
        PlayingChanged = null;
        PlaybackSpeedChanged = null;
        if (this.components != null)
          this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    [Description("Property 'Playing' modified")]
    public event EventHandler PlayingChanged;
    [Description("Property 'PlaybackSpeed' modified")]
    public event EventHandler PlaybackSpeedChanged;

    public virtual void OnPlayingChanged(EventArgs e)
    {
      if (this.PlayingChanged != null)
        this.PlayingChanged(this, e);
    }

    public virtual void OnPlaybackSpeedChanged(EventArgs e)
    {
      if (this.PlaybackSpeedChanged != null)
        this.PlaybackSpeedChanged(this, e);
    }

    /// <summary>
    /// Playing stops when the property component is changed or unlinked.
    /// </summary>
    [Category("Linking")]
    [DefaultValue(null)]
    public MediaPropertyComponent MediaPropertyService
    {
      get
      {
        return this.mMediaPropertyService;
      }
      set
      {
        if (this.mMediaPropertyService != value)
        {
          Stop();
          if (this.mMediaPropertyService != null)
            this.mMediaPropertyService.MediaChanged -= new EventHandler(mMediaPropertyService_MediaChanged);
          this.mMediaPropertyService = value;
          if (this.mMediaPropertyService != null)
            this.mMediaPropertyService.MediaChanged += new EventHandler(mMediaPropertyService_MediaChanged);
        }
      }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool Playing
    {
      get
      {
        return this.mPlaying;
      }
    }

    /// <summary>
    /// Rate against real time: 1 plays at the clip's frame rate, 2 twice as fast, a negative value
    /// backwards. Zero is refused.
    /// </summary>
    [Category("Behavior")]
    [DefaultValue(1.0)]
    public double PlaybackSpeed
    {
      get
      {
        return this.mPlaybackSpeed;
      }
      set
      {
        if (value == 0.0 || double.IsNaN(value) || double.IsInfinity(value))
          throw new ArgumentOutOfRangeException("value");
        if (this.mPlaybackSpeed != value)
        {
          this.mPlaybackSpeed = value;
          if (this.mPlaying)
            Restart();
          OnPlaybackSpeedChanged(EventArgs.Empty);
        }
      }
    }

    /// <summary>
    /// The position playing is at: the media time of MediaPropertyService.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public TimeCode MediaTimeCode
    {
      get
      {
        if (this.mMediaPropertyService == null)
          return TimeCode.Disabled;
        return this.mMediaPropertyService.MediaTimeCode;
      }
    }

    /// <summary>
    /// Starts playing from the current media time; from the start of the range when the cursor
    /// stands on the last frame (on the first one when playing backwards). Without media nothing
    /// happens.
    /// </summary>
    public void Play()
    {
      MediaPropertyComponent prop = this.mMediaPropertyService;
      if (this.mPlaying || prop == null || !prop.Online)
        return;
      TimeCode first = prop.ClipTimeCode(TimeCode.From(0L, prop.FrameDuration));
      TimeCode last = prop.ClipTimeCode(prop.MediaEndTimeCode);
      TimeCode now = prop.ClipTimeCode(prop.MediaTimeCode);
      if (this.mPlaybackSpeed > 0 && now >= last)
        now = first;
      else if (this.mPlaybackSpeed < 0 && now <= first)
        now = last;
      prop.MediaTimeCode = now;
      this.mPlaying = true;
      Restart();
      this.playTimer.Start();
      prop.Playing = true;
      OnPlayingChanged(EventArgs.Empty);
    }

    public void Stop()
    {
      if (!this.mPlaying)
        return;
      this.playTimer.Stop();
      this.mPlaying = false;
      if (this.mMediaPropertyService != null)
        this.mMediaPropertyService.Playing = false;
      OnPlayingChanged(EventArgs.Empty);
    }

    public void TogglePlayback()
    {
      if (this.mPlaying)
        Stop();
      else
        Play();
    }

    /// <summary>
    /// The clock restarts from the current media time, so a change of speed or of the time from
    /// outside (scrubbing while playing) carries on from there.
    /// </summary>
    private void Restart()
    {
      this.mStartTime = this.mMediaPropertyService.MediaTime;
      this.mClock.Reset();
      this.mClock.Start();
      this.mLastSetTimeCode = this.mMediaPropertyService.MediaTimeCode;
    }

    private void playTimer_Tick(object sender, EventArgs e)
    {
      MediaPropertyComponent prop = this.mMediaPropertyService;
      if (!this.mPlaying || prop == null || !prop.Online)
      {
        Stop();
        return;
      }
      if (prop.MediaTimeCode != this.mLastSetTimeCode)
        Restart();
      double time = this.mStartTime + this.mClock.Elapsed.TotalSeconds * this.mPlaybackSpeed;
      TimeCode wanted = TimeCode.FromRoundSeconds(time, prop.FrameDuration);
      TimeCode clipped = prop.ClipTimeCode(wanted);
      prop.MediaTimeCode = clipped;
      this.mLastSetTimeCode = prop.MediaTimeCode;
      // The range ends where the wanted time passes the last (or first) frame the cursor may
      // stand on.
      if ((this.mPlaybackSpeed > 0 && wanted > clipped) || (this.mPlaybackSpeed < 0 && wanted < clipped))
        Stop();
    }

    private void mMediaPropertyService_MediaChanged(object sender, EventArgs e)
    {
      if (this.mMediaPropertyService == null || !this.mMediaPropertyService.Online)
        Stop();
    }

    private IContainer components;
    private System.Windows.Forms.Timer playTimer;
    private MediaPropertyComponent mMediaPropertyService = null;
    private bool mPlaying = false;
    private double mPlaybackSpeed = 1.0;
    private double mStartTime;
    private TimeCode mLastSetTimeCode;
    private readonly Stopwatch mClock = new Stopwatch();
  }
}
