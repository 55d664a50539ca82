using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using melveLia.MedullaClr;

namespace melveLia.MedullaClr.MediaClr.Service
{
  /// <summary>
  /// A media bin: the list of clips of the source or the target side. Clips come in from files
  /// (a file that does not open as video is refused), can be checked (MediaClip.Selected), removed
  /// and cleared. One clip is the caret clip: the bin opens it in CaretMediaService and keeps its
  /// cut and mark ranges in step with CaretMediaProperty. Every change of the list raises
  /// BinClipsChanged; every edit of a clip or of the list raises the bin's TouchCountChanged.
  /// </summary>
  [DefaultEvent("BinClipsChanged")]
  [Description("Media-Bin")]
  [ToolboxItem(true)]
  public class MediaBinComponent : Component, ISupportInitialize
  {
    public MediaBinComponent()
    {
      InitializeComponent();
    }

    public MediaBinComponent(IContainer container)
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
        PrvDispose();
        if (this.components != null)
          this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Unlinks the property and media components and unhooks every clip; the clips stay in the
    /// list, so a bin can still be read after it was disposed.
    /// </summary>
    private void PrvDispose()
    {
      this.CaretMediaProperty = null;
      this.mCaretMediaService = null;
      foreach (MediaClip clip in this.mBinClips)
        UnhookClip(clip);
      BinClipsChanged = null;
      CaretClipChanged = null;
      SelectedClipsChanged = null;
      ClipPropertyChanged = null;
      TouchCountChanged = null;
    }

    public void BeginInit()
    {
      this.Initialized = false;
    }

    public void EndInit()
    {
      this.Initialized = true;
    }

    #region Events
    [Description("Clips were added to or removed from 'BinClips'")]
    public event EventHandler BinClipsChanged;
    [Description("Property 'CaretClip' modified")]
    public event EventHandler CaretClipChanged;
    [Description("The checked clips ('SelectedClips') changed")]
    public event EventHandler SelectedClipsChanged;
    [Description("A property of a clip in the bin changed; PropertyName tells which")]
    public event EventHandler<MediaClipEventArgs> ClipPropertyChanged;
    [Description("Veränderungszähler 'TouchCount' wurde erhöht")]
    public event EventHandler TouchCountChanged;

    public virtual void OnBinClipsChanged(EventArgs e)
    {
      if (this.BinClipsChanged != null)
        this.BinClipsChanged(this, e);
    }

    public virtual void OnCaretClipChanged(EventArgs e)
    {
      if (this.CaretClipChanged != null)
        this.CaretClipChanged(this, e);
    }

    public virtual void OnSelectedClipsChanged(EventArgs e)
    {
      if (this.SelectedClipsChanged != null)
        this.SelectedClipsChanged(this, e);
    }

    public virtual void OnClipPropertyChanged(MediaClipEventArgs e)
    {
      if (this.ClipPropertyChanged != null)
        this.ClipPropertyChanged(this, e);
    }

    public virtual void OnTouchCountChanged(EventArgs e)
    {
      if (this.TouchCountChanged != null)
        this.TouchCountChanged(this, e);
    }
    #endregion

    #region Properties
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public MediaClipCollection BinClips
    {
      get
      {
        return this.mBinClips;
      }
    }

    /// <summary>
    /// The checked clips, in the order of the bin.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IMediaClipCollection SelectedClips
    {
      get
      {
        return this.mSelectedClips;
      }
    }

    /// <summary>
    /// Only a clip of this bin, or null, can become the caret clip; another clip is ignored.
    /// Setting it opens the clip in CaretMediaService and loads its ranges into
    /// CaretMediaProperty.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public MediaClip CaretClip
    {
      get
      {
        return this.mCaretClip;
      }
      set
      {
        if (value != null && this.mBinClips.IndexOf(value) < 0)
          return;
        if (this.mCaretClip != value)
        {
          this.mCaretClip = value;
          UpdateCaretMedia(false);
          OnCaretClipChanged(EventArgs.Empty);
        }
      }
    }

