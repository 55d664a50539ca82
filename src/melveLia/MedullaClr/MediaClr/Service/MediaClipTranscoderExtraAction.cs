using System;

namespace melveLia.MedullaClr.MediaClr.Service
{
  /// <summary>
  /// A step that the transcode service runs for a clip before its transcoder (e.g. an analysis
  /// the export needs first). The service calls MoveNext until it gives false, shows Progress
  /// (0..1) meanwhile, then calls PrvDispose and Dispose.
  /// </summary>
  public abstract class MediaClipTranscoderExtraAction : IDisposable
  {
    protected MediaClipTranscoderExtraAction(MediaClip sourceClip, MediaClip targetClip)
    {
      this.SourceClip = sourceClip;
      this.TargetClip = targetClip;
    }

    public MediaClip SourceClip { get; private set; }

    public MediaClip TargetClip { get; private set; }

    public abstract float Progress { get; }

    /// <summary>
    /// Does the next piece of work; false once there is nothing left to do.
    /// </summary>
    public abstract bool MoveNext();

    /// <summary>
    /// Releases what the action holds while the object itself may still be referenced.
    /// </summary>
    public virtual void PrvDispose()
    {
    }

    public virtual void Dispose()
    {
      GC.SuppressFinalize(this);
    }
  }
}
