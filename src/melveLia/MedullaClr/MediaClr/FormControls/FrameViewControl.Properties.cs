/*
 * Gives the frame view's media, shown frame, bitmap, status, playback range, display, option and
 * appearance members, all over fields declared in the other part of the class. Most setters follow
 * one pattern: compare with the stored value, return early when equal, store, then cause side
 * effects such as disposing the replaced object, raising a change event, setting a NeedUpdate flag
 * or repainting. Change events and PropertyChanged fire only once the control is Initialized,
 * while repaints happen either way. The Media setter chains most of the others: it drops the old
 * frame and bitmap, resets the held time, refreshes stream and display information and then asks
 * for a new frame.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.pSystemClr;

namespace melveLia.MedullaClr.MediaClr.FormControls
{
    /// <summary>
    /// The state, display and option members of the frame view that the other parts and the
    /// controls holding a frame view use, over the fields declared in FrameViewControl.cs.
    /// </summary>
    public partial class FrameViewControl
    {
        /// <summary>
        /// Backing field of Waiting; it is declared in this part, unlike the other fields used
        /// here.
        /// </summary>
        private bool mWaiting;

        #region Media and frame

        /// <summary>
        /// The media whose frames are shown. A new media drops the frame of the old one, reads the
        /// new stream info and display type and asks for a new frame.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ISuperMedia Media
        {
            [DebuggerStepThrough]
            get { return mMedia; }
            set
            {
                // Reference comparison: assigning the media already held does nothing, so no frame
                // is closed or fetched again.
                if (mMedia != value)
                {
                    mMedia = value;
                    // Goes through ClearDisplayFrame, not the DisplayFrame setter, so the old
                    // frame is closed and no DisplayFrameChanged event is raised for it.
                    ClearDisplayFrame();
                    // The private setter disposes the old bitmap, so nothing drawn from the
                    // previous media stays alive.
                    FrameBitmap = null;
                    InternalErrorText = null;
                    // Without this reset, a new media at the same time code as the old frame could
                    // be taken as already fetched.
                    DisplayFrameTimeCode = double.MaxValue;
                    UpdateVideoStreamInf();
                    UpdateMediaDisplay();
                    // The sliders and the frame status are only flagged here and brought up to
                    // date later.
                    NeedUpdateSliders = true;
                    NeedUpdateDisplayFrameStatus = true;
                    // No frame is requested while the control is being disposed.
                    if (!Disposing)
                        RefreshFrame();
                }
            }
        }

        /// <summary>
        /// The frame shown now. Setting a frame announces it through DisplayFrameChanged.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ISuperVidFrame DisplayFrame
        {
            [DebuggerStepThrough]
            get { return mDisplayFrame; }
            set
            {
                // Reference comparison; assigning the same frame again raises no event.
                if (mDisplayFrame != value)
                {
                    mDisplayFrame = value;
                    // A null frame is stored silently, and no event fires while disposing. The
                    // replaced frame is not closed here; ClearDisplayFrame is the path that closes
                    // it.
                    if (value != null && !Disposing)
                        OnDisplayFrameChanged(value);
                }
            }
        }

        /// <summary>
        /// Closes the shown frame and forgets it.
        /// </summary>
        private void ClearDisplayFrame()
        {
            // The field is cleared before Close runs, so mDisplayFrame never points at a closed
            // frame, even if Close throws.
            ISuperVidFrame frame = mDisplayFrame;
            mDisplayFrame = null;
            if (frame != null)
                frame.Close();
        }

        /// <summary>
        /// The bitmap made from the shown frame. A replaced bitmap is disposed.
        /// </summary>
        [Browsable(false)]
        public Bitmap FrameBitmap
        {
            [DebuggerStepThrough]
            get { return mFrameBitmap; }
            private set
            {
                // Assigning the bitmap already held must not dispose it, so the equality check
                // comes first.
                if (mFrameBitmap != value)
                {
                    // Whoever replaces the bitmap must not use the old one afterwards, because it
                    // is disposed here.
                    if (mFrameBitmap != null)
                        mFrameBitmap.Dispose();
                    mFrameBitmap = value;
                }
            }
        }

        /// <summary>
        /// Media time (seconds) of the frame held; double.MaxValue forces the next fetch.
        /// </summary>
        private double DisplayFrameTimeCode
        {
            get { return mDisplayFrameTimeCode; }
            set { mDisplayFrameTimeCode = value; }
        }

        /// <summary>
        /// The current media time code of the linked media property; Disabled without one.
        /// </summary>
        [Browsable(false)]
        public TimeCode CurrentTC
        {
            // Without a media property this yields TimeCode.Disabled, whereas CurrentTimeCode
            // yields 0 in the same case.
            get { return MediaProperty == null ? TimeCode.Disabled : MediaProperty.MediaTimeCode; }
        }

        /// <summary>
        /// The current media time in seconds; 0 without a media property.
        /// </summary>
        [Browsable(false)]
        public double CurrentTimeCode
        {
            get { return MediaProperty == null ? 0 : MediaProperty.MediaTimeCode.Time; }
        }

        [Browsable(false)]
        public EditorCollection Editors
        {
            [DebuggerStepThrough]
            get { return mEditors; }
        }

        private EditorBase FocusedEditor
        {
            get { return mFocusedEditor; }
            set { mFocusedEditor = value; }
        }

        /// <summary>
        /// Same ownership rule as FrameBitmap: a replaced SmartMetric is disposed, so an old metric
        /// must not be used after it is replaced.
        /// </summary>
        private SmartMetric Metric
        {
            get { return mMetric; }
            set
            {
                if (mMetric != value)
                {
                    if (mMetric != null)
                        mMetric.Dispose();
                    mMetric = value;
                }
            }
        }

        [Browsable(false)]
        public DisplayGeometry DisplayGeometryType
        {
            // Unknown while no metric is set.
            get { return Metric == null ? DisplayGeometry.Unknown : Metric.DisplayGeometry; }
        }

        [Browsable(false)]
        public DisplayFrameStatusType DisplayFrameStatus
        {
            [DebuggerStepThrough]
            get { return mDisplayFrameStatus; }
            private set
            {
                // DisplayFrameStatusChanged fires only on a real change of status.
                if (mDisplayFrameStatus != value)
                {
                    mDisplayFrameStatus = value;
                    OnDisplayFrameStatusChanged(EventArgs.Empty);
                }
            }
        }

        private IAsyncProgress AsyncFrameProgess
        {
            get { return mAsyncFrameProgess; }
            set { mAsyncFrameProgess = value; }
        }

        /// <summary>
        /// Set while a frame is decoded outside playback; the wait cursor shows meanwhile.
        /// </summary>
        private bool Waiting
        {
            get { return mWaiting; }
            set
            {
                if (mWaiting != value)
                {
                    mWaiting = value;
                    // Cursor.Current changes only the cursor now shown; clearing Waiting puts back
                    // the default cursor.
                    Cursor.Current = value ? Cursors.WaitCursor : Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Seconds of the performance clock.
        /// </summary>
        private double SystemTime
        {
            // Read afresh from the performance clock on every access; no value is cached.
            get { return Performence.PerformanceTime(); }
        }

        [Browsable(false)]
        public double RenderFrameTime
        {
            get { return mRenderFrameTime; }
            private set
            {
                // Exact float comparison, so any difference at all raises RenderFrameTimeChanged.
                if (mRenderFrameTime != value)
                {
                    mRenderFrameTime = value;
                    OnRenderFrameTimeChanged(EventArgs.Empty);
                }
            }
        }

        #endregion

        #region Overlays

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Overlay CurrentOverlay
        {
            [DebuggerStepThrough]
            get { return mCurrentOverlay; }
            set
            {
                // A new overlay only triggers a repaint through the base control's Invalidate; no
                // event is raised.
                if (mCurrentOverlay != value)
                {
                    mCurrentOverlay = value;
                    base.Invalidate();
                }
            }
        }

        private StyleType CurrentOverlayStyle
        {
            // With no current overlay the style is Normal and the text is null, so painting code
            // needs no null check on the overlay itself.
            get { return mCurrentOverlay == null ? StyleType.Normal : mCurrentOverlay.Style; }
        }

        private string CurrentOverlayText
        {
            get { return mCurrentOverlay == null ? null : mCurrentOverlay.Text; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Overlay ExtraOverlay
        {
            [DebuggerStepThrough]
            get { return mExtraOverlay; }
            set
            {
                if (mExtraOverlay != value)
                {
                    mExtraOverlay = value;
                    base.Invalidate();
                }
            }
        }

        #endregion

        #region Display

        [DefaultValue(1.0f)]
        public float DisplayScale
        {
            [DebuggerStepThrough]
            get { return mDisplayScale; }
            set
            {
                // UpdateLastDisplayOption and the repaint run on every change, but the scale
                // events fire only after initialisation. A scale set while the control is being
                // built therefore announces nothing.
                if (mDisplayScale != value)
                {
                    mDisplayScale = value;
                    NeedUpdateSliders = true;
                    UpdateLastDisplayOption();
                    if (Initialized)
                    {
                        OnDisplayScaleChanged(EventArgs.Empty);
                        OnDisplayPropertyChanged();
                    }
                    Invalidate();
                }
            }
        }

        public Padding ScrollEnlargement
        {
            [DebuggerStepThrough]
            get { return mScrollEnlargement; }
            // Changing the enlargement only flags the sliders for an update; it neither repaints
            // nor raises an event.
            set
            {
                if (mScrollEnlargement != value)
                {
                    mScrollEnlargement = value;
                    NeedUpdateSliders = true;
                }
            }
        }

        private Point ScrollOffset
        {
            get { return mScrollOffset; }
        }

        /// <summary>
        /// Slider steps per degree of spherical rotation.
        /// </summary>
        private float SphericalSliderScale
        {
            // With 10 steps per degree, a full horizontal turn of 2π rad (360°) spans 3600 slider
            // steps, and the vertical π rad (180°) spans 1800.
            get { return 10f; }
        }

        /// <summary>
        /// A spherical frame turns once around horizontally and half around vertically.
        /// </summary>
        private PointF MaximumSphericalRotationRAD
        {
            get { return new PointF((float)(2 * Math.PI), (float)Math.PI); }
        }

        /// <summary>
        /// The default is Guid.Empty. RealDisplayType below is a separate value that is set only
        /// inside the class.
        /// </summary>
        [DefaultValue(typeof(Guid), "00000000-0000-0000-0000-000000000000")]
        public Guid DisplayType
        {
            [DebuggerStepThrough]
            get { return mDisplayType; }
            set
            {
                if (mDisplayType != value)
                {
                    mDisplayType = value;
                    UpdateMediaDisplay();
                    OnOptionChanged("DisplayType");
                }
            }
        }

        [Browsable(false)]
        public Guid RealDisplayType { get; private set; }

        [Browsable(false)]
        public bool S3D { get; private set; }

        [Browsable(false)]
        public bool Spherical { get; private set; }

        /// <summary>
        /// Starts with the two lowest bits set (3u) and can only be changed from inside the class.
        /// </summary>
        [Browsable(false)]
        public uint S3DEyeMask { get; private set; } = 3u;

        public MedullaMedia.DeinterlaceModeType DisplayFieldType
        {
            [DebuggerStepThrough]
            get { return mDisplayFieldType; }
            set
            {
                if (mDisplayFieldType != value)
                {
                    mDisplayFieldType = value;
                    // The bitmap is rebuilt from the held frame only when a frame exists and
                    // playback is not running.
                    if (DisplayFrame != null && !Playing)
                        UpdateBitmapFromDisplayFrame();
                    // Two notifications go out: the specific field-type event, and the general
                    // option change that also repaints.
                    OnDisplayFieldTypeChanged(EventArgs.Empty);
                    OnOptionChanged("DisplayFieldType");
                }
            }
        }

        [DefaultValue(typeof(InvalidateModeType), "NewRenderFrame")]
        public InvalidateModeType InvalidateMode
        {
            get { return mInvalidateMode; }
            set { mInvalidateMode = value; }
        }

        [Browsable(false)]
        public float PlaybackFrameStep
        {
            get { return mPlaybackFrameStep; }
        }

        /// <summary>
        /// Playback counts as running exactly while a playback thread object is held.
        /// </summary>
        private bool IsPlayback
        {
            get { return PlaybackThread != null; }
        }

        /// <summary>
        /// Start of the range played: the edit range of the media property.
        /// </summary>
        private TimeCode PlaybackStartTimeCode
        {
            // Start and end each go through GetPlayTimeBounds, which may fill in PlayTimeBounds on
            // first use.
            get { return GetPlayTimeBounds().Start; }
        }

        private TimeCode PlaybackLastTimeCode
        {
            get { return GetPlayTimeBounds().End; }
        }

        private double PlaybackDurationTime
        {
            get
            {
                TimeBounds tb = GetPlayTimeBounds();
                // Negative lengths are clamped to 0. For example, Start 10 s and End 4 s give 0,
                // while Start 2 s and End 7.5 s give 5.5.
                return Math.Max(0, tb.End.Time - tb.Start.Time);
            }
        }

        private TimeBounds GetPlayTimeBounds()
        {
            // PlayTimeBounds is filled from the edit range only when it is disabled or invalid.
            // After that it is kept, so later edit-range changes are not picked up until it
            // becomes disabled or invalid again. Without a media property the bounds are returned
            // unchanged.
            if (TimeBounds.IsDisabledOrInvalid(PlayTimeBounds) && MediaProperty != null)
                PlayTimeBounds = MediaProperty.EditTimeRange;
            return PlayTimeBounds;
        }

        #endregion

        #region Options

        /// <summary>
        /// Announces a changed option and repaints.
        /// </summary>
        private void OnOptionChanged(string name)
        {
            // PropertyChanged fires only once the control is Initialized, but the repaint happens
            // either way.
            if (Initialized)
                OnPropertyChanged(new PropertyEventArgs(name));
            Invalidate();
        }

        [DefaultValue(true)]
        public bool AutoMedia
        {
            get { return mAutoMedia; }
            set
            {
                if (mAutoMedia != value)
                {
                    mAutoMedia = value;
                    // UpdateMedia is skipped while disposing and in the designer. The flag is
                    // still stored in those cases, so it takes effect on the next real change.
                    if (!Disposing && !DesignMode)
                        UpdateMedia();
                }
            }
        }

        /// <summary>
        /// This and the next few options only store the value; they raise no event and cause no
        /// repaint, so readers see the value the next time they look.
        /// </summary>
        [DefaultValue(true)]
        public bool AsynRefresh
        {
            get { return mAsynRefresh; }
            set { mAsynRefresh = value; }
        }

        [DefaultValue(true)]
        public bool PlayThreadEnabled
        {
            get { return mPlayThreadEnabled; }
            set { mPlayThreadEnabled = value; }
        }

        [DefaultValue(false)]
        public bool MediaDisplayAllowed
        {
            get { return mMediaDisplayAllowed; }
            set { mMediaDisplayAllowed = value; }
        }

        [DefaultValue(false)]
        public bool AutoDetectImageSequence
        {
            get { return mAutoDetectImageSequence; }
            set { mAutoDetectImageSequence = value; }
        }

        [DefaultValue(false)]
        public bool RefreshFrameOnTimeRangeChanged
        {
            get { return mRefreshFrameOnTimeRangeChanged; }
            set { mRefreshFrameOnTimeRangeChanged = value; }
        }

        /// <summary>
        /// The options from here on share one pattern: on change they call OnOptionChanged with the
        /// property's own name as the event text.
        /// </summary>
        [DefaultValue(false)]
        public bool ImageZoomViaDecoder
        {
            get { return mImageZoomViaDecoder; }
            set
            {
                if (mImageZoomViaDecoder != value)
                {
                    mImageZoomViaDecoder = value;
                    OnOptionChanged("ImageZoomViaDecoder");
                }
            }
        }

        [DefaultValue(false)]
        public bool ReduceEditFrameSize
        {
            get { return mReduceEditFrameSize; }
            set
            {
                if (mReduceEditFrameSize != value)
                {
                    mReduceEditFrameSize = value;
                    OnOptionChanged("ReduceEditFrameSize");
                }
            }
        }

        [DefaultValue(1.0f)]
        public float MaximumPauseRenderScale
        {
            get { return mMaximumPauseRenderScale; }
            set
            {
                if (mMaximumPauseRenderScale != value)
                {
                    mMaximumPauseRenderScale = value;
                    OnOptionChanged("MaximumPauseRenderScale");
                }
            }
        }

        [DefaultValue(1.0f)]
        public float MaximumPlaybackRenderScale
        {
            get { return mMaximumPlaybackRenderScale; }
            set
            {
                if (mMaximumPlaybackRenderScale != value)
                {
                    mMaximumPlaybackRenderScale = value;
                    OnOptionChanged("MaximumPlaybackRenderScale");
                }
            }
        }

        [DefaultValue(false)]
        public bool PlayDetailsViewVisible
        {
            get { return mPlayDetailsViewVisible; }
            set
            {
                if (mPlayDetailsViewVisible != value)
                {
                    mPlayDetailsViewVisible = value;
                    OnOptionChanged("PlayDetailsViewVisible");
                }
            }
        }

        [DefaultValue(false)]
        public bool ReducePlaybackFrameSizeAtLowSpeedEnabled
        {
            get { return mReducePlaybackFrameSizeAtLowSpeedEnabled; }
            set
            {
                if (mReducePlaybackFrameSizeAtLowSpeedEnabled != value)
                {
                    mReducePlaybackFrameSizeAtLowSpeedEnabled = value;
                    OnOptionChanged("ReducePlaybackFrameSizeAtLowSpeedEnabled");
                }
            }
        }

        [DefaultValue(false)]
        public bool UseHighPlaybackRateEnabled
        {
            get { return mUseHighPlaybackRateEnabled; }
            set
            {
                if (mUseHighPlaybackRateEnabled != value)
                {
                    mUseHighPlaybackRateEnabled = value;
                    OnOptionChanged("UseHighPlaybackRateEnabled");
                }
            }
        }

        [DefaultValue(false)]
        public bool UseDisplaySizeAtPlaybackEnabled
        {
            get { return mUseDisplaySizeAtPlaybackEnabled; }
            set
            {
                if (mUseDisplaySizeAtPlaybackEnabled != value)
                {
                    mUseDisplaySizeAtPlaybackEnabled = value;
                    OnOptionChanged("UseDisplaySizeAtPlaybackEnabled");
                }
            }
        }

        /// <summary>
        /// The event carries the property name "UseNonePlaybackLatency", not the backing field
        /// name, so listeners must match on the property name.
        /// </summary>
        [DefaultValue(false)]
        public bool UseNonePlaybackLatency
        {
            get { return mNonePlaybackLatency; }
            set
            {
                if (mNonePlaybackLatency != value)
                {
                    mNonePlaybackLatency = value;
                    OnOptionChanged("UseNonePlaybackLatency");
                }
            }
        }

        [DefaultValue(false)]
        public bool ShowSphereOverlayGrid
        {
            get { return mShowSphereOverlayGrid; }
            set
            {
                if (mShowSphereOverlayGrid != value)
                {
                    mShowSphereOverlayGrid = value;
                    OnOptionChanged("ShowSphereOverlayGrid");
                }
            }
        }

        /// <summary>
        /// Plain stored flags like these raise no notification when they change.
        /// </summary>
        [DefaultValue(false)]
        public bool PaintEditorsOnPlayback
        {
            get { return mPaintEditorsOnPlayback; }
            set { mPaintEditorsOnPlayback = value; }
        }

        [DefaultValue(true)]
        public bool LowPlaybackWarningEnabled
        {
            get { return mLowPlaybackWarningEnabled; }
            set { mLowPlaybackWarningEnabled = value; }
        }

        [DefaultValue(true)]
        public bool FireDisplayFrameEventOnPlayback
        {
            get { return mFireDisplayFrameEventOnPlayback; }
            set { mFireDisplayFrameEventOnPlayback = value; }
        }

        #endregion

        #region Appearance

        /// <summary>
        /// Each appearance setter repaints only when its value actually changes.
        /// </summary>
        [DefaultValue(null)]
        public string NoMediaText
        {
            get { return mNoMediaText; }
            set
            {
                if (mNoMediaText != value)
                {
                    mNoMediaText = value;
                    base.Invalidate();
                }
            }
        }

        [DefaultValue(true)]
        public bool ShowDefaultNoMediaText
        {
            get { return mShowDefaultNoMediaText; }
            set
            {
                if (mShowDefaultNoMediaText != value)
                {
                    mShowDefaultNoMediaText = value;
                    base.Invalidate();
                }
            }
        }

        [DefaultValue(0)]
        public int BorderSize
        {
            get { return mBorderSize; }
            set
            {
                if (mBorderSize != value)
                {
                    mBorderSize = value;
                    base.Invalidate();
                }
            }
        }

        /// <summary>
        /// DefaultValue only tells the designer which value needs no serialising; the field's
        /// starting value is set wherever the field is declared.
        /// </summary>
        [DefaultValue(typeof(Color), "Orange")]
        public Color BorderColor
        {
            get { return mBorderColor; }
            set
            {
                if (mBorderColor != value)
                {
                    mBorderColor = value;
                    base.Invalidate();
                }
            }
        }

        [DefaultValue(typeof(HatchStyle), "BackwardDiagonal")]
        public HatchStyle BorderHatchStyle
        {
            get { return mBorderHatchStyle; }
            set
            {
                if (mBorderHatchStyle != value)
                {
                    mBorderHatchStyle = value;
                    base.Invalidate();
                }
            }
        }

        [DefaultValue(typeof(Color), "Black")]
        public Color EmptyBackgroundColor
        {
            get { return mEmptyBackgroundColor; }
            set
            {
                if (mEmptyBackgroundColor != value)
                {
                    mEmptyBackgroundColor = value;
                    base.Invalidate();
                }
            }
        }

        [DefaultValue(typeof(Color), "Gray")]
        public Color EmptyBackgroundForeColor
        {
            get { return mEmptyBackgroundForeColor; }
            set
            {
                if (mEmptyBackgroundForeColor != value)
                {
                    mEmptyBackgroundForeColor = value;
                    base.Invalidate();
                }
            }
        }

        [DefaultValue(typeof(Color), "Silver")]
        public Color ExtraTextFgColor
        {
            get { return mExtraTextFgColor; }
            set
            {
                if (mExtraTextFgColor != value)
                {
                    mExtraTextFgColor = value;
                    base.Invalidate();
                }
            }
        }

        public Point BackgroundImageOffset
        {
            get { return mBackgroundImageOffset; }
            set
            {
                if (mBackgroundImageOffset != value)
                {
                    mBackgroundImageOffset = value;
                    base.Invalidate();
                }
            }
        }

        /// <summary>
        /// Opacity, scale and colour factors are stored as given, with no clamping in this part.
        /// </summary>
        [DefaultValue(1.0f)]
        public float BackgroundImageOpacity
        {
            get { return mBackgroundImageOpacity; }
            set
            {
                if (mBackgroundImageOpacity != value)
                {
                    mBackgroundImageOpacity = value;
                    base.Invalidate();
                }
            }
        }

        [DefaultValue(1.0f)]
        public float BackgroundImageScale
        {
            get { return mBackgroundImageScale; }
            set
            {
                if (mBackgroundImageScale != value)
                {
                    mBackgroundImageScale = value;
                    base.Invalidate();
                }
            }
        }

        [DefaultValue(1.0f)]
        public float BackgroundImageColors
        {
            get { return mBackgroundImageColors; }
            set
            {
                if (mBackgroundImageColors != value)
                {
                    mBackgroundImageColors = value;
                    base.Invalidate();
                }
            }
        }

        #endregion
    }
}