    [Category("Behavior")]
    [DefaultValue(false)]
    public bool MultiSelectEnabled
    {
      get
      {
        return this.mMultiSelectEnabled;
      }
      set
      {
        this.mMultiSelectEnabled = value;
      }
    }

    /// <summary>
    /// False: a file that already stands in the bin is not added a second time; adding it again
    /// gives the clip that is there.
    /// </summary>
    [Category("Behavior")]
    [DefaultValue(false)]
    public bool AllowIdenticalFileNames
    {
      get
      {
        return this.mAllowIdenticalFileNames;
      }
      set
      {
        this.mAllowIdenticalFileNames = value;
      }
    }

    [Category("Linking")]
    [DefaultValue(null)]
    public MediaServiceComponent CaretMediaService
    {
      get
      {
        return this.mCaretMediaService;
      }
      set
      {
        if (this.mCaretMediaService != value)
        {
          this.mCaretMediaService = value;
          if (this.Initialized)
            UpdateCaretMedia(false);
        }
      }
    }

    /// <summary>
    /// Range edits made on the property component (cut and mark points of the standard level) are
    /// written back into the caret clip.
    /// </summary>
    [Category("Linking")]
    [DefaultValue(null)]
    public MediaPropertyComponent CaretMediaProperty
    {
      get
      {
        return this.mCaretMediaProperty;
      }
      set
      {
        if (this.mCaretMediaProperty != value)
        {
          if (this.mCaretMediaProperty != null)
          {
            this.mCaretMediaProperty.MediaRangeChanged -= new EventHandler(mCaretMediaProperty_RangeChanged);
            this.mCaretMediaProperty.MarkRangeChanged -= new EventHandler(mCaretMediaProperty_RangeChanged);
          }
          this.mCaretMediaProperty = value;
          if (this.mCaretMediaProperty != null)
          {
            this.mCaretMediaProperty.MediaRangeChanged += new EventHandler(mCaretMediaProperty_RangeChanged);
            this.mCaretMediaProperty.MarkRangeChanged += new EventHandler(mCaretMediaProperty_RangeChanged);
          }
        }
      }
    }

    /// <summary>
    /// The project manager whose projects hold this bin's clips; the bin only keeps the link.
    /// </summary>
    [Category("Linking")]
    [DefaultValue(null)]
    public melveLia.pProject.ProjectManagerComponent ProjectManager { get; set; }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public int TouchCount
    {
      get
      {
        return this.mTouchCount;
      }
    }
    #endregion

    #region Adding and removing
    /// <summary>
    /// Adds the file as a new clip. Gives the clip, the clip already standing for the file (see
    /// AllowIdenticalFileNames), or null when the file does not open as video.
    /// </summary>
    public MediaClip AddMedia(string fileName)
    {
      if (string.IsNullOrEmpty(fileName))
        return null;
      return AddClip(new MediaClip(fileName));
    }

    /// <summary>
    /// Adds each file (see AddMedia) and raises BinClipsChanged once. Gives the clips that stand in
    /// the bin for the files, without the refused ones.
    /// </summary>
    public MediaClip[] AddMediaRange(string[] fileNames)
    {
      List<MediaClip> added = new List<MediaClip>();
      if (fileNames == null)
        return added.ToArray();
      try
      {
        this.DisableNotifyCount++;
        foreach (string fileName in fileNames)
        {
          MediaClip clip = AddMedia(fileName);
          if (clip != null)
            added.Add(clip);
        }
      }
      finally
      {
        this.DisableNotifyCount--;
      }
      if (added.Count > 0)
        BinChanged();
      return added.ToArray();
    }

