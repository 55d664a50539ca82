using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;

namespace melveLia.MedullaClr.MediaClr.Service
{
  /// <summary>
  /// Ties a source bin to the target bin its clips are exported into. SourceClips are the checked
  /// clips of the source bin. The service remembers which target clip each source clip was
  /// exported to and how often the source clip had been edited then, so it can tell which clips
  /// need to be exported (again).
  /// </summary>
  [DefaultEvent("SourceClipsChanged")]
  [Description("Media-Export-Bin")]
  [ToolboxItem(true)]
  public class MediaExportBinServiceComponent : Component, ISupportInitialize
  {
    public MediaExportBinServiceComponent()
    {
      InitializeComponent();
    }

    public MediaExportBinServiceComponent(IContainer container)
    {
      container.Add(this);
      InitializeComponent();
    }

    private void InitializeComponent()
    {
      this.components = new Container();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        this.SourceMediaBin = null;
        this.TargetMediaBin = null;
        SourceClipsChanged = null;
        ExportedClipsChanged = null;
        if (this.components != null)
          this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    public void BeginInit()
    {
    }

    public void EndInit()
    {
    }

    [Description("Property 'SourceClips' modified")]
    public event EventHandler SourceClipsChanged;
    [Description("A clip was exported, or an exported clip left the target bin")]
    public event EventHandler ExportedClipsChanged;

    public virtual void OnSourceClipsChanged(EventArgs e)
    {
      if (this.SourceClipsChanged != null)
        this.SourceClipsChanged(this, e);
    }

    public virtual void OnExportedClipsChanged(EventArgs e)
    {
      if (this.ExportedClipsChanged != null)
        this.ExportedClipsChanged(this, e);
    }

    [Category("Linking")]
    [DefaultValue(null)]
    public MediaBinComponent SourceMediaBin
    {
      get
      {
        return this.mSourceMediaBin;
      }
      set
      {
        if (this.mSourceMediaBin != value)
        {
          this.mSourceMediaBin = value;
          OnSourceClipsChanged(EventArgs.Empty);
        }
      }
    }

    [Category("Linking")]
    [DefaultValue(null)]
    public MediaBinComponent TargetMediaBin
    {
      get
      {
        return this.mTargetMediaBin;
      }
      set
      {
        if (this.mTargetMediaBin != value)
        {
          if (this.mTargetMediaBin != null)
            this.mTargetMediaBin.BinClipsChanged -= new EventHandler(mTargetMediaBin_BinClipsChanged);
          this.mTargetMediaBin = value;
          if (this.mTargetMediaBin != null)
            this.mTargetMediaBin.BinClipsChanged += new EventHandler(mTargetMediaBin_BinClipsChanged);
        }
      }
    }

    /// <summary>
    /// The checked clips of the source bin; null without a source bin.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IMediaClipCollection SourceClips
    {
      get
      {
        return (this.mSourceMediaBin == null) ? null : this.mSourceMediaBin.SelectedClips;
      }
    }

    /// <summary>
    /// The clip the source clip was last exported to, or null.
    /// </summary>
    public MediaClip GetExportedClip(MediaClip sourceClip)
    {
      MediaClip target;
      if (sourceClip == null || !this.mExported.TryGetValue(sourceClip.GID, out target))
        return null;
      return target;
    }

    /// <summary>
    /// Records that the source clip, as it is now, was exported to the target clip.
    /// </summary>
    public void SetExportedClip(MediaClip sourceClip, MediaClip targetClip)
    {
      if (sourceClip == null)
        throw new ArgumentNullException("sourceClip");
      if (targetClip == null)
      {
        this.mExported.Remove(sourceClip.GID);
        this.mExportedTouchCount.Remove(sourceClip.GID);
      }
      else
      {
        this.mExported[sourceClip.GID] = targetClip;
        this.mExportedTouchCount[sourceClip.GID] = sourceClip.TouchCount;
      }
      OnExportedClipsChanged(EventArgs.Empty);
    }

    /// <summary>
    /// True unless the clip was exported, was not edited since, and its exported file still
    /// exists.
    /// </summary>
    public bool IsExportRequired(MediaClip sourceClip)
    {
      if (sourceClip == null)
        return false;
      MediaClip target = GetExportedClip(sourceClip);
      if (target == null)
        return true;
      if (this.mExportedTouchCount[sourceClip.GID] != sourceClip.TouchCount)
        return true;
      return !File.Exists(target.GetFullFileName());
    }

    /// <summary>
    /// An exported clip that was removed from the target bin no longer counts as the export of
    /// its source clip.
    /// </summary>
    private void mTargetMediaBin_BinClipsChanged(object sender, EventArgs e)
    {
      List<Guid> gone = new List<Guid>();
      foreach (KeyValuePair<Guid, MediaClip> pair in this.mExported)
      {
        if (this.mTargetMediaBin.BinClips.IndexOf(pair.Value) < 0)
          gone.Add(pair.Key);
      }
      foreach (Guid gid in gone)
      {
        this.mExported.Remove(gid);
        this.mExportedTouchCount.Remove(gid);
      }
      if (gone.Count > 0)
        OnExportedClipsChanged(EventArgs.Empty);
    }

    private IContainer components;
    private MediaBinComponent mSourceMediaBin = null;
    private MediaBinComponent mTargetMediaBin = null;
    private readonly Dictionary<Guid, MediaClip> mExported = new Dictionary<Guid, MediaClip>();
    private readonly Dictionary<Guid, int> mExportedTouchCount = new Dictionary<Guid, int>();
  }
}
