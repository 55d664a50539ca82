/*
 * Hosts a user-painted view that shows video frames from linked media components and runs threaded
 * playback. This part covers construction, teardown, the public events and the linking properties.
 * Each linking setter detaches its handlers from the old component and attaches them to the new
 * one. Property and service events then stop or start the playback thread, reload media, or
 * redraw. Two flags gate that work: Initialized is false between BeginInit and EndInit, and
 * Disposing turns true once teardown starts. EndInit hooks Application.Idle and sets up MIDI, and
 * Dispose later undoes both.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Threading;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.pSystemClr;
using melveLia.pSystemClr.ContainerClr;

namespace melveLia.MedullaClr.MediaClr.FormControls {

    public partial class FrameViewControl : UserControl, System.ComponentModel.ISupportInitialize, melveLia.MedullaClr.MediaClr.Service.IAppKeyCodeHandler {
        /// <summary>
        /// Owns both timers, so disposing it in Dispose also disposes refreshTimer and
        /// AsyncFrameProgessTimer.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Enabled in InitializeComponent with a 50 ms interval, so it ticks about 20 times per
        /// second on the UI message loop from construction on.
        /// </summary>
        private System.Windows.Forms.Timer refreshTimer;
        /// <summary>
        /// Gets a Tick handler in InitializeComponent but is left disabled there, with the default
        /// interval.
        /// </summary>
        private System.Windows.Forms.Timer AsyncFrameProgessTimer;

        /// <summary>
        /// Set first in PrvDispose; the MediaService setter and the property handlers test it, so
        /// the unlinking done during teardown does not reload media or redraw.
        /// </summary>
        private bool Disposing;

        /// <summary>
        /// Starts true, so a control built in code without BeginInit/EndInit reacts to events at
        /// once; BeginInit clears it and EndInit sets it again.
        /// </summary>
        private bool Initialized=true;
        private bool CtrlLoaded;

        private bool RedawRequired;

        private bool IgnoreNextOpenContextMenu;
        private bool NeedUpdateSliders;
        private bool NeedUpdateDisplayFrameStatus;
        private string InternalErrorText;

        private int RefreshAfterTimeSlideEnableCount=FrameViewControl.RefreshAfterTimeSlideEnableCountDefault;
        private double RenderFrameStartTime;

        private double PlaybackSmoothedScale;
        private double PlaybackDecodeScale;

        private int DisableTimerEvent;
        private int DisableNotifyCount;

        private int RefreshFrameEnterCount;

        private FrameViewControl.DisplayOption LastDisplayOption;

        private Point LastMouseDownLocation0;
        private Point LastMouseDownLocation1;
        private double LastMouseDownTime0;
        private double LastMouseDownTime1;
        private double LastDoubleClickTime;
        private MouseButtons LastMouseDownButtons;

        /// <summary>
        /// The constructor subscribes to Modifiled and ItemRemoved, and PrvDispose unsubscribes
        /// both before calling Clear.
        /// </summary>
        private FrameViewControl.EditorCollection mEditors = new FrameViewControl.EditorCollection();

        /// <summary>
        /// Starts as TimeBounds.Disabled.
        /// </summary>
        private TimeBounds PlayTimeBounds=TimeBounds.Disabled;

        private int[] mPlaybackFrameStepArray = new int [4*12];

        /// <summary>
        /// Closed in PrvDispose when it is not null.
        /// </summary>
        private MediaDisplayClr MediaDisplay;

        private bool DbgPrintMouseEvents;
        private bool DbgPrintGraphics;

        private MediaInputDeviceEventItem MidiHrzScroll;
        private MediaInputDeviceEventItem MidiVrtScroll;
        private MediaInputDeviceEventItem MidiZoom;
        private MediaInputDeviceEventItem MidiZeroParallaxDepth;

        private string LowPlaybackRateText;

        private int MaxPlayFrameCount = 6;

        private double MaxForcastTime = 1.0;

        private bool Playing;
        private float mPlaybackFrameStep;
        private int PlaybackDeleteUnusedFrameCount;
        private double PlaybackPredDisplayFrameTime;
        private double PlaybackCurrDisplayFrameTime;
        private long PlaybackPredDisplayFrameNumber;
        private long PlaybackCurrDisplayFrameNumber;
        private double PlaybackAvgRenderFrameTime;
        private double PlaybackAvgDisplayFrameTime;
        private TimeCode PlaybackTimeCode;
        private Rational PlaybackRate;
        private double PlaybackRateTime;
        private double PlaybackFrameTime;
        private double PlaybackSysTime;
        private Thread PlaybackThread;
        private Thread PlaybackTriggerThread;
        private ComObject ThreadMedia;

        /// <summary>
        /// Emptied through ClearPlayFrames in PrvDispose and whenever the playback speed changes
        /// during threaded playback.
        /// </summary>
        private List<PlayFrame> PlayFrames = new List<PlayFrame>();
        private List<PlayFrame> DelPlayFrames = new List<PlayFrame>();
        private PlayFrame PlaybackDisplayPFrame;
        private double PlaybackLastDisplayedFrameTime;
        private double LastPlaybackWarnFps;
        private double PlaybackWarnEndDisplayTime;
        private VideoStreamInfo PlaybackVideoInfo;
        private bool PlaybackIsRealtime;
        private Size PlaybackRenderSize;

        /// <summary>
        /// Public delegate slots set by the host. PrvDispose nulls them, and whether CreateMedia is
        /// set decides whether teardown closes Media.
        /// </summary>
        public FrameViewControl.FrameToBitmapCall FrameToBitmap;
        public FrameViewControl.GetFrameCall GetFrame;
        public FrameViewControl.DrawBitmapCall DrawBitmap;
        public FrameViewControl.CreateMediaCall CreateMedia;

        /// <summary>
        /// Backing delegates for the events below. Their add/remove accessors lock on this
        /// instance, and PrvDispose nulls every one so no subscriber is called after teardown.
        /// </summary>
        private EventHandler<FrameViewControl.PropertyEventArgs> mPropertyChanged;
        private EventHandler mRenderFrameTimeChanged;
        private EventHandler mDisplayFieldTypeChanged;
        private EventHandler<FrameViewControl.AddMediaEventArgs> mAddMedia;
        private EventHandler mPreFrameDisplayFrame;
        private EventHandler<FrameViewControl.DisplayFrameEventArgs> mDisplayFrameChanged;
        private EventHandler mDisplayScaleChanged;
        private EventHandler mDisplayFrameStatusChanged;
        private EventHandler<FrameViewControl.DragValueEventArgs> mExtraDragOver;
        private EventHandler<FrameViewControl.DragValueEventArgs> mExtraDragDrop;

        /// <summary>
        /// Linking components. Each setter below moves event subscriptions between the old and new
        /// component, and PrvDispose sets each one to null.
        /// </summary>
        private MediaServiceComponent mMediaService;
        private MediaServiceComponent mMediaServiceForEventNotify;
        private MediaServiceComponent mMediaServiceTarget;
        private MediaPropertyComponent mMediaProperty;
        private MediaPropertyComponent mMediaRealtimeProperty;
        private MediaBinComponent mMediaBinService;
        private MediaPlaybackComponent mMediaPlayback;
        private AppKeysComponent mAppKeys;
        private MediaInputDeviceComponent mMidiInputDevice;

        /// <summary>
        /// Appearance and behaviour defaults that apply until the host changes them.
        /// </summary>
        private Color mEmptyBackgroundForeColor  = Color.Gray;
        private Color mEmptyBackgroundColor      = Color.Black;
        private Color mBorderColor               = Color.Orange;
        private HatchStyle mBorderHatchStyle     = HatchStyle.BackwardDiagonal;  
        private Color mExtraTextFgColor          = Color.Silver;
        private Point mBackgroundImageOffset     = Point.Empty;
        private float mBackgroundImageOpacity    = 1.0f;
        private float mBackgroundImageScale      = 1.0f;
        private float mBackgroundImageColors     = 1.0f;
        private float mDisplayScale              = 1.0f;
        private Padding mScrollEnlargement       = new Padding(0);
        private Guid mDisplayType                = Guid.Empty;
        private float mZeroParallaxDepth         = 1.0f;
        private bool mShowDefaultNoMediaText     = true;
        private bool mAutoMedia                  = true;
        private bool mAsynRefresh                = true;
        private MedullaMedia.DeinterlaceModeType mDisplayFieldType     = MedullaMedia.DeinterlaceModeType.None;
        private bool mPlayThreadEnabled          = true;
        private bool mLowPlaybackWarningEnabled  = true;
        private float mMaximumPlaybackRenderScale= 1.0f;
        private float mMaximumPauseRenderScale   = 1.0f;
        private bool mFireDisplayFrameEventOnPlayback   = true;

        private Bitmap mFrameBitmap;

        private double mDisplayFrameTimeCode;

        private SmartMetric mMetric;

        private VideoStreamInfo VideoStreamInf;

        private ISuperMedia mMedia;

        private ISuperVidFrame mDisplayFrame;

        private IAsyncProgress mAsyncFrameProgess;

        private DisplayFrameStatusType mDisplayFrameStatus;

        private EditorBase mFocusedEditor;

        private Overlay mCurrentOverlay;

        private Overlay mExtraOverlay;

        private int mBorderSize;
        private string mNoMediaText;
        private Point mScrollOffset;
        private Point mSphericalOffset;
        private bool mAutoCloseMedia;
        private bool mPlayDetailsViewVisible;
        private FrameViewControl.InvalidateModeType mInvalidateMode;

        private bool mAutoDetectImageSequence;
        private bool mUseDisplaySizeAtPlaybackEnabled;
        private bool mReducePlaybackFrameSizeAtLowSpeedEnabled;
        private bool mUseHighPlaybackRateEnabled;
        private bool mNonePlaybackLatency;
        private bool mReduceEditFrameSize;
        private bool mImageZoomViaDecoder;
        private bool mPaintEditorsOnPlayback;
        private RefreshBehave mDisplayFrameRefresh;
        private bool mRefreshFrameOnTimeRangeChanged;

        private bool mMediaDisplayAllowed;

        private bool mShowSphereOverlayGrid;
        private double mRenderFrameTime;

        public FrameViewControl.VerboseFlagsType VerboseFlags= FrameViewControl.VerboseFlagsType.Default;

        /// <summary>
        /// Builds the timers, resets the playback fields, installs a NormalMetric bound to this
        /// control, prepares the low-rate status text and subscribes to the editor collection.
        /// </summary>
        public FrameViewControl(){

          // AllPaintingInWmPaint, UserPaint and OptimizedDoubleBuffer make the control do all its
          // own painting in WM_PAINT through a back buffer, skipping the separate background
          // erase. ResizeRedraw invalidates the whole client area on every resize.
          SetStyle(
            ControlStyles.AllPaintingInWmPaint        |
            ControlStyles.UserPaint                   |
            ControlStyles.ResizeRedraw                |
            ControlStyles.OptimizedDoubleBuffer       |
            ControlStyles.StandardClick               ,
            true
          );
          // With StandardDoubleClick off, Windows Forms raises no DoubleClick or MouseDoubleClick
          // here, and a second click arrives as an ordinary click.
          SetStyle(ControlStyles.StandardDoubleClick, false);

          // Must run first so the timers and components container exist before anything else
          // touches them.
          InitializeComponent();
          ResetPlaybackParms();
          Metric                             = new FrameViewControl.NormalMetric(this);
          // A composite format string made of a localized status text, ": ", a {0} placeholder for
          // the rate value, and a localized unit text.
          LowPlaybackRateText                = Localize.Txt_Status_PreviewPlayback_AF486C9C7976476B8361C3E336988867+": {0} "+Localize.Txt_Unit_ShortFps_230AB11961204AB98A3C794A47E61755; 

          // Undone in PrvDispose; the handlers stay attached for the control's whole life.
          mEditors.Modifiled                += Editors_Modifiled;                          // EditorCollection.Modifiled
          mEditors.ItemRemoved              += Editors_ItemRemoved;                        // EditorCollection.ItemRemoved
        }

        /// <summary>
        /// Designer-style setup of the timers and the control's own properties;
        /// SuspendLayout/ResumeLayout(false) batch the changes without forcing a layout pass.
        /// </summary>
        private void InitializeComponent() {
          this.components             = new System.ComponentModel.Container();
          this.refreshTimer           = new System.Windows.Forms.Timer(this.components);
          this.AsyncFrameProgessTimer = new System.Windows.Forms.Timer(this.components);
          this.SuspendLayout();
          // 
          // refreshTimer
          // 
          this.refreshTimer.Enabled   = true;
          this.refreshTimer.Interval  = 50;
          this.refreshTimer.Tick     += new System.EventHandler(this.refreshTimer_Tick);
          // 
          // AsyncFrameProgessTimer
          // 
          this.AsyncFrameProgessTimer.Tick += new System.EventHandler(this.AsyncFrameProgessTimer_Tick);
          // 
          // FrameViewControl
          // 
          this.AllowDrop              = true;
          this.AutoScaleMode          = System.Windows.Forms.AutoScaleMode.None;
          this.BackColor              = System.Drawing.Color.FromArgb(64, 64, 64);
          this.ForeColor              = System.Drawing.Color.White;
          this.Name                   = "FrameViewControl";
          this.Load                  += new System.EventHandler(this.FrameViewControl_Load);
          this.Scroll                += new System.Windows.Forms.ScrollEventHandler(this.FrameViewControl_Scroll);
          this.ResumeLayout(false);
        }

        /// <summary>
        /// Managed teardown runs only when disposing is true, i.e. from an explicit Dispose, never
        /// from finalization.
        /// </summary>
        protected override void Dispose(bool disposing) {
          if (disposing) {
            // Runs before components.Dispose, so the timers still exist while playback is stopped
            // and links are cleared.
            PrvDispose();
          }
          if(disposing&&(components!=null)) {
            components.Dispose();
          }
          // The base Control cleanup always runs, for both the disposing and finalizer paths.
          base.Dispose(disposing);
        }

        /// <summary>
        /// Tears down in a fixed order: flag and playback state first, then editors, display and
        /// media, then the links, delegates and event handlers.
        /// </summary>
        private void PrvDispose(){
          // Must come before the linking properties are set to null below, because their setters
          // and the handlers they trigger check Disposing and then skip StopPlayThread,
          // UpdateMedia and RefreshFrame.
          Disposing=true;
          // Playing is cleared and the thread stopped before ClearPlayFrames, so the playback
          // thread is asked to end before the frame lists are emptied.
          Playing=false;
          StopPlayThread();
          ClearPlayFrames();

          ReleaseAsyncFrameProgess();

          // Handlers are removed before Clear, so whatever Clear raises no longer reaches this
          // control.
          mEditors.Modifiled   -= Editors_Modifiled;   // EditorCollection.Modifiled
          mEditors.ItemRemoved -= Editors_ItemRemoved; // EditorCollection.ItemRemoved

          mEditors.Clear();
          if(MediaDisplay!=null){
            MediaDisplay.Close();
          }
          if(Media!=null){
            // Media is closed only when a CreateMedia delegate is set or AutoMedia is false.
            // Otherwise the reference is just dropped further down, without Close.
            if(CreateMedia!=null || !AutoMedia){
              Media.Close();
              Media=null;
            }
          }
          // Going through the setters rather than the fields detaches each handler from the old
          // component. MediaProperty = null also sets MediaService to null again, which does
          // nothing because it is already null.
          this.MediaService                = null;
          this.MediaServiceForEventNotify  = null;
          this.MediaServiceTarget          = null;
          this.MediaProperty               = null;
          this.MediaRenderTimeProperty     = null;
          this.MediaBinService             = null;

          FrameBitmap             = null;
          DisplayFrame            = null;
          Media                   = null;
          MediaPlayback           = null;
          Metric                  = null;
          // The AppKeys setter unregisters this control as a key handler. The MidiInputDevice
          // setter runs CleanupMIDI when Initialized is true.
          AppKeys                 = null;
          MidiInputDevice         = null;

          // Removes the Idle handler that EndInit added. Removing a handler that was never added
          // does not throw.
          Application.Idle       -= Application_Idle;

          // Dropping the host delegates and event lists keeps late timer ticks or component events
          // from calling back into subscribers after teardown.
          FrameToBitmap           = null;
          GetFrame                = null;
          DrawBitmap              = null;
          CreateMedia             = null;
          mPropertyChanged        = null;
          mRenderFrameTimeChanged = null;
          mAddMedia               = null;
          mDisplayFrameChanged    = null;
          mDisplayFieldTypeChanged= null;
          mPreFrameDisplayFrame   = null;
          mDisplayScaleChanged    = null;
          mDisplayFrameStatusChanged=null;
          mExtraDragOver          = null;
          mExtraDragDrop          = null;

          // Forces a full collection and waits for pending finalizers, so Dispose blocks until
          // those finalizers have run.
          GC.Collect();
          GC.WaitForPendingFinalizers();
        }


        /// <summary>
        /// Clears Initialized, so the MidiInputDevice setter and the property handlers ignore
        /// assignments made during designer initialization.
        /// </summary>
        void ISupportInitialize.BeginInit() {
          Initialized=false;
        }

        /// <summary>
        /// Runs after all designer assignments are done. At run time (not in the designer) it
        /// attaches the Idle handler and sets up MIDI once, since the MidiInputDevice setter
        /// skipped setup while Initialized was false.
        /// </summary>
        void ISupportInitialize.EndInit() {
          Initialized=true;

          if(!this.DesignMode){
            Application.Idle += new EventHandler(Application_Idle);

            SetupMIDI();
          }
        }

        

        /// <summary>
        /// Each custom event locks on this instance while adding or removing, so subscriptions from
        /// several threads are serialized. The On* methods read the backing field without taking
        /// the lock.
        /// </summary>
        public event EventHandler<FrameViewControl.PropertyEventArgs> PropertyChanged {
          add     { 
            lock(this){ 
              mPropertyChanged+=value; 
            } 
          }
          remove { 
            lock(this){ 
              mPropertyChanged-=value; 
            } 
          }
        }
        public event EventHandler RenderFrameTimeChanged {
          add     { 
            lock(this){ 
              mRenderFrameTimeChanged+=value; 
            } 
          }
          remove {                                           
            lock(this){                                      
              mRenderFrameTimeChanged-=value;                   
            }                                                
          }
        }
        public event EventHandler DisplayFieldTypeChanged {
          add{ 
            lock(this){ 
              mDisplayFieldTypeChanged+=value; 
            } 
          }
          remove{ 
            lock(this){ 
              mDisplayFieldTypeChanged-=value; 
            } 
          }
        }
        public event EventHandler<FrameViewControl.AddMediaEventArgs> AddMedia {
          add{
            lock(this){
              mAddMedia+=value;
            }
          }
          remove{
            lock(this){
              mAddMedia-=value;
            } 
          }
        }
        public event EventHandler PreFrameDisplayFrame {
          add{
            lock(this){
              mPreFrameDisplayFrame+=value;
            }
          }
          remove{
            lock(this){
              mPreFrameDisplayFrame-=value;
            }
          }
        }
        public event EventHandler<FrameViewControl.DisplayFrameEventArgs> DisplayFrameChanged {
          add{ 
            lock(this){ 
              mDisplayFrameChanged+=value; 
            }
          }
          remove{ 
            lock(this){ 
              mDisplayFrameChanged-=value; 
            } 
          }
        }
        public event EventHandler DisplayScaleChanged {
          add{
            lock(this){
              mDisplayScaleChanged+=value;
            }
          }
          remove{
            lock(this){
              mDisplayScaleChanged-=value;
            }                                    
          }
        }
        public event EventHandler DisplayFrameStatusChanged {
          add {
            lock(this) {
              mDisplayFrameStatusChanged += value;
            }
          }
          remove {
            lock(this) {
              mDisplayFrameStatusChanged -= value;
            }
          }
        }

        public event EventHandler<FrameViewControl.DragValueEventArgs> ExtraDragOver {
          add {
            lock(this){
              mExtraDragOver+=value;
            }
          }
          remove {
            lock(this) {
              mExtraDragOver-=value;
            }
          }
        }

        public event EventHandler<FrameViewControl.DragValueEventArgs> ExtraDragDrop {
          add {
            lock(this){
              mExtraDragDrop+=value;
            }
          }
          remove {
            lock(this) {
              mExtraDragDrop-=value;
            }
          }
        }
        //----------------------------------------------------------------------------------------
        //   On-Functions:   OnSomeproperty()
        //----------------------------------------------------------------------------------------
        public void OnDisplayScaleChanged(EventArgs e){
          if(mDisplayScaleChanged!=null){
            mDisplayScaleChanged(this,e);
          }
        }
        public void OnDisplayFrameStatusChanged(EventArgs e) {
          if(mDisplayFrameStatusChanged!=null) {
            mDisplayFrameStatusChanged(this,e);
          }
        }
        public void OnDisplayFieldTypeChanged(EventArgs e){
          if(mDisplayFieldTypeChanged!=null){
            mDisplayFieldTypeChanged(this,e);
          }
        }
        public void OnRenderFrameTimeChanged(EventArgs e){
          if(mRenderFrameTimeChanged!=null){
            mRenderFrameTimeChanged(this,e);
          }
        }
        public void OnAddMedia(FrameViewControl.AddMediaEventArgs e){
          if(mAddMedia!=null){
            mAddMedia(this,e);
          }
        }
        /// <summary>
        /// Wraps the frame together with the current timecode (CurrentTC) in the event arguments.
        /// </summary>
        private void OnDisplayFrameChanged(ISuperVidFrame frame){
          OnDisplayFrameChanged(new FrameViewControl.DisplayFrameEventArgs(frame,CurrentTC));
        }
        /// <summary>
        /// Unlike the other raisers, this one catches exceptions from subscribers and passes them
        /// to Medulla.DebugException, so a failing handler does not break frame display. The other
        /// raisers let exceptions reach their caller.
        /// </summary>
        public void OnDisplayFrameChanged(FrameViewControl.DisplayFrameEventArgs e){
          if(mDisplayFrameChanged!=null){
            try{
              mDisplayFrameChanged(this,e);
            }catch(System.Exception ex){
              Medulla.DebugException(ex);
            }
          }
        }
        public void OnPreFrameDisplayFrame(EventArgs e){
          if(mPreFrameDisplayFrame!=null){
            mPreFrameDisplayFrame(this,e);
          }
        }

        /// <summary>
        /// Raised internally from drag handling, which is why it is private while most other
        /// raisers are public.
        /// </summary>
        private void OnExtraDragOver(FrameViewControl.DragValueEventArgs e){
          if(mExtraDragOver != null){
            mExtraDragOver(this,e);
          }
        }

        private void OnExtraDragDrop(FrameViewControl.DragValueEventArgs e){
          if(mExtraDragDrop != null){
            mExtraDragDrop(this,e);
          }
        }

        private void OnPropertyChanged(FrameViewControl.PropertyEventArgs e) {
          if(mPropertyChanged!=null) {
            mPropertyChanged(this,e);
          }
        }

          [Category("Linking")]
          [DefaultValue(typeof(MediaBinComponent), "null")]
          public MediaServiceComponent MediaService {
            [DebuggerStepThrough]
            get { 
              return mMediaService; 
            }
            // When the service actually changes, the MediaChanged and ErrorTextChanged handlers
            // move to the new service. At run time, and unless disposing, the control then stops
            // playback, reloads media and redraws. Assigning the same instance again does nothing.
            set {
              if(mMediaService!=value){
                if(mMediaService!=null) {
                  mMediaService.MediaChanged             -= mMediaService_MediaChanged;
                  mMediaService.ErrorTextChanged         -= mMediaService_ErrorTextChanged;
                }
                mMediaService = value;
                if(mMediaService!=null) {
                  mMediaService.MediaChanged             += mMediaService_MediaChanged;
                  mMediaService.ErrorTextChanged         += mMediaService_ErrorTextChanged;
                }
                if(!Disposing && !this.DesignMode){
                  // The playback thread is stopped before UpdateMedia replaces the media it plays
                  // from.
                  StopPlayThread();
                  UpdateMedia();
                  RefreshFrame();
                }
              }
            }
          }

          /// <summary>
          /// Shared by MediaService and MediaServiceForEventNotify, so it reads the error from the
          /// sender instead of from a field. A null or empty ErrorText clears the display text.
          /// Otherwise an error overlay is shown and the scroll sliders are updated with null.
          /// </summary>
          private void mMediaService_ErrorTextChanged(object sender, EventArgs e) {
            // Checked before anything else, so this handler throws whenever the singleton is
            // missing, even when it would only clear the text.
            if(MediaSingletonComponent.Singleton==null){
              throw new System.NullReferenceException("MediaSingletonComponent.Singleton");
            }

            MediaServiceComponent service = (MediaServiceComponent)sender;

            if(string.IsNullOrEmpty(service.ErrorText)){
              ClearDisplayText();
            }else{
              Overlay overlay = new Overlay(service.ErrorText,StyleType.Error);
              UpdateScrollSliders(null);

              // Only the InstallCodec extension makes the overlay clickable, and the click runs
              // the singleton's codec installation.
              if(service.ErrorExtension==MediaServiceComponent.ErrorExtensionType.InstallCodec){
                overlay.Click += new EventHandler(OverlayClick_InstallRecommendedCodecs);
              }
              CurrentOverlay=overlay;
            }
          }

          private void OverlayClick_InstallRecommendedCodecs(object sender,EventArgs e) {
            MediaSingletonComponent.Singleton.PerformInstallRecommendedCodecs();
          }

          /// <summary>
          /// Unlike the setter, this handler has no Disposing or DesignMode check, and it redraws
          /// only when AutoMedia is true.
          /// </summary>
          private void mMediaService_MediaChanged(object sender, EventArgs e) {
            StopPlayThread();
            UpdateMedia();
            if(AutoMedia) {
              RefreshFrame();
            }
          }

          [Category("Linking")]
          [Description("Zweite Instanz, um bei Source/Target-Trennung auch auf ErrorTextChanged reagieren zu können.\r\nIn diesem Fall wird hier Source verwendet.")]
          [DefaultValue(typeof(MediaBinComponent), "null")]
          public MediaServiceComponent MediaServiceForEventNotify {
            [DebuggerStepThrough]
            get { 
              return mMediaServiceForEventNotify; 
            }
            // Only ErrorTextChanged is subscribed here; media changes still come only through
            // MediaService.
            set {
              if(mMediaServiceForEventNotify!=value){
                if(mMediaServiceForEventNotify!=null) {
                  mMediaServiceForEventNotify.ErrorTextChanged -= mMediaService_ErrorTextChanged;
                }
                mMediaServiceForEventNotify = value;
                if(mMediaServiceForEventNotify!=null) {
                  mMediaServiceForEventNotify.ErrorTextChanged += mMediaService_ErrorTextChanged;
                }
              }
            }
          }

          [Category("Linking")]
          [Description("Weiterleitung von hier zugewiesenden Media-Instanzen, um z.B. den Ruler mit erweiterten Daten (wie CacheTimeRegion) zu versorgen.")]
          [DefaultValue(typeof(MediaBinComponent), "null")]
          public MediaServiceComponent MediaServiceTarget {
            [DebuggerStepThrough]
            get { 
              return mMediaServiceTarget; 
            }
            // Only stored. No events are subscribed on the target.
            set {
              if(mMediaServiceTarget!=value){
                mMediaServiceTarget = value;
              }
            }
          }

          [Category("Linking")]
          [DefaultValue(typeof(MediaBinComponent), "null")]
          public MediaPropertyComponent MediaProperty{
            [DebuggerStepThrough]
            get { 
              return mMediaProperty; 
            }
            // Moves five event subscriptions from the old property component to the new one. A new
            // component that carries a MediaService also replaces this control's MediaService; if
            // its MediaService is null, the current one is kept. Assigning null clears
            // MediaService too.
            set {
              if(mMediaProperty!=value) {
                if(mMediaProperty!=null) {
                  mMediaProperty.MediaTimeChanged        -= mMediaProperty_MediaTimeCodeChanged;
                  mMediaProperty.PlayingChanged          -= mMediaProperty_PlayingChanged;
                  mMediaProperty.MediaRangeChanged       -= mMediaProperty_MediaRangeChanged;
                  mMediaProperty.EditTimeRangeChanged    -= mMediaProperty_EditTimeRangeChanged;
                  mMediaProperty.MediaChanged            -= mMediaProperty_MediaChanged;
                }
                mMediaProperty = value;
                if(mMediaProperty!=null) {
                  mMediaProperty.MediaTimeChanged        += mMediaProperty_MediaTimeCodeChanged;
                  mMediaProperty.PlayingChanged          += mMediaProperty_PlayingChanged;
                  mMediaProperty.MediaRangeChanged       += mMediaProperty_MediaRangeChanged;
                  mMediaProperty.EditTimeRangeChanged    += mMediaProperty_EditTimeRangeChanged;
                  mMediaProperty.MediaChanged            += mMediaProperty_MediaChanged;
                }
                if(mMediaProperty!=null){
                  if(mMediaProperty.MediaService!=null){
                    this.MediaService=mMediaProperty.MediaService;
                  }
                }else{
                  this.MediaService=null;
                }
              }
            }
          }

          /// <summary>
          /// Both media and edit-range changes re-read the time values, but only at run time.
          /// </summary>
          private void mMediaProperty_MediaChanged(object sender,EventArgs e) {
            if(!this.DesignMode) {
              ReadTimeValues();
            }
          }

          private void mMediaProperty_EditTimeRangeChanged(object sender, EventArgs e) {
            if(!this.DesignMode) {
              ReadTimeValues();
            }
          }

          private void mMediaProperty_MediaRangeChanged(object sender, EventArgs e) {
            // Redraws on a range change only when the control is initialized, not disposing,
            // RefreshFrameOnTimeRangeChanged is on, and nothing is playing. MediaProperty is
            // non-null here because this handler is attached only to the current component.
            if(Initialized && !Disposing && RefreshFrameOnTimeRangeChanged && !MediaProperty.Playing){
              RefreshFrame();
            }
          }

          /// <summary>
          /// Marks the frame status for update. It then starts the playback thread when threaded
          /// playback is on and playing; otherwise it stops the thread, copies the playback
          /// timecode into the render-time property and redraws.
          /// </summary>
          private void mMediaProperty_PlayingChanged(object sender, EventArgs e) {
            if(Initialized && !Disposing){
              NeedUpdateDisplayFrameStatus = true;
              if(PlayThreadEnabled && MediaProperty.Playing){
                StartPlayThreadIfGood();
              }else{
                StopPlayThread();
                if(MediaRenderTimeProperty!=null){
                  // MediaPlayback is read without a null check here and at 683, so it must be
                  // linked whenever MediaRenderTimeProperty is.
                  MediaRenderTimeProperty.MediaTimeCode=MediaPlayback.MediaTimeCode;
                }
                RefreshFrame();
              }
              if(MediaRenderTimeProperty != null) {
                MediaRenderTimeProperty.Playing = MediaPlayback.Playing;
              }
              // Editors are told about the change last, after the thread state and render-time
              // property have been updated.
              EditorPlayingChanged(EventArgs.Empty);
            }
          }


          /// <summary>
          /// Redraws directly only while no playback thread exists, and mirrors the playback
          /// timecode into the render-time property only when not Playing.
          /// </summary>
          private void mMediaProperty_MediaTimeCodeChanged(object sender, EventArgs e) {
            if(Initialized && !Disposing){
              if(PlaybackThread==null){
                RefreshFrame();
              }
              if(!Playing && MediaRenderTimeProperty!=null){
                MediaRenderTimeProperty.MediaTimeCode=MediaPlayback.MediaTimeCode;
              }
            }
          }


          [Category("Linking")]
          [Description("Berechnungs TC während dem Playback)")]
          [DefaultValue(typeof(MediaBinComponent), "null")]
          public MediaPropertyComponent MediaRenderTimeProperty {
            [DebuggerStepThrough]
            get { 
              return mMediaRealtimeProperty; 
            }
            // Plain store with no event subscription; the handlers above write its MediaTimeCode
            // and Playing values.
            set {
              mMediaRealtimeProperty = value;
            }
          }


          [Category("Linking")]
          [DefaultValue(typeof(MediaBinComponent), "null")]
          public MediaBinComponent MediaBinService {
            [DebuggerStepThrough]
            get { 
              return mMediaBinService; 
            }
            set {
              if(mMediaBinService!=value){
                if(mMediaBinService!=null){
                  mMediaBinService.ClipPropertyChanged -= mMediaBinService_ClipPropertyChanged;
                }
                mMediaBinService = value;
                if(mMediaBinService!=null){
                  mMediaBinService.ClipPropertyChanged += mMediaBinService_ClipPropertyChanged;
                }
              }
            }
          }

          /// <summary>
          /// Reacts only to the clip property named "Properties". It first refreshes the stream
          /// info, then the media display, then notifies listeners, so each step sees the updated
          /// result of the one before.
          /// </summary>
          private void mMediaBinService_ClipPropertyChanged(object sender, MediaClipEventArgs e) {
            if(Initialized && e.PropertyName=="Properties") {
              UpdateVideoStreamInf();
              UpdateMediaDisplay();
              OnDisplayPropertyChanged();
            }
          }


          [Category("Linking")]
          [DefaultValue(typeof(MediaPlaybackComponent), "null")]
          public MediaPlaybackComponent MediaPlayback{
            [DebuggerStepThrough]
            get{
              return mMediaPlayback; 
            }
            // Keeps PlaybackSpeedChanged attached only to the current playback component.
            set{
              if(mMediaPlayback!=value) {
                if(mMediaPlayback!=null) {
                  mMediaPlayback.PlaybackSpeedChanged -= mMediaPlayback_PlaybackSpeedChanged;
                }
                mMediaPlayback = value;
                if(mMediaPlayback!=null) {
                  mMediaPlayback.PlaybackSpeedChanged += mMediaPlayback_PlaybackSpeedChanged;
                }
              }
            }
          }

          /// <summary>
          /// Acts only during threaded playback. It resets the playback fields, recomputes the
          /// playback time and drops the queued play frames, so playback continues from a fresh
          /// state at the new speed.
          /// </summary>
          private void mMediaPlayback_PlaybackSpeedChanged(object sender, System.EventArgs e){
            if(PlayThreadEnabled && MediaProperty.Playing){
              ResetPlaybackParms();
              UpdatePlaybackTime();
              ClearPlayFrames();
            }
          }


          [Category("Linking")]
          [DefaultValue(typeof(AppKeysComponent), "null")]
          public AppKeysComponent AppKeys {
            [DebuggerStepThrough]
            get {
              return mAppKeys; 
            }
            // Registers this control as an IAppKeyCodeHandler with the new component after
            // unregistering it from the old one.
            set{
              if(mAppKeys!=value){
                if(mAppKeys!=null) {
                  mAppKeys.UnregisterCtrlKeyHandler(this);
                }
                mAppKeys = value;
                if(mAppKeys!=null) {
                  mAppKeys.RegisterCtrlKeyHandler(this);
                }
              }
            }
          }


          [Category("Linking")]
          [DefaultValue(typeof(MediaInputDeviceComponent), "null")]
          public MediaInputDeviceComponent MidiInputDevice {
            [DebuggerStepThrough]
            get {
              return mMidiInputDevice; 
            }
            // Cleanup and setup run only when Initialized is true, and setup also needs run time.
            // A device assigned during BeginInit/EndInit is therefore set up by EndInit instead.
            set{
              if(mMidiInputDevice!=value){
                if(Initialized) {
                  CleanupMIDI();
                }
                mMidiInputDevice = value;
                if(Initialized && !this.DesignMode) {
                  SetupMIDI();
                }
              }
            }
          }
    }
}