    /// <summary>
    /// Puts the clip into the bin after its file was opened to read the video stream (size, rate,
    /// duration). Gives the clip that stands in the bin for it, or null when the file does not
    /// open or has no video stream. The first clip of an empty bin becomes the caret clip.
    /// </summary>
    public MediaClip AddClip(MediaClip clip)
    {
      if (clip == null)
        return null;
      if (this.mBinClips.IndexOf(clip) >= 0)
        return clip;
      if (!this.mAllowIdenticalFileNames)
      {
        MediaClip existing = FindClipByFileName(clip.GetFullFileName());
        if (existing != null)
        {
          PerformUpdateClipStreamInfo(existing);
          return existing;
        }
      }
      if (!PerformUpdateClipStreamInfo(clip))
      {
        Medulla.VerboseWriteLine("MediaBinComponent: refused " + clip.FileName);
        return null;
      }
      this.mBinClips.Add(clip);
      HookClip(clip);
      if (clip.Selected)
        UpdateSelectedClips();
      BinChanged();
      if (this.mCaretClip == null)
        this.CaretClip = clip;
      return clip;
    }

    public bool RemoveClip(MediaClip clip)
    {
      int index = (clip == null) ? -1 : this.mBinClips.IndexOf(clip);
      if (index < 0)
        return false;
      UnhookClip(clip);
      this.mBinClips.RemoveAt(index);
      if (this.mCaretClip == clip)
      {
        // The caret moves to the clip that took the removed one's place, or to the new last clip.
        MediaClip next = null;
        if (this.mBinClips.Count > 0)
          next = this.mBinClips[Math.Min(index, this.mBinClips.Count - 1)];
        this.mCaretClip = null;
        this.CaretClip = next;
        if (next == null)
        {
          UpdateCaretMedia(false);
          OnCaretClipChanged(EventArgs.Empty);
        }
      }
      if (clip.Selected)
        UpdateSelectedClips();
      BinChanged();
      return true;
    }

    public void ClearBin()
    {
      bool hadSelected = this.mSelectedClips.Count > 0;
      foreach (MediaClip clip in this.mBinClips)
        UnhookClip(clip);
      bool hadClips = this.mBinClips.Count > 0;
      this.mBinClips.Clear();
      this.CaretClip = null;
      if (hadSelected)
        UpdateSelectedClips();
      if (hadClips)
        BinChanged();
    }

    public MediaClip FindClipByFileName(string fullFileName)
    {
      StringComparison cmp = (Path.DirectorySeparatorChar == '\\') ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
      foreach (MediaClip clip in this.mBinClips)
      {
        if (string.Equals(clip.GetFullFileName(), fullFileName, cmp))
          return clip;
      }
      return null;
    }
    #endregion

    #region Caret navigation
    /// <summary>
    /// The clip after the caret clip; the first clip when there is no caret clip; null at the end.
    /// </summary>
    public MediaClip GetNextOrFirstClip()
    {
      if (this.mBinClips.Count == 0)
        return null;
      int index = (this.mCaretClip == null) ? -1 : this.mBinClips.IndexOf(this.mCaretClip);
      if (index < 0)
        return this.mBinClips[0];
      return (index + 1 < this.mBinClips.Count) ? this.mBinClips[index + 1] : null;
    }

    /// <summary>
    /// The clip before the caret clip; the last clip when there is no caret clip; null at the
    /// start.
    /// </summary>
    public MediaClip GetPredOrLastClip()
    {
      if (this.mBinClips.Count == 0)
        return null;
      int index = (this.mCaretClip == null) ? -1 : this.mBinClips.IndexOf(this.mCaretClip);
      if (index < 0)
        return this.mBinClips[this.mBinClips.Count - 1];
      return (index > 0) ? this.mBinClips[index - 1] : null;
    }

    /// <summary>
    /// Moves the caret to the next clip (the first one without a caret). False when there was none
    /// to move to.
    /// </summary>
    public bool SelectNextOrFirstClip()
    {
      MediaClip clip = GetNextOrFirstClip();
      if (clip == null)
        return false;
      this.CaretClip = clip;
      return true;
    }

