using System;

namespace melveLia.MedullaClr.MediaClr.Service
{
  /// <summary>
  /// The shared output of a combined export: all clips of one run go into the one TargetClip. The
  /// transcode service asks for it through CreateMonolithicTranscoder, hands it to every clip
  /// transcoder of the run, calls Begin before the first clip and End after the last one. The
  /// writing itself belongs to the engine-specific class derived from this one.
  /// </summary>
  public class MediaClipMonolithicTranscoder : IDisposable
  {
    protected MediaClipMonolithicTranscoder(MediaClip targetClip, MediaEncodeSettings settings, bool tryoutMode)
    {
      this.TargetClip = targetClip;
      this.Settings = settings;
      this.TryoutMode = tryoutMode;
    }

    public MediaClip TargetClip { get; private set; }

    public MediaEncodeSettings Settings { get; private set; }

    public bool TryoutMode { get; private set; }

    public virtual void Begin()
    {
    }

    public virtual void End()
    {
    }

    public virtual void Dispose()
    {
      GC.SuppressFinalize(this);
    }
  }
}
