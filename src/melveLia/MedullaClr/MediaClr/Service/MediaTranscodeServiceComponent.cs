/*
 * Runs a batch over the clips currently selected in a linked bin, one small step at a time from a
 * Windows Forms timer, so no single call blocks for long. Start copies the clip list, resets the
 * run state, may ask a handler for one transcoder for the whole run, and starts the timer. Each
 * tick calls Step repeatedly. Step begins a clip by raising CreateClipTranscoder, advances the
 * pre-action and then the transcoder, and closes the clip through EndClip. Finish stops the timer,
 * closes any whole-run transcoder and raises the status, progress and end events. Independently of
 * runs, the linking setters and Relink keep a subscription on the source bin, so
 * SourceClipsChanged and TranscodeRequiredClipCount follow selection and export changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using melveLia.MedullaClr;

namespace melveLia.MedullaClr.MediaClr.Service
{
  /// <summary>
  /// Runs an export (or, with WriteOutputFile false, a pass over the clips without output, e.g. an
  /// analysis) over the checked clips of a bin. Start takes the clips; a timer then steps, clip by
  /// clip, through the pre-action and the transcoder that CreateClipTranscoder hands out (without
  /// a handler: a MediaClipTranscoder, which writes through the media engine's transcoder). An
  /// exported clip goes into the target bin and is recorded in ExportBinService. Stop ends a run
  /// early. BeginTranscoding and EndTranscoding enclose every run.
  /// Unregistered (TryoutMode, which only an activation can clear), the exported files are named
  /// with TryoutFileNameExtension.
  /// </summary>
  [DefaultEvent("EndTranscoding")]
  [Description("Media-Transcode-Service")]
  [ToolboxItem(true)]
  public class MediaTranscodeServiceComponent : Component, ISupportInitialize
  {
    /// <summary>
    /// Idle holds only until the first Start; nothing sets it back, so after a run the status stays
    /// Finished, Aborted or Error until the next Start.
    /// </summary>
    public enum ProcessStatus
    {
      Idle,
      Processing,
      Finished,
      Aborted,
      Error,
    }

    /// <summary>
    /// None outside a run. VideoAnalyzing while a pre-action runs or when WriteOutputFile is false.
    /// ExportConvert while the transcoder writes.
    /// </summary>
    public enum ProcessingType
    {
      None,
      ExportConvert,
      VideoAnalyzing,
    }

    /// <summary>
    /// Which bin a side is taken from: the source or the target bin. Target clips linked to Source
    /// are the source clips themselves (nothing new is made).
    /// </summary>
    public enum BinClipsLinking
    {
      Source,
      Target,
    }

    #region Event args
    /// <summary>
    /// Built once per clip in BeginClip. When the handler sets no Transcoder, the service builds
    /// its default transcoder from e.Settings rather than from its own Settings, so the handler can
    /// adjust the settings object it receives for that clip.
    /// </summary>
    public class CreateClipTranscoderEventArgs : EventArgs
    {
      public CreateClipTranscoderEventArgs(MediaClip sourceClip, MediaClip targetClip, MediaEncodeSettings settings, bool tryoutMode, MediaClipMonolithicTranscoder monolithicTranscoder)
      {
        this.SourceClip = sourceClip;
        this.TargetClip = targetClip;
        this.Settings = settings;
        this.TryoutMode = tryoutMode;
        this.MonolithicTranscoder = monolithicTranscoder;
      }

      public MediaClip SourceClip { get; private set; }

      public MediaClip TargetClip { get; private set; }

      public MediaEncodeSettings Settings { get; private set; }

      public bool TryoutMode { get; private set; }

      /// <summary>
      /// The whole-run transcoder a CreateMonolithicTranscoder handler supplied at Start, or null.
      /// It is passed on unchanged to the default MediaClipTranscoder.
      /// </summary>
      public MediaClipMonolithicTranscoder MonolithicTranscoder { get; private set; }

      /// <summary>
      /// Set by the handler; null leaves the service's own transcoder in place.
      /// </summary>
      public MediaClipTranscoder Transcoder { get; set; }

      /// <summary>
      /// Work to run before the transcoder (optional).
      /// </summary>
      public MediaClipTranscoderExtraAction PreAction { get; set; }
    }

    /// <summary>
    /// Raised at most once per run, from BeginMonolithic, and only when Monolithic and
    /// WriteOutputFile are both true at Start. The target name is derived from the first clip of
    /// the run.
    /// </summary>
    public class CreateMonolithicTranscoderEventArgs : EventArgs
    {
      public CreateMonolithicTranscoderEventArgs(MediaClip targetClip, MediaClip[] sourceClips, MediaEncodeSettings settings, bool tryoutMode)
      {
        this.TargetClip = targetClip;
        this.SourceClips = sourceClips;
        this.Settings = settings;
        this.TryoutMode = tryoutMode;
      }

      public MediaClip TargetClip { get; private set; }

      /// <summary>
      /// A new array made by ToArray from the run's clip list, in run order.
      /// </summary>
      public MediaClip[] SourceClips { get; private set; }

      public MediaEncodeSettings Settings { get; private set; }

      public bool TryoutMode { get; private set; }

      /// <summary>
      /// Set by the handler; without one the clips are exported one file each.
      /// </summary>
      public MediaClipMonolithicTranscoder Transcoder { get; set; }
    }

    /// <summary>
    /// Raised from EndClip whenever an active clip is closed, aborted ones included. Succeeded is
    /// also false when an export reported completion but no file exists. TargetClip is the clip the
    /// target bin returned when the file was added, otherwise the clip built in BeginClip.
    /// </summary>
    public class FinishedClipTranscoderEventArgs : EventArgs
    {
      public FinishedClipTranscoderEventArgs(MediaClip sourceClip, MediaClip targetClip, bool succeeded)
      {
        this.SourceClip = sourceClip;
        this.TargetClip = targetClip;
        this.Succeeded = succeeded;
      }

      public MediaClip SourceClip { get; private set; }

      public MediaClip TargetClip { get; private set; }

      public bool Succeeded { get; private set; }
    }
    #endregion

    public MediaTranscodeServiceComponent()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Adding the component to the container means that disposing the container disposes this
    /// component too.
    /// </summary>
    public MediaTranscodeServiceComponent(IContainer container)
    {
      container.Add(this);
      InitializeComponent();
    }

    /// <summary>
    /// The timer belongs to the private container, so Dispose releases it with the container. Each
    /// tick fires about 10 ms after the previous one and then works for up to about 40 ms (see
    /// stepTimer_Tick).
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new Container();
      this.stepTimer = new System.Windows.Forms.Timer(this.components);
      this.stepTimer.Interval = 10;
      this.stepTimer.Tick += new EventHandler(stepTimer_Tick);
    }

    /// <summary>
    /// If a run is still going, the stop flag is set and one Step runs. That Step closes the active
    /// clip and finishes with Aborted, raising the end events while the links are still in place.
    /// Setting the link properties to null goes through their setters, which unsubscribe from the
    /// export service and, through Relink, from the hooked bin.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (this.mStatus == ProcessStatus.Processing)
        {
          this.mStopRequested = true;
          Step();
        }
        this.ExportBinService = null;
        this.SourceMediaBin = null;
        this.TargetMediaBin = null;
        if (this.components != null)
          this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// While Initialized is false, Start does not save the settings.
    /// </summary>
    public void BeginInit()
    {
      this.Initialized = false;
    }

    /// <summary>
    /// Loads the last used export settings when AutoLoadPersistentSettings asks for it.
    /// </summary>
    public void EndInit()
    {
      this.Initialized = true;
      // Skipped in the designer and when the persistent environment cannot be read.
      if (this.mAutoLoadPersistentSettings && !DesignMode && !Medulla.IsInDesigner && Medulla.EnvReadable)
        LoadSettings();
      // Relinks once more after initialization, so the hooked bin, SourceClipsChanged and the
      // required count match the final property values.
      Relink();
    }

    #region Events
    public event EventHandler BeginTranscoding;
    public event EventHandler EndTranscoding;
    public event EventHandler<CreateClipTranscoderEventArgs> CreateClipTranscoder;
    public event EventHandler<CreateMonolithicTranscoderEventArgs> CreateMonolithicTranscoder;
    public event EventHandler<FinishedClipTranscoderEventArgs> FinishedClipTranscoder;
    [Description("Status, processing type or current clip changed")]
    public event EventHandler StatusChanged;
    public event EventHandler ProgressChanged;
    [Description("Property 'SourceClips' modified")]
    public event EventHandler SourceClipsChanged;
    [Description("Property 'TranscodeRequiredClipCount' modified")]
    public event EventHandler TranscodeRequiredClipCountChanged;

    /// <summary>
    /// Each On method raises its event only when a handler is attached. They are public and
    /// virtual, so subclasses can override how the events are raised.
    /// </summary>
    public virtual void OnBeginTranscoding(EventArgs e)
    {
      if (this.BeginTranscoding != null)
        this.BeginTranscoding(this, e);
    }

    public virtual void OnEndTranscoding(EventArgs e)
    {
      if (this.EndTranscoding != null)
        this.EndTranscoding(this, e);
    }

    public virtual void OnCreateClipTranscoder(CreateClipTranscoderEventArgs e)
    {
      if (this.CreateClipTranscoder != null)
        this.CreateClipTranscoder(this, e);
    }

    public virtual void OnCreateMonolithicTranscoder(CreateMonolithicTranscoderEventArgs e)
    {
      if (this.CreateMonolithicTranscoder != null)
        this.CreateMonolithicTranscoder(this, e);
    }

    public virtual void OnFinishedClipTranscoder(FinishedClipTranscoderEventArgs e)
    {
      if (this.FinishedClipTranscoder != null)
        this.FinishedClipTranscoder(this, e);
    }

    public virtual void OnStatusChanged(EventArgs e)
    {
      if (this.StatusChanged != null)
        this.StatusChanged(this, e);
    }

    public virtual void OnProgressChanged(EventArgs e)
    {
      if (this.ProgressChanged != null)
        this.ProgressChanged(this, e);
    }

    public virtual void OnSourceClipsChanged(EventArgs e)
    {
      if (this.SourceClipsChanged != null)
        this.SourceClipsChanged(this, e);
    }

    public virtual void OnTranscodeRequiredClipCountChanged(EventArgs e)
    {
      if (this.TranscodeRequiredClipCountChanged != null)
        this.TranscodeRequiredClipCountChanged(this, e);
    }
    #endregion

    #region Linking
    [Category("Linking")]
    [DefaultValue(null)]
    public MediaExportBinServiceComponent ExportBinService
    {
      get
      {
        return this.mExportBinService;
      }
      set
      {
        // Moves both subscriptions from the old service to the new one. Removing with a new
        // delegate works because delegates compare equal by target and method. A change of the
        // service's source clips triggers a full Relink; a change of its exports only recounts.
        if (this.mExportBinService != value)
        {
          if (this.mExportBinService != null)
          {
            this.mExportBinService.SourceClipsChanged -= new EventHandler(Linked_Changed);
            this.mExportBinService.ExportedClipsChanged -= new EventHandler(Required_Changed);
          }
          this.mExportBinService = value;
          if (this.mExportBinService != null)
          {
            this.mExportBinService.SourceClipsChanged += new EventHandler(Linked_Changed);
            this.mExportBinService.ExportedClipsChanged += new EventHandler(Required_Changed);
          }
          Relink();
        }
      }
    }

    /// <summary>
    /// Kept for the views that show the media being processed; the service itself opens the clips
    /// through their transcoders.
    /// </summary>
    [Category("Linking")]
    [DefaultValue(null)]
    public MediaServiceComponent MediaService { get; set; }

    /// <summary>
    /// The source bin; without it, the one of ExportBinService.
    /// </summary>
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
        // Assigning the same bin again causes no Relink and no events.
        if (this.mSourceMediaBin != value)
        {
          this.mSourceMediaBin = value;
          Relink();
        }
      }
    }

    /// <summary>
    /// The target bin; without it, the one of ExportBinService.
    /// </summary>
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
          this.mTargetMediaBin = value;
          Relink();
        }
      }
    }

    [Category("Linking")]
    [DefaultValue(BinClipsLinking.Source)]
    public BinClipsLinking SourceClipsLinkedTo
    {
      get
      {
        return this.mSourceClipsLinkedTo;
      }
      set
      {
        // With Target, a run takes the selected clips of the target bin instead of the source bin.
        if (this.mSourceClipsLinkedTo != value)
        {
          this.mSourceClipsLinkedTo = value;
          Relink();
        }
      }
    }

    [Category("Linking")]
    [DefaultValue(BinClipsLinking.Target)]
    public BinClipsLinking TargetClipsLinkedTo
    {
      get
      {
        return this.mTargetClipsLinkedTo;
      }
      // No Relink is needed here, because only BeginClip reads this value. With Source, each
      // target is the source clip itself, so EndClip neither adds a file to a bin nor records an
      // export.
      set
      {
        this.mTargetClipsLinkedTo = value;
      }
    }

    /// <summary>
    /// The clips a run takes: the checked clips of the bin SourceClipsLinkedTo names.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IMediaClipCollection SourceClips
    {
      get
      {
        MediaBinComponent bin = LinkedBin(this.mSourceClipsLinkedTo);
        // Null when no bin resolves for the chosen side; Start then refuses to run.
        return (bin == null) ? null : bin.SelectedClips;
      }
    }

    /// <summary>
    /// How many of SourceClips have no up-to-date export (see
    /// MediaExportBinServiceComponent.IsExportRequired); all of them without ExportBinService.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public int TranscodeRequiredClipCount
    {
      // A cached value kept by UpdateRequiredCount; reading it does not recount.
      get
      {
        return this.mTranscodeRequiredClipCount;
      }
    }
    #endregion

    #region Settings
    /// <summary>
    /// Appended to the name of an exported file ("clip_Export.mp4").
    /// </summary>
    [Category("Behavior")]
    [DefaultValue("Export")]
    public string NewFileNameExtension
    {
      get
      {
        return this.mNewFileNameExtension;
      }
      // Null or empty leaves out the underscore part of the name entirely (see
      // MakeTargetFileName).
      set
      {
        this.mNewFileNameExtension = value;
      }
    }

    /// <summary>
    /// Marks the files exported in TryoutMode ("clip_Export.tryout.mp4").
    /// </summary>
    [Category("Behavior")]
    [DefaultValue("tryout")]
    public string TryoutFileNameExtension
    {
      get
      {
        return this.mTryoutFileNameExtension;
      }
      // Used only while TryoutMode is true; null or empty leaves out the dotted part.
      set
      {
        this.mTryoutFileNameExtension = value;
      }
    }

    /// <summary>
    /// The program runs unregistered, so exports are tryout exports; only an activation could
    /// clear this.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool TryoutMode
    {
      get
      {
        return this.mTryoutMode;
      }
      // Read per clip by BeginClip and per run by BeginMonolithic, and passed to every transcoder
      // and to the event args. It also decides the file-name marker.
      set
      {
        this.mTryoutMode = value;
      }
    }

    /// <summary>
    /// False: a run makes no files (e.g. an analysis pass); only the pre-actions run.
    /// </summary>
    [Category("Behavior")]
    [DefaultValue(true)]
    public bool WriteOutputFile
    {
      get
      {
        return this.mWriteOutputFile;
      }
      // False also makes every target the source clip itself and stops Step from advancing any
      // transcoder, even one a handler supplied. No default or whole-run transcoder is created.
      set
      {
        this.mWriteOutputFile = value;
      }
    }

    [Category("Behavior")]
    [DefaultValue(true)]
    public bool AutoLoadPersistentSettings
    {
      get
      {
        return this.mAutoLoadPersistentSettings;
      }
      set
      {
        this.mAutoLoadPersistentSettings = value;
      }
    }

    /// <summary>
    /// All clips of a run into one file (needs a CreateMonolithicTranscoder handler).
    /// </summary>
    [Category("Behavior")]
    [DefaultValue(false)]
    public bool Monolithic { get; set; }

    /// <summary>
    /// Folder of the exported files; empty: beside each source file.
    /// </summary>
    [Category("Behavior")]
    [DefaultValue("")]
    public string TargetFolder
    {
      get
      {
        return this.mTargetFolder;
      }
      set
      {
        // Null is stored as empty, so MakeTargetFileName and SaveSettings never see null.
        this.mTargetFolder = value ?? "";
      }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public MediaEncodeSettings Settings
    {
      get
      {
        return this.mSettings;
      }
      set
      {
        // Null is replaced with default settings, so Profile and the run can use mSettings without
        // a null check.
        this.mSettings = value ?? new MediaEncodeSettings();
      }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Guid Profile
    {
      get
      {
        // Reads and writes through the current Settings object, so assigning a new Settings object
        // also replaces the profile.
        return this.mSettings.EncodeProfile;
      }
      set
      {
        this.mSettings.EncodeProfile = value;
      }
    }

    public static string EncodeProfileText(Guid profile)
    {
      // Any profile other than the low and the high one, Guid.Empty included, maps to the
      // medium-quality text.
      if (profile == MediaParam.MediaObjectValue_EncodeProfile_NormalLow)
        return Localize.Standard_LowQuality_C74C8842506247BD840D95E9C2B2075D;
      if (profile == MediaParam.MediaObjectValue_EncodeProfile_NormalHigh)
        return Localize.Standard_HighQuality_074B26CD97A44023876F732DEF026EDD;
      return Localize.Standard_MediumQuality_9BA9CEBC4A184EB888E776F086FCAE52;
    }

    /// <summary>
    /// Reads the export settings stored by SaveSettings; what is not stored stays.
    /// </summary>
    public void LoadSettings()
    {
      using (ValueSet env = Medulla.PersistentEnvarc())
      {
        // Without a stored set, nothing changes.
        if (!env.ContainsValueSet(ID_TranscodeSettings))
          return;
        using (ValueSet values = env.GetValueSet(ID_TranscodeSettings))
        {
          // The encode settings are read first. TargetFolder and Monolithic change only when their
          // keys are present, so a store that lacks them keeps the current values.
          this.mSettings.DeserializeValue(values);
          if (values.ContainsString(ID_TargetFolder))
            this.TargetFolder = values.GetString(ID_TargetFolder);
          if (values.ContainsBool(ID_Monolithic))
            this.Monolithic = values.GetBool(ID_Monolithic);
        }
      }
    }

    /// <summary>
    /// Keeps the export settings among the stored settings (written out with them).
    /// </summary>
    public void SaveSettings()
    {
      using (ValueSet env = Medulla.PersistentEnvarc())
      using (ValueSetObject values = new ValueSetObject())
      {
        // The set is created before any value is written into it; it is then stored under
        // ID_TranscodeSettings in the persistent environment.
        values.Create();
        this.mSettings.SerializeValue(values);
        values.SetString(ID_TargetFolder, this.mTargetFolder);
        values.SetBool(ID_Monolithic, this.Monolithic);
        env.SetValueSet(ID_TranscodeSettings, values);
      }
    }
    #endregion

    #region Run state
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ProcessStatus CurrentStatus
    {
      get
      {
        return this.mStatus;
      }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ProcessingType CurrentProcessingType
    {
      get
      {
        return this.mProcessingType;
      }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public MediaClip CurrentTranscodingSourceClip { get; private set; }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public MediaClip CurrentTranscodingTargetClip { get; private set; }

    /// <summary>
    /// Share of the whole run done, 0..1.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public float ProgressTotal { get; private set; }

    /// <summary>
    /// Share of the current clip's current step (pre-action or transcoder) done, 0..1.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public float ProgressLocal { get; private set; }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public int ProgressCurrentClipNumber { get; private set; }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public int ProgressTotalClipCount { get; private set; }

    /// <summary>
    /// The errors of the last run, one line a clip; empty when every clip went through.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string ErrorText
    {
      get
      {
        return this.mErrorText;
      }
    }
    #endregion

    #region Start / Stop
    /// <summary>
    /// Starts a run over SourceClips. False (and no run) while a run is going on or when there is
    /// no clip to take.
    /// </summary>
    public bool Start()
    {
      if (this.mStatus == ProcessStatus.Processing)
        return false;
      IMediaClipCollection clips = this.SourceClips;
      if (clips == null || clips.Count == 0)
        return false;
      // The selection is copied into a new list, so selection changes in the bin during the run do
      // not alter the job.
      this.mJobClips = new List<MediaClip>(clips);
      this.mJobIndex = 0;
      this.mClipActive = false;
      this.mStopRequested = false;
      this.mErrorText = "";
      // Reserved names apply only within one run; a new run may reuse names from earlier runs.
      this.mUsedTargetNames.Clear();
      this.CurrentTranscodingSourceClip = null;
      this.CurrentTranscodingTargetClip = null;
      this.ProgressTotal = 0f;
      this.ProgressLocal = 0f;
      this.ProgressCurrentClipNumber = 0;
      // Fixed for the whole run; UpdateTotalProgress divides by it.
      this.ProgressTotalClipCount = this.mJobClips.Count;
      this.mStatus = ProcessStatus.Processing;
      this.mProcessingType = this.mWriteOutputFile ? ProcessingType.ExportConvert : ProcessingType.VideoAnalyzing;
      // Settings are saved only for runs that write files, and only outside designer
      // initialization.
      if (this.mWriteOutputFile && this.Initialized && Medulla.EnvReadable)
        SaveSettings();
      OnBeginTranscoding(EventArgs.Empty);
      OnStatusChanged(EventArgs.Empty);
      // If setting up the whole-run transcoder fails, the run ends at once with Error. True is
      // still returned, because a run did start and Finish has already raised EndTranscoding.
      try
      {
        if (this.Monolithic && this.mWriteOutputFile)
          BeginMonolithic();
      }
      catch (Exception ex)
      {
        AddError(null, ex);
        Finish(ProcessStatus.Error);
        return true;
      }
      // Start returns before any clip is touched; all clip work happens in timer ticks.
      this.stepTimer.Start();
      return true;
    }

    /// <summary>
    /// Asks a running run to end; the current transcoder is told at once, the run ends with the
    /// next step (status Aborted).
    /// </summary>
    public void Stop()
    {
      if (this.mStatus != ProcessStatus.Processing)
        return;
      // The flag is checked at the start of the next Step, which closes the clip and finishes with
      // Aborted. EndClip then calls Abort a second time, because the clip is closed as failed.
      this.mStopRequested = true;
      if (this.mTranscoder != null)
        this.mTranscoder.Abort();
    }
    #endregion

    #region Private: stepping
    private void stepTimer_Tick(object sender, EventArgs e)
    {
      // Keeps calling Step until about 40 ms have passed, the run ends, or Step returns false. The
      // rest waits for the next tick. A single long Step can exceed the budget. For example, steps
      // of about 5 ms give roughly eight steps per tick.
      Stopwatch watch = Stopwatch.StartNew();
      while (this.mStatus == ProcessStatus.Processing && watch.ElapsedMilliseconds < 40)
      {
        if (!Step())
          break;
      }
    }

    /// <summary>
    /// One piece of work. False when the step waits (the transcoder works on in the background) or
    /// the run ended.
    /// </summary>
    private bool Step()
    {
      if (this.mStatus != ProcessStatus.Processing)
        return false;
      // Checked before anything else, so a stop also takes effect between clips. In that case
      // EndClip returns at once, because no clip is active.
      if (this.mStopRequested)
      {
        EndClip(false);
        Finish(ProcessStatus.Aborted);
        return false;
      }
      if (!this.mClipActive)
      {
        if (this.mJobIndex >= this.mJobClips.Count)
        {
          // One failed clip is enough to make the whole run end as Error, even if later clips
          // succeed.
          Finish(this.mErrorText.Length == 0 ? ProcessStatus.Finished : ProcessStatus.Error);
          return false;
        }
        // A failure while beginning a clip is recorded under that clip. EndClip(false) closes the
        // clip and advances the index, and returning true lets the same tick move on to the next
        // clip.
        try
        {
          BeginClip(this.mJobClips[this.mJobIndex]);
        }
        catch (Exception ex)
        {
          AddError(this.mJobClips[this.mJobIndex], ex);
          EndClip(false);
        }
        return true;
      }
      bool more = true;
      try
      {
        // The pre-action runs to its end before the transcoder gets its first MoveNext.
        if (this.mPreAction != null)
        {
          more = this.mPreAction.MoveNext();
          this.ProgressLocal = Clamp01(this.mPreAction.Progress);
          if (!more)
          {
            // Released in the same order EndClip uses: PrvDispose first, then Dispose.
            this.mPreAction.PrvDispose();
            this.mPreAction.Dispose();
            this.mPreAction = null;
            SetProcessingType(this.mWriteOutputFile ? ProcessingType.ExportConvert : ProcessingType.VideoAnalyzing);
            // Without a transcoder, or when no output is written, the clip succeeds right after
            // its pre-action.
            more = this.mTranscoder != null && this.mWriteOutputFile;
            if (!more)
              EndClip(true);
          }
        }
        else if (this.mTranscoder != null && this.mWriteOutputFile)
        {
          more = this.mTranscoder.MoveNext();
          this.ProgressLocal = Clamp01(this.mTranscoder.Progress);
          if (!more)
            EndClip(true);
        }
        else
        {
          // Neither a pre-action nor output to write, for example an analysis run whose handler
          // set no pre-action: the clip succeeds without doing any work.
          more = false;
          EndClip(true);
        }
      }
      catch (Exception ex)
      {
        // Any exception from MoveNext or from EndClip counts as a failure of the current clip. If
        // EndClip itself threw, its finally block has already cleared mClipActive, so this second
        // EndClip returns at once.
        AddError(this.CurrentTranscodingSourceClip, ex);
        EndClip(false);
      }
      UpdateTotalProgress();
      // True keeps the tick's loop going. Once a clip has closed, mClipActive is false, so the
      // next clip can begin within the same tick.
      return more || !this.mClipActive;
    }

    private void BeginClip(MediaClip source)
    {
      // A new target with a generated file name is made only when output is written into the
      // target side; otherwise the source clip is its own target.
      MediaClip target = source;
      if (this.mWriteOutputFile && this.mTargetClipsLinkedTo == BinClipsLinking.Target)
        target = new MediaClip(MakeTargetFileName(source));
      // Set before the handler is raised, so if the handler throws, Step's EndClip(false) still
      // closes the clip and advances the index.
      this.mClipActive = true;
      this.CurrentTranscodingSourceClip = source;
      this.CurrentTranscodingTargetClip = target;
      // One-based, for display; mJobIndex stays zero-based.
      this.ProgressCurrentClipNumber = this.mJobIndex + 1;
      this.ProgressLocal = 0f;
      CreateClipTranscoderEventArgs e = new CreateClipTranscoderEventArgs(source, target, this.mSettings.Clone(), this.mTryoutMode, this.mMonolithic);
      OnCreateClipTranscoder(e);
      this.mPreAction = e.PreAction;
      this.mTranscoder = e.Transcoder;
      // A default transcoder is made only when the handler set none and output is written. A
      // handler's transcoder in a run without output is never advanced, only disposed by EndClip.
      if (this.mTranscoder == null && this.mWriteOutputFile)
        this.mTranscoder = new MediaClipTranscoder(source, target, e.Settings, this.mTryoutMode, this.mMonolithic);
      this.mProcessingType = (this.mPreAction != null || !this.mWriteOutputFile) ? ProcessingType.VideoAnalyzing : ProcessingType.ExportConvert;
      OnStatusChanged(EventArgs.Empty);
    }

    /// <summary>
    /// Closes the current clip. A file that a finished export made goes into the target bin and
    /// is recorded as the source clip's export.
    /// </summary>
    private void EndClip(bool succeeded)
    {
      // The guard makes repeated calls harmless, which Step relies on after a failed EndClip.
      if (!this.mClipActive)
        return;
      MediaClip source = this.CurrentTranscodingSourceClip;
      MediaClip target = this.CurrentTranscodingTargetClip;
      try
      {
        // Reached only when the clip ends before its pre-action finished, such as on failure or
        // abort. On normal completion, Step has already released it.
        if (this.mPreAction != null)
        {
          this.mPreAction.PrvDispose();
          this.mPreAction.Dispose();
          this.mPreAction = null;
        }
        // A failed clip's transcoder is aborted before PrvDispose. Dispose follows in the finally
        // block, even if something here throws.
        if (this.mTranscoder != null)
        {
          if (!succeeded)
            this.mTranscoder.Abort();
          this.mTranscoder.PrvDispose();
        }
        // Per-clip files are registered only outside a whole-run export and only when the target
        // is a separate clip. In a whole-run export, Finish adds the joined file instead.
        if (succeeded && this.mWriteOutputFile && this.mMonolithic == null && target != source)
        {
          // Success is confirmed on disk: a transcoder that reported completion without writing
          // the file makes the clip fail and adds an error.
          if (File.Exists(target.GetFullFileName()))
          {
            MediaBinComponent bin = LinkedBin(BinClipsLinking.Target);
            // The bin may return its own clip for the file; a null return keeps the clip built in
            // BeginClip.
            if (bin != null)
              target = bin.AddClip(target) ?? target;
            if (this.mExportBinService != null)
              this.mExportBinService.SetExportedClip(source, target);
          }
          else
          {
            succeeded = false;
            AddError(source, new FileNotFoundException("No file was written", target.FileName));
          }
        }
        // Raised inside the try block. An exception from a handler reaches Step's catch, while the
        // finally block below still closes the clip.
        OnFinishedClipTranscoder(new FinishedClipTranscoderEventArgs(source, target, succeeded));
      }
      finally
      {
        if (this.mTranscoder != null)
        {
          this.mTranscoder.Dispose();
          this.mTranscoder = null;
        }
        // In the finally block, so the index advances once for each closed clip, whatever happened
        // above.
        this.mClipActive = false;
        this.mJobIndex++;
        this.ProgressLocal = 0f;
      }
    }

    private void Finish(ProcessStatus status)
    {
      // The timer stops first, so no further tick can call Step on a finished run.
      this.stepTimer.Stop();
      if (this.mMonolithic != null)
      {
        try
        {
          // On abort, the whole-run transcoder is not ended and its file is not added to a bin.
          // Dispose runs in every case.
          if (status != ProcessStatus.Aborted)
            this.mMonolithic.End();
          MediaClip target = this.mMonolithic.TargetClip;
          if (status != ProcessStatus.Aborted && target != null && File.Exists(target.GetFullFileName()))
          {
            MediaBinComponent bin = LinkedBin(BinClipsLinking.Target);
            if (bin != null)
              bin.AddClip(target);
          }
        }
        catch (Exception ex)
        {
          // A failure here turns the run into Error, even if every clip succeeded.
          AddError(null, ex);
          status = ProcessStatus.Error;
        }
        finally
        {
          this.mMonolithic.Dispose();
          this.mMonolithic = null;
        }
      }
      this.mJobClips = null;
      this.CurrentTranscodingSourceClip = null;
      this.CurrentTranscodingTargetClip = null;
      // Only Finished sets the total to 1; Aborted and Error keep the last value.
      if (status == ProcessStatus.Finished)
        this.ProgressTotal = 1f;
      // The final status is set before the events, so handlers read it.
      this.mStatus = status;
      this.mProcessingType = ProcessingType.None;
      OnStatusChanged(EventArgs.Empty);
      OnProgressChanged(EventArgs.Empty);
      OnEndTranscoding(EventArgs.Empty);
      // Recounts once the run has ended.
      UpdateRequiredCount();
    }

    private void BeginMonolithic()
    {
      // The single target is named after the first clip. For example, with base name "a", the
      // defaults and TryoutMode true, it is "a_Export.tryout" followed by Settings.FileExtension.
      // Because this reserves the name, the first clip's own per-clip target later gets "_2".
      MediaClip first = this.mJobClips[0];
      MediaClip target = new MediaClip(MakeTargetFileName(first));
      CreateMonolithicTranscoderEventArgs e = new CreateMonolithicTranscoderEventArgs(target, this.mJobClips.ToArray(), this.mSettings.Clone(), this.mTryoutMode);
      OnCreateMonolithicTranscoder(e);
      this.mMonolithic = e.Transcoder;
      // If no handler supplied a transcoder, mMonolithic stays null and each clip is handled on
      // its own.
      if (this.mMonolithic != null)
        this.mMonolithic.Begin();
    }

    private void SetProcessingType(ProcessingType type)
    {
      // StatusChanged is raised only when the type actually changes.
      if (this.mProcessingType != type)
      {
        this.mProcessingType = type;
        OnStatusChanged(EventArgs.Empty);
      }
    }

    /// <summary>
    /// Closed clips count in full and the active clip by its local share. For example, with 4
    /// clips, one closed and the active clip at 0.5: (1 + 0.5) / 4 = 0.375. Max(1, …) avoids
    /// dividing by zero. ProgressChanged fires on every call, even without a change.
    /// </summary>
    private void UpdateTotalProgress()
    {
      int count = Math.Max(1, this.ProgressTotalClipCount);
      float done = this.mJobIndex + (this.mClipActive ? this.ProgressLocal : 0f);
      this.ProgressTotal = Clamp01(done / count);
      OnProgressChanged(EventArgs.Empty);
    }

    private static float Clamp01(float v)
    {
      // NaN and negative values give 0; values above 1 give 1.
      if (float.IsNaN(v) || v < 0f)
        return 0f;
      return v > 1f ? 1f : v;
    }

    private void AddError(MediaClip clip, Exception ex)
    {
      Medulla.VerboseException(ex);
      // With no clip, for example a setup or Finish failure, the line holds only the exception
      // message. Lines are joined with Environment.NewLine.
      string line = (clip == null ? "" : clip.FileName + ": ") + ex.Message;
      this.mErrorText = (this.mErrorText.Length == 0) ? line : this.mErrorText + Environment.NewLine + line;
    }

    /// <summary>
    /// [folder]\[name]_[NewFileNameExtension][.TryoutFileNameExtension][container extension]; a
    /// name that a source clip has or that this run gave already gets a number.
    /// </summary>
    private string MakeTargetFileName(MediaClip source)
    {
      string sourcePath = source.GetFullFileName();
      // An empty TargetFolder puts the export beside the source file; the folder itself is not
      // created here.
      string folder = string.IsNullOrEmpty(this.mTargetFolder) ? Path.GetDirectoryName(sourcePath) : this.mTargetFolder;
      string name = Path.GetFileNameWithoutExtension(source.OutputFileName);
      if (!string.IsNullOrEmpty(this.mNewFileNameExtension))
        name += "_" + this.mNewFileNameExtension;
      string tryout = (this.mTryoutMode && !string.IsNullOrEmpty(this.mTryoutFileNameExtension)) ? "." + this.mTryoutFileNameExtension : "";
      string ext = this.mSettings.FileExtension;
      string path = Path.Combine(folder, name + tryout + ext);
      // The number goes between the name and the tryout part. For example, if "clip_Export.tryout"
      // + ext is taken, "clip_Export_2.tryout" + ext is tried, then "_3", and so on until a free
      // name is found.
      for (int n = 2; IsTakenTargetName(path); n++)
        path = Path.Combine(folder, name + "_" + n + tryout + ext);
      // Reserved at once, so later clips of the same run cannot receive this name.
      this.mUsedTargetNames.Add(path);
      return path;
    }

    private bool IsTakenTargetName(string path)
    {
      // Both checks ignore case, so "A.mp4" and "a.mp4" count as the same name. A path also counts
      // as taken when any source clip of the run already has it.
      if (this.mUsedTargetNames.Contains(path))
        return true;
      foreach (MediaClip clip in this.mJobClips)
      {
        if (string.Equals(clip.GetFullFileName(), path, StringComparison.OrdinalIgnoreCase))
          return true;
      }
      return false;
    }
    #endregion

    #region Private: linking
    private MediaBinComponent LinkedBin(BinClipsLinking link)
    {
      // A bin set on this component wins; otherwise the export service's bin for that side is
      // used, and null when neither exists.
      if (link == BinClipsLinking.Source)
      {
        if (this.mSourceMediaBin != null)
          return this.mSourceMediaBin;
        return (this.mExportBinService == null) ? null : this.mExportBinService.SourceMediaBin;
      }
      if (this.mTargetMediaBin != null)
        return this.mTargetMediaBin;
      return (this.mExportBinService == null) ? null : this.mExportBinService.TargetMediaBin;
    }

    /// <summary>
    /// Follows the bin the source clips come from, so SourceClipsChanged and the required count
    /// stay right when a link changes.
    /// </summary>
    private void Relink()
    {
      MediaBinComponent bin = LinkedBin(this.mSourceClipsLinkedTo);
      // Subscriptions move only when the resolved bin changes. Both bin events just trigger a
      // recount.
      if (bin != this.mHookedBin)
      {
        if (this.mHookedBin != null)
        {
          this.mHookedBin.SelectedClipsChanged -= new EventHandler(Required_Changed);
          this.mHookedBin.TouchCountChanged -= new EventHandler(Required_Changed);
        }
        this.mHookedBin = bin;
        if (this.mHookedBin != null)
        {
          this.mHookedBin.SelectedClipsChanged += new EventHandler(Required_Changed);
          this.mHookedBin.TouchCountChanged += new EventHandler(Required_Changed);
        }
      }
      IMediaClipCollection clips = this.SourceClips;
      // Compared by reference: a bin that changes its selection in place does not raise
      // SourceClipsChanged; such changes arrive through SelectedClipsChanged and lead to a
      // recount.
      if (clips != this.mLastSourceClips)
      {
        this.mLastSourceClips = clips;
        OnSourceClipsChanged(EventArgs.Empty);
      }
      // Recounts on every call, even when no link changed.
      UpdateRequiredCount();
    }

    /// <summary>
    /// Raised when the export service's source clips change; a full Relink is needed because the
    /// resolved source bin may change.
    /// </summary>
    private void Linked_Changed(object sender, EventArgs e)
    {
      Relink();
    }

    private void Required_Changed(object sender, EventArgs e)
    {
      UpdateRequiredCount();
    }

    private void UpdateRequiredCount()
    {
      int count = 0;
      IMediaClipCollection clips = this.SourceClips;
      if (clips != null)
      {
        foreach (MediaClip clip in clips)
        {
          // Without an export service, every selected clip counts. For example, with 5 selected
          // clips of which the service reports 2 as needing export, the count is 2.
          if (this.mExportBinService == null || this.mExportBinService.IsExportRequired(clip))
            count++;
        }
      }
      // TranscodeRequiredClipCountChanged is raised only when the count changes.
      if (count != this.mTranscodeRequiredClipCount)
      {
        this.mTranscodeRequiredClipCount = count;
        OnTranscodeRequiredClipCountChanged(EventArgs.Empty);
      }
    }
    #endregion

    #region Fields
    /// <summary>
    /// Keys of the stored settings in the persistent environment; SaveSettings and LoadSettings
    /// must use the same values.
    /// </summary>
    private static readonly Guid ID_TranscodeSettings = new Guid("{3F9A6C21-8D47-4B1E-A5C3-91E0D27B6F55}");
    private static readonly Guid ID_TargetFolder = new Guid("{C1B84E07-5A3D-4F92-8E6B-0D7F2A9C3E66}");
    private static readonly Guid ID_Monolithic = new Guid("{7E25D9A4-0B6C-4A81-9F3E-6C8B1D4A2F77}");

    private IContainer components;
    private System.Windows.Forms.Timer stepTimer;
    /// <summary>
    /// True by default, so a component made in code without BeginInit saves its settings at Start.
    /// </summary>
    private bool Initialized = true;
    private MediaExportBinServiceComponent mExportBinService = null;
    private MediaBinComponent mSourceMediaBin = null;
    private MediaBinComponent mTargetMediaBin = null;
    /// <summary>
    /// The bin whose events are currently subscribed, kept so Relink can unsubscribe from it.
    /// </summary>
    private MediaBinComponent mHookedBin = null;
    /// <summary>
    /// The collection last reported through SourceClipsChanged.
    /// </summary>
    private IMediaClipCollection mLastSourceClips = null;
    private BinClipsLinking mSourceClipsLinkedTo = BinClipsLinking.Source;
    private BinClipsLinking mTargetClipsLinkedTo = BinClipsLinking.Target;
    private int mTranscodeRequiredClipCount = 0;
    private string mNewFileNameExtension = "Export";
    private string mTryoutFileNameExtension = "tryout";
    /// <summary>
    /// Tryout naming is on unless someone sets TryoutMode to false.
    /// </summary>
    private bool mTryoutMode = true;
    private bool mWriteOutputFile = true;
    private bool mAutoLoadPersistentSettings = true;
    private string mTargetFolder = "";
    private MediaEncodeSettings mSettings = new MediaEncodeSettings();
    private string mErrorText = "";

    private ProcessStatus mStatus = ProcessStatus.Idle;
    private ProcessingType mProcessingType = ProcessingType.None;
    /// <summary>
    /// The clips of the running job; set to null by Finish.
    /// </summary>
    private List<MediaClip> mJobClips = null;
    /// <summary>
    /// Zero-based index of the active clip while mClipActive is true, otherwise of the next clip to
    /// begin.
    /// </summary>
    private int mJobIndex = 0;
    private bool mClipActive = false;
    private bool mStopRequested = false;
    private MediaClipTranscoder mTranscoder = null;
    private MediaClipTranscoderExtraAction mPreAction = null;
    private MediaClipMonolithicTranscoder mMonolithic = null;
    /// <summary>
    /// Case-insensitive, matching the comparison IsTakenTargetName uses for the source paths.
    /// </summary>
    private readonly HashSet<string> mUsedTargetNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
    #endregion
  }
}