    public bool SelectPredOrFirstClip()
    {
      MediaClip clip = GetPredOrLastClip();
      if (clip == null)
        return false;
      this.CaretClip = clip;
      return true;
    }

    /// <summary>
    /// Opens the caret clip's file again, e.g. after it was analysed or rewritten.
    /// </summary>
    public void PerformUpdateCaretMedia()
    {
      UpdateCaretMedia(true);
    }
    #endregion

    #region Serialization
    /// <summary>
    /// Writes the clips as the enumeration ID_BinClips, one entry a clip, with the caret clip's ID
    /// in the enumeration's metas.
    /// </summary>
    public void SerializeBinClips(MedullaSerialization writer)
    {
      using (MedullaSerialization clips = new MedullaSerialization())
      {
        clips.CreateEnum(writer, MediaParam.ID_BinClips);
        if (this.mCaretClip != null)
        {
          using (ValueSetObject metas = clips.ObtainMetas())
          {
            metas.SetGuid(MediaParam.ID_ClipID, this.mCaretClip.GID);
          }
        }
        foreach (MediaClip clip in this.mBinClips)
        {
          clip.SerializeValue(clips, null);
          clips.CommitContinue();
        }
        clips.CommitFinished();
      }
    }

    /// <summary>
    /// Adds the stored clips to the bin. A missing file does not refuse a stored clip: it comes in
    /// as Offline. A clip whose ID is already in the bin gets a new one; info.ClipInfos maps each
    /// stored ID to the clip in the bin.
    /// </summary>
    public void DeserializeBinClips(MedullaSerialization reader, ImportMediaClipCollectionInfo info)
    {
      if (info == null)
        info = new ImportMediaClipCollectionInfo();
      bool added = false;
      MediaClip caret = null;
      using (MedullaSerialization clips = new MedullaSerialization())
      {
        if (!clips.OpenIfExist(reader, MediaParam.ID_BinClips))
          return;
        Guid caretID = Guid.Empty;
        using (ValueSetObject metas = clips.ObtainMetas())
        {
          if (metas.ContainsGuid(MediaParam.ID_ClipID))
            caretID = metas.GetGuid(MediaParam.ID_ClipID);
        }
        int size = clips.GetCount();
        for (int i = 0; i < size; i++)
        {
          clips.Select(i);
          MediaClip clip = new MediaClip();
          clip.DeserializeValue(clips);
          Guid storedID = clip.GID;
          if (this.mBinClips.FindByID(storedID) != null)
            clip.GID = Guid.NewGuid();
          PerformUpdateClipStreamInfo(clip);
          this.mBinClips.Add(clip);
          HookClip(clip);
          info.ClipInfos[storedID] = clip;
          if (storedID == caretID)
            caret = clip;
          added = true;
        }
      }
      if (added)
      {
        UpdateSelectedClips();
        BinChanged();
        if (info.SetCaretClip && caret != null)
          this.CaretClip = caret;
      }
    }

    /// <summary>
    /// Opens the clip's file again to take its video stream (size, rate, duration); the media is
    /// closed again at once. The clip's status tells the outcome: Ready, Offline when the file is
    /// missing, Error when it does not open as video.
    /// </summary>
    public static bool PerformUpdateClipStreamInfo(MediaClip clip)
    {
      ISuperMedia media = null;
      try
      {
        media = MediaServiceComponent.DirectOpenMedia(clip, false);
        if (media != null && media.VideoStreamInf != null)
        {
          clip.VideoStreamInf = media.VideoStreamInf;
          clip.Status = MediaClip.StatusType.Ready;
          return true;
        }
      }
      catch (Exception ex)
      {
        Medulla.VerboseWriteLine("MediaBinComponent: " + clip.FileName + " " + ex.Message);
      }
      finally
      {
        if (media != null)
          media.Close();
      }
      clip.Status = File.Exists(clip.GetFullFileName()) || Directory.Exists(clip.GetFullFileName()) ? MediaClip.StatusType.Error : MediaClip.StatusType.Offline;
      return false;
    }
    #endregion

