using System;
using System.IO;
using System.Threading;
using melveLia.MedullaClr;

namespace melveLia.MedullaClr.MediaClr.Service
{
  /// <summary>
  /// Exports one clip: the cut range of SourceClip into the file of TargetClip, encoded as
  /// Settings says. The transcode service calls MoveNext until it gives false and shows Progress
  /// meanwhile. This class hands the work to the media engine's transcoder
  /// (MediaSimpleTranscoderClr), which converts the whole cut in one call on a worker thread, so
  /// MoveNext only waits a moment for it and Progress goes from 0 to 1 when the file is written;
  /// engine-specific transcoders derive from it and do their own steps. It writes one file a clip:
  /// a combined export (MonolithicTranscoder) needs a derived transcoder.
  /// </summary>
  public class MediaClipTranscoder : IDisposable
  {
    public MediaClipTranscoder(MediaClip sourceClip, MediaClip targetClip, MediaEncodeSettings settings, bool tryoutMode, MediaClipMonolithicTranscoder monolithicTranscoder)
    {
      if (sourceClip == null)
        throw new ArgumentNullException("sourceClip");
      this.SourceClip = sourceClip;
      this.TargetClip = targetClip;
      this.Settings = settings ?? new MediaEncodeSettings();
      this.TryoutMode = tryoutMode;
      this.MonolithicTranscoder = monolithicTranscoder;
    }

    public MediaClip SourceClip { get; private set; }

    public MediaClip TargetClip { get; private set; }

    public MediaEncodeSettings Settings { get; private set; }

    public bool TryoutMode { get; private set; }

    public MediaClipMonolithicTranscoder MonolithicTranscoder { get; private set; }

    /// <summary>
    /// Share of the clip written, 0..1.
    /// </summary>
    public virtual float Progress
    {
      get
      {
        return this.mFinished ? 1f : 0f;
      }
    }

    /// <summary>
    /// The first call starts the engine; later calls wait up to 20 ms for it. False once the file
    /// is written; an error of the engine is thrown here.
    /// </summary>
    public virtual bool MoveNext()
    {
      if (this.mFinished)
        return false;
      if (this.mWorker == null)
      {
        Begin();
        return true;
      }
      if (!this.mWorker.Join(20))
        return true;
      this.mFinished = true;
      if (this.mError != null)
        throw new InvalidOperationException("Could not export " + this.SourceClip.FileName + ": " + this.mError.Message, this.mError);
      return false;
    }

    /// <summary>
    /// Tells the engine to stop. The engine's transcoder finishes the call it is in; the file of
    /// an aborted export is deleted once that call has returned.
    /// </summary>
    public virtual void Abort()
    {
      this.mAborted = true;
      MediaSimpleTranscoderClr engine = this.mEngine;
      if (engine != null)
        engine.Abort();
    }

    /// <summary>
    /// Releases the engine once its worker is done. An aborted worker that is still converting is
    /// not waited for: it releases the engine itself when it ends.
    /// </summary>
    public virtual void PrvDispose()
    {
      if (this.mWorker != null)
      {
        lock (this.mLock)
        {
          if (!this.mWorkerDone && this.mAborted)
          {
            this.mReleaseByWorker = true;
            return;
          }
        }
        this.mWorker.Join();
        if (this.mAborted)
          DeleteAbortedTarget();
      }
      lock (this.mLock)
      {
        ReleaseEngine();
      }
    }

    public virtual void Dispose()
    {
      if (this.mWorker != null && this.mWorker.IsAlive)
        Abort();
      PrvDispose();
      GC.SuppressFinalize(this);
    }

    private void Begin()
    {
      if (this.MonolithicTranscoder != null)
        throw new NotSupportedException("A combined export needs a transcoder of the engine that writes it");
      if (this.TargetClip == null || this.TargetClip == this.SourceClip)
        throw new InvalidOperationException("The export has no target file");
      string targetPath = this.TargetClip.GetFullFileName();
      string folder = Path.GetDirectoryName(targetPath);
      if (!string.IsNullOrEmpty(folder))
        Directory.CreateDirectory(folder);
      MediaSimpleTranscoderClr engine = new MediaSimpleTranscoderClr();
      engine.SourceFileName = this.SourceClip.GetFullFileName();
      engine.TargetFileName = targetPath;
      engine.CutIn = this.SourceClip.CutInTimeCode;
      engine.CutOut = this.SourceClip.CutOutTimeCode;
      engine.SourceCryptType = this.SourceClip.CryptType;
      engine.SourceCryptKey = this.SourceClip.CryptKey;
      engine.EncodeProfile = this.Settings.EncodeProfile;
      engine.VideoCodec = this.Settings.VideoCodec;
      engine.AudioCodec = this.Settings.AudioCodec;
      engine.AudioEnabled = this.Settings.AudioEnabled && !this.Settings.IsImageContainer;
      engine.VideoEnabled = true;
      engine.PixelSize = this.Settings.PixelSize;
      this.mEngine = engine;
      this.mWorker = new Thread(Work);
      this.mWorker.IsBackground = true;
      this.mWorker.Name = "MediaClipTranscoder";
      this.mWorker.Start();
    }

    private void Work()
    {
      try
      {
        if (this.mAborted)
          throw new OperationCanceledException("Transcoding aborted");
        int hr = this.mEngine.Transcode();
        if (hr != 0)
          throw new IOException(string.Format("The media engine could not convert the clip (0x{0:X8})", hr));
      }
      catch (Exception ex)
      {
        this.mError = ex;
      }
      if (this.mAborted)
        DeleteAbortedTarget();
      lock (this.mLock)
      {
        this.mWorkerDone = true;
        if (this.mReleaseByWorker)
          ReleaseEngine();
      }
    }

    private void DeleteAbortedTarget()
    {
      try
      {
        File.Delete(this.TargetClip.GetFullFileName());
      }
      catch (Exception ex)
      {
        Medulla.VerboseWriteLine("MediaClipTranscoder: " + ex.Message);
      }
    }

    private void ReleaseEngine()
    {
      if (this.mEngine != null)
      {
        this.mEngine.Dispose();
        this.mEngine = null;
      }
    }

    private MediaSimpleTranscoderClr mEngine;
    private Thread mWorker;
    private volatile Exception mError;
    private volatile bool mAborted;
    private bool mFinished;
    private bool mReleaseByWorker;
    private bool mWorkerDone;
    private readonly object mLock = new object();
  }
}