    #region Private
    /// <summary>
    /// Opens the caret clip in CaretMediaService (unless it is loaded there already and reload is
    /// false) and loads its stream and ranges into CaretMediaProperty.
    /// </summary>
    private void UpdateCaretMedia(bool reload)
    {
      MediaClip clip = this.mCaretClip;
      try
      {
        this.UpdatingCaretCount++;
        if (this.mCaretMediaService != null)
        {
          if (clip == null)
          {
            this.mCaretMediaService.Close();
          }
          else if (reload || !this.mCaretMediaService.IsClipLoaded(clip))
          {
            MediaClip.StatusType status = this.mCaretMediaService.OpenFromFileName(clip);
            clip.Status = status;
            if (status == MediaClip.StatusType.Ready && this.mCaretMediaService.Media != null)
              clip.VideoStreamInf = this.mCaretMediaService.Media.VideoStreamInf;
          }
        }
        if (this.mCaretMediaProperty != null && clip != null && clip.VideoStreamInf != null)
        {
          this.mCaretMediaProperty.CompactSetup(clip.VideoStreamInf, clip.OffsetTimeCode,
            clip.CutInTimeCode, clip.CutOutTimeCode, clip.MarkInTimeCode, clip.MarkOutTimeCode);
        }
      }
      finally
      {
        this.UpdatingCaretCount--;
      }
    }

    private void mCaretMediaProperty_RangeChanged(object sender, EventArgs e)
    {
      if (this.UpdatingCaretCount != 0 || this.mCaretClip == null)
        return;
      MediaPropertyComponent.TimeLevel level = this.mCaretMediaProperty.StdLevel;
      this.mCaretClip.SetCutInOut(level.CutInTimeCode, level.CutOutTimeCode);
      this.mCaretClip.SetMarkInOut(level.MarkInTimeCode, level.MarkOutTimeCode);
    }

    private void UpdateSelectedClips()
    {
      List<MediaClip> selected = new List<MediaClip>();
      foreach (MediaClip clip in this.mBinClips)
      {
        if (clip.Selected)
          selected.Add(clip);
      }
      bool same = selected.Count == this.mSelectedClips.Count;
      for (int i = 0; same && i < selected.Count; i++)
        same = selected[i] == this.mSelectedClips[i];
      if (same)
        return;
      this.mSelectedClips.Clear();
      foreach (MediaClip clip in selected)
        this.mSelectedClips.Add(clip);
      OnSelectedClipsChanged(EventArgs.Empty);
    }

    private void BinChanged()
    {
      if (this.DisableNotifyCount != 0)
        return;
      OnBinClipsChanged(EventArgs.Empty);
      Touch();
    }

    private void Touch()
    {
      this.mTouchCount++;
      OnTouchCountChanged(EventArgs.Empty);
    }

    private void HookClip(MediaClip clip)
    {
      clip.FileNameChanged += new EventHandler(Clip_FileNameChanged);
      clip.VideoStreamChanged += new EventHandler(Clip_VideoStreamChanged);
      clip.TimeRangeChanged += new EventHandler(Clip_TimeRangeChanged);
      clip.MarkRangeChanged += new EventHandler(Clip_MarkRangeChanged);
      clip.SelectedChanged += new EventHandler(Clip_SelectedChanged);
      clip.StatusChanged += new EventHandler(Clip_StatusChanged);
      clip.OffsetTimeCodeChanged += new EventHandler(Clip_OffsetTimeCodeChanged);
      clip.CryptChanged += new EventHandler(Clip_CryptChanged);
      clip.PropertiesChanged += new EventHandler(Clip_PropertiesChanged);
      clip.PartsChanged += new EventHandler(Clip_PartsChanged);
      clip.TouchCountChanged += new EventHandler(Clip_TouchCountChanged);
    }

    private void UnhookClip(MediaClip clip)
    {
      clip.FileNameChanged -= new EventHandler(Clip_FileNameChanged);
      clip.VideoStreamChanged -= new EventHandler(Clip_VideoStreamChanged);
      clip.TimeRangeChanged -= new EventHandler(Clip_TimeRangeChanged);
      clip.MarkRangeChanged -= new EventHandler(Clip_MarkRangeChanged);
      clip.SelectedChanged -= new EventHandler(Clip_SelectedChanged);
      clip.StatusChanged -= new EventHandler(Clip_StatusChanged);
      clip.OffsetTimeCodeChanged -= new EventHandler(Clip_OffsetTimeCodeChanged);
      clip.CryptChanged -= new EventHandler(Clip_CryptChanged);
      clip.PropertiesChanged -= new EventHandler(Clip_PropertiesChanged);
      clip.PartsChanged -= new EventHandler(Clip_PartsChanged);
      clip.TouchCountChanged -= new EventHandler(Clip_TouchCountChanged);
    }

    private void Clip_FileNameChanged(object sender, EventArgs e)
    {
      OnClipPropertyChanged(new MediaClipEventArgs((MediaClip)sender, "FileName"));
    }

    private void Clip_VideoStreamChanged(object sender, EventArgs e)
    {
      OnClipPropertyChanged(new MediaClipEventArgs((MediaClip)sender, "VideoStream"));
    }

    private void Clip_TimeRangeChanged(object sender, EventArgs e)
    {
      OnClipPropertyChanged(new MediaClipEventArgs((MediaClip)sender, "TimeRange"));
    }

    private void Clip_MarkRangeChanged(object sender, EventArgs e)
    {
      OnClipPropertyChanged(new MediaClipEventArgs((MediaClip)sender, "MarkRange"));
    }

    private void Clip_SelectedChanged(object sender, EventArgs e)
    {
      UpdateSelectedClips();
      OnClipPropertyChanged(new MediaClipEventArgs((MediaClip)sender, "Selected"));
    }

    private void Clip_StatusChanged(object sender, EventArgs e)
    {
      OnClipPropertyChanged(new MediaClipEventArgs((MediaClip)sender, "Status"));
    }

    private void Clip_OffsetTimeCodeChanged(object sender, EventArgs e)
    {
      OnClipPropertyChanged(new MediaClipEventArgs((MediaClip)sender, "OffsetTimeCode"));
    }

    private void Clip_CryptChanged(object sender, EventArgs e)
    {
      OnClipPropertyChanged(new MediaClipEventArgs((MediaClip)sender, "Crypt"));
    }

    private void Clip_PropertiesChanged(object sender, EventArgs e)
    {
      OnClipPropertyChanged(new MediaClipEventArgs((MediaClip)sender, "Properties"));
    }

    private void Clip_PartsChanged(object sender, EventArgs e)
    {
      OnClipPropertyChanged(new MediaClipEventArgs((MediaClip)sender, "Parts"));
    }

    private void Clip_TouchCountChanged(object sender, EventArgs e)
    {
      Touch();
    }
    #endregion

    #region Fields
    private IContainer components;
    private bool Initialized = true;
    private int DisableNotifyCount = 0;
    private int UpdatingCaretCount = 0;
    private int mTouchCount = 0;
    private readonly MediaClipCollection mBinClips = new MediaClipCollection();
    private readonly MediaClipCollection mSelectedClips = new MediaClipCollection();
    private MediaClip mCaretClip = null;
    private bool mMultiSelectEnabled = false;
    private bool mAllowIdenticalFileNames = false;
    private MediaServiceComponent mCaretMediaService = null;
    private MediaPropertyComponent mCaretMediaProperty = null;
    #endregion
  }
}
