/*
 * Draws a media time ruler and edits positions on it. The header strip shows frame ticks, timecode
 * labels and the cut-in/cut-out range; the content area below shows fainter grid lines; a needle
 * marks the current time. Mouse drags and keys move the needle and the cut points. Time maps to
 * pixels through DisplayStartTime and DisplayPixelPerSecound, and TimeToPixelPosition and
 * TimeFormPixelPosition convert in each direction. A linked MediaPropertyComponent supplies
 * defaults and receives changes; DisableNotifyCount suppresses echoes between the two sides.
 * Static layers are cached in BackgroundBitmap, which ClearPaintCache drops after any change that
 * affects them, while the needle is drawn fresh on each paint.
 */
using System;
using System.Windows.Forms;
using melveLia.MedullaClr.MediaClr.Service;
using System.ComponentModel;
using System.Drawing;
using melveLia.MedullaClr.MediaClr;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Diagnostics;

namespace melveLia.MercalliUI
{
    /// <summary>
    /// ISupportInitialize lets designer code set many properties between BeginInit and EndInit;
    /// while Initialized is false, most setters store their value without clearing the cache or
    /// repainting, and media event handlers do nothing.
    /// </summary>
    public class TimeRulerControl
        : UserControl, ISupportInitialize
    {
        /// <summary>
        /// Starts true, so a control created in code without BeginInit reacts to changes at once;
        /// only BeginInit clears it.
        /// </summary>
        private bool Initialized = true;
        /// <summary>
        /// Echo guard: raised around every write that crosses between this control and
        /// MediaProperty, so the change event the other side fires in response is ignored while it
        /// is nonzero.
        /// </summary>
        private int DisableNotifyCount;

        /// <summary>
        /// Header strip height in pixels, below the top padding; ticks, labels, cut symbols and the
        /// cut-range bar live here, and the content area starts under it.
        /// </summary>
        private int mHeaderHeight = 18;

        /// <summary>
        /// Time shown at the left edge of DisplayBounds; TimeToPixelPosition subtracts it before
        /// scaling.
        /// </summary>
        private double mDisplayStartTime;
        /// <summary>
        /// Used only when AutoFit is off or the edit duration is not positive; the getter always
        /// multiplies it by NoniusScale.
        /// </summary>
        private double mDisplayPixelPerSecound = 100;

        /// <summary>
        /// 0 means no own rate: FrameRate then returns the online media rate or 29.97.
        /// </summary>
        private double mFrameRate;
        /// <summary>
        /// 0 means one frame, taken from FrameRate at read time.
        /// </summary>
        private double mNeedleCursorStep;

        /// <summary>
        /// double.MinValue marks not set: EditStartTime then reads 0 and EditDurationTime reads the
        /// online media duration or 5 s.
        /// </summary>
        private double mEditStartTime = double.MinValue;
        private double mEditDurationTime = double.MinValue;

        /// <summary>
        /// When on, the whole edit range is stretched across the display width and the
        /// pixel-per-second setter is ignored.
        /// </summary>
        private Boolean mAutoFit = true;
        /// <summary>
        /// Multiplies the pixel-per-second rate in both the fitted and the fixed case.
        /// </summary>
        private double mNoniusScale = 1.0;

        /// <summary>
        /// When on, dragging a cut point also moves the needle to it and hides the needle while
        /// dragging.
        /// </summary>
        private bool mNeedleToCutLocation;

        private bool mAutoSnap = true;
        /// <summary>
        /// Turns the cut range drawing and cut-knob hit testing on or off.
        /// </summary>
        private bool mCutIOVisible = true;
        /// <summary>
        /// Needed in addition to CutIOVisible before the cut range bar can be hit and dragged.
        /// </summary>
        private bool mCutIOEnabled;
        /// <summary>
        /// double.MinValue makes NeedleTime read MediaProperty.MediaTime instead of a local value.
        /// </summary>
        private double mNeedleTime = double.MinValue;

        private Color mBackgroundColor = Color.Black;
        private Color mBorderColor = Color.Black;
        private Color mBorderColorFocused = Color.Bisque;

        private Color mCutRangeColor = Color.Turquoise;
        private Color mCutRangeColorSelected = Color.Orange;

        private Color mNoniusColor = Color.DimGray;
        private int mBorderSize = 1;
        private int mEdgeRound = 6;
        private Color mNoniusTextColor = Color.DarkGray;
        private Color mCurrentNeedleColor = Color.Red;
        private Image mCurrentKnobImage;
        private Point mCurrentKnobOffset;

        /// <summary>
        /// Alpha of the lower gradient end of the gloss, as a fraction of 255; the default 0 fades
        /// the gloss to fully transparent.
        /// </summary>
        private float mGlossOpacity;
        /// <summary>
        /// Gloss top as a fraction of the client height, and GlossHeight as a fraction of
        /// mHeaderHeight.
        /// </summary>
        private float mGlossStart;
        private float mGlossHeight = 0.7f;

        /// <summary>
        /// Default label font, 7 points; DrawRulerLabel measures its spacing from this font.
        /// </summary>
        private Font mNoniusFont;

        /// <summary>
        /// Set through the MediaProperty property so its four events are unsubscribed and
        /// subscribed in step with the field.
        /// </summary>
        private MediaPropertyComponent mMediaProperty;
        private MediaPlaybackComponent mPlaybackService;
        private MediaBinComponent mMediaBin;

        /// <summary>
        /// When set, a click moves focus to this control instead of the ruler.
        /// </summary>
        private Control mFriendControl;

        private Point mLastMouseLocation;

        /// <summary>
        /// InitializeComponent runs first so the components container exists; PrvInit then sets
        /// styles and creates both cut items.
        /// </summary>
        public TimeRulerControl()
        {
            InitializeComponent();
            PrvInit();
        }

        private void PrvInit()
        {
            // Double buffering and ResizeRedraw avoid flicker and force a repaint on each resize;
            // a transparent BackColor is only accepted once SupportsTransparentBackColor is set,
            // so this order is required.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            // Sets the base property directly because the BackColor declared here only has a
            // getter.
            base.BackColor = Color.Transparent;

            // init internal values
            mNoniusFont = new Font(FontFamily.GenericSansSerif, 7);

            // set Bobs
            CutIn = new TimeRulerBobItem(TimeRulerBobItem.RulerBobType.CutIn);
            // Both items report to the same handler, so moving either one pushes both cut times to
            // the media.
            CutOut = new TimeRulerBobItem(TimeRulerBobItem.RulerBobType.CutOut);
            // Each item keeps a reference back to this ruler; _DrawBob skips items whose Ruler is
            // null.
            CutIn.Ruler = this;
            CutOut.Ruler = this;
            CutIn.TimeChanged += new EventHandler(CutIn_TimeRangeChanged);
            CutOut.TimeChanged += new EventHandler(CutIn_TimeRangeChanged);
        }

        /// <summary>
        /// Called from Dispose. Clearing the links through their properties unsubscribes the media
        /// events, so the media component no longer holds handlers into this control; then the
        /// cached bitmap and both cut items are released.
        /// </summary>
        private void PrvDispose()
        {
            MediaProperty = null;
            PlaybackService = null;
            FriendControl = null;
            MediaBin = null;

            ClearPaintCache();

            // dispose Bobs
            if (CutIn != null)
            {
                CutIn.Dispose();
            }
            if (CutOut != null)
            {
                CutOut.Dispose();
            }
            CutIn = null;
            CutOut = null;
        }

        /// <summary>
        /// Pushes the raw item times, including the double.MinValue marker after a reset, to the
        /// media. The counter stops the MediaRangeChanged event this causes from writing the times
        /// back, and the handler itself does nothing while a media event is being applied.
        /// </summary>
        private void CutIn_TimeRangeChanged(object sender, EventArgs e)
        {
            if (!DesignMode && Initialized && DisableNotifyCount == 0 && MediaProperty != null)
            {
                DisableNotifyCount++;
                MediaProperty.MediaCutInTime = CutIn.Time;
                MediaProperty.MediaCutOutTime = CutOut.Time;
                DisableNotifyCount--;
            }
        }

        #region ISupportInitialize-interface

        /// <summary>
        /// Signals the object that initialization is starting.
        /// </summary>
        public void BeginInit()
        {
            Initialized = false;
        }

        /// <summary>
        /// Signals the object that initialization is complete.
        /// </summary>
        public void EndInit()
        {
            Initialized = true;
        }

        #endregion ISupportInitialize-interface

        #region Linking Problemgebiete

        /// <summary>
        /// Mediaproperty of the Controlled Media
        /// </summary>
        [Category("Linking")]
        public MediaPropertyComponent MediaProperty
        {
            // The setter only acts on a real change, so assigning the same instance again cannot
            // subscribe its handlers twice; the old instance is unsubscribed before the field is
            // replaced. No repaint is triggered here; media values are read lazily by getters such
            // as FrameRate and EditDurationTime.
            [DebuggerStepThrough]
            get
            {
                return mMediaProperty;
            }
            set
            {
                if (mMediaProperty != value)
                {
                    if (mMediaProperty != null)
                    {
                        mMediaProperty.MediaDurationChanged -= new System.EventHandler(mMediaProperty_MediaDurationChanged);
                        mMediaProperty.MediaRangeChanged -= new System.EventHandler(mMediaProperty_MediaRangeChanged);
                        mMediaProperty.MediaTimeChanged -= new System.EventHandler(mMediaProperty_MediaTimeChanged);
                        mMediaProperty.MediaChanged -= new System.EventHandler(mMediaProperty_MediaChanged);
                    }

                    mMediaProperty = value;

                    if (mMediaProperty != null)
                    {
                        mMediaProperty.MediaDurationChanged += new System.EventHandler(mMediaProperty_MediaDurationChanged);
                        mMediaProperty.MediaRangeChanged += new System.EventHandler(mMediaProperty_MediaRangeChanged);
                        mMediaProperty.MediaTimeChanged += new System.EventHandler(mMediaProperty_MediaTimeChanged);
                        mMediaProperty.MediaChanged += new System.EventHandler(mMediaProperty_MediaChanged);
                    }
                }
            }
        }

        /// <summary>
        /// A new media resets the own frame rate and duration to their markers so both follow the
        /// new media, then pulls cut and needle times. The raised counter keeps the cut-item
        /// handler and the NeedleTime setter from writing these values back.
        /// </summary>
        private void mMediaProperty_MediaChanged(object sender, EventArgs e)
        {
            if (!DesignMode && Initialized && DisableNotifyCount == 0)
            {
                // Cleared first because the duration and frame rate defaults behind the cached
                // ticks may differ for the new media.
                ClearPaintCache();

                DisableNotifyCount++;

                FrameRate = 0;
                EditDurationTime = double.MinValue;
                // The CutInTime setter stores double.MinValue when the value equals EditStartTime,
                // so a cut at the media start keeps tracking the edit start.
                CutInTime = MediaProperty.MediaCutInTime;
                CutOutTime = MediaProperty.MediaCutOutTime;
                NeedleTime = MediaProperty.MediaTime;

                DisableNotifyCount--;

                Invalidate();
            }
        }

        /// <summary>
        /// With the counter raised, the NeedleTime setter only stores the media time locally and
        /// does not send it back.
        /// </summary>
        private void mMediaProperty_MediaTimeChanged(object sender, EventArgs e)
        {
            if (!DesignMode && Initialized && DisableNotifyCount == 0)
            {
                DisableNotifyCount++;
                NeedleTime = MediaProperty.MediaTime;
                DisableNotifyCount--;
            }
        }

        /// <summary>
        /// Copies the media cut range into the items; the counter suppresses
        /// CutIn_TimeRangeChanged, which would otherwise push both values straight back.
        /// </summary>
        private void mMediaProperty_MediaRangeChanged(object sender, EventArgs e)
        {
            if (!DesignMode && Initialized && DisableNotifyCount == 0)
            {
                DisableNotifyCount++;
                CutInTime = MediaProperty.MediaCutInTime;
                CutOutTime = MediaProperty.MediaCutOutTime;
                DisableNotifyCount--;
            }
        }

        /// <summary>
        /// Resets the duration to its marker so EditDurationTime reads the new media duration, and
        /// rebuilds the ticks that depend on it.
        /// </summary>
        private void mMediaProperty_MediaDurationChanged(object sender, EventArgs e)
        {
            if (!DesignMode && Initialized && DisableNotifyCount == 0)
            {
                ClearPaintCache();

                DisableNotifyCount++;
                EditDurationTime = double.MinValue;
                DisableNotifyCount--;

                Invalidate();
            }
        }

        /// <summary>
        /// Playback Service Component.
        /// </summary>
        [Category("Linking")]
        [DefaultValue(typeof(MediaPlaybackComponent), "null")]
        public MediaPlaybackComponent PlaybackService
        {
            // Only stored; TogglePlayback, StartPlayback and StopPlayback call it when it is not
            // null.
            [DebuggerStepThrough]
            get
            {
                return mPlaybackService;
            }
            set
            {
                mPlaybackService = value;
            }
        }

        /// <summary>
        /// Integration with the Media Bin Service Component.
        /// </summary>
        [Category("Linking")]
        [DefaultValue(typeof(MediaBinComponent), "null")]
        public MediaBinComponent MediaBin
        {
            // When set, the media track keys become input keys and select the previous or next
            // clip.
            [DebuggerStepThrough]
            get
            {
                return mMediaBin;
            }
            set
            {
                mMediaBin = value;
            }
        }

        /// <summary>
        /// This control has key focus on click.
        /// </summary>
        [Category("Linking")]
        public Control FriendControl
        {
            // Read only by SetFocus.
            [DebuggerStepThrough]
            get
            {
                return mFriendControl;
            }
            set
            {
                mFriendControl = value;
            }
        }

        #endregion Linking Problemgebiete

        #region Timing Problemgebiete

        /// <summary>
        /// Timebase rate (Pixel per second)
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("Timing")]
        public double DisplayPixelPerSecound
        {
            // In AutoFit mode the rate fits the edit duration to the display width. Example: width
            // 400 and default padding 8 + 8 leave 384 px; a 5 s duration gives 76.8 px/s, times
            // NoniusScale 1.
            [DebuggerStepThrough]
            get
            {
                if (AutoFit)
                {
                    double eDistance = EditDurationTime;

                    // A zero or negative duration would divide by zero or flip the scale, so the
                    // fixed rate is used instead.
                    if (eDistance > 0)
                    {
                        return NoniusScale * ((ClientSize.Width - Padding.Horizontal) / eDistance);
                    }
                }

                return NoniusScale * mDisplayPixelPerSecound;
            }
            // Ignored while AutoFit is on; the value is clamped to at least 0.001 px/s so later
            // divisions by this rate never divide by zero.
            set
            {
                if (!AutoFit)
                {
                    value = Math.Max(0.001, value);

                    if (mDisplayPixelPerSecound != value)
                    {
                        mDisplayPixelPerSecound = value;

                        if (Initialized)
                        {
                            ClearPaintCache();
                            Invalidate();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Time Position for the first visible edit time
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("Timing")]
        public double DisplayStartTime
        {
            // Changing the start scrolls all time-to-pixel mappings, so the cached ticks and
            // labels must be rebuilt.
            [DebuggerStepThrough]
            get
            {
                return mDisplayStartTime;
            }
            set
            {
                if (mDisplayStartTime != value)
                {
                    mDisplayStartTime = value;
                    if (Initialized)
                    {
                        ClearPaintCache();
                        Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// frames per second for Timecode
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("Timing")]
        [DefaultValue(25)]
        public double FrameRate
        {
            // Example: with no own rate, an online 25 fps media returns 25; offline, or with no
            // media, 29.97 is used.
            [DebuggerStepThrough]
            get
            {
                if (mFrameRate == 0)
                {
                    if (MediaProperty != null && MediaProperty.Online)
                    {
                        return MediaProperty.FrameRate.Rate;
                    }

                    return 29.97;
                }

                return mFrameRate;
            }
            set
            {
                // A value equal to the media rate is stored as 0 so the ruler keeps following the
                // media if its rate later changes. Example: media at 25, setting 25 stores 0,
                // setting 30 stores 30. The comparison is made even when the media is offline.
                if (MediaProperty != null)
                {
                    if (MediaProperty.FrameRate.Rate == value)
                    {
                        value = 0;
                    }
                }

                if (mFrameRate != value)
                {
                    mFrameRate = value;
                    if (Initialized)
                    {
                        ClearPaintCache();
                        Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Needle Cursor Step (Keyboard) in seconds
        /// </summary>
        [Category("Timing")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double NeedleCursorStep
        {
            // Example: at 25 fps the default step is 1/25 = 0.04 s, one frame per key press when
            // no media is linked.
            [DebuggerStepThrough]
            get
            {
                if (mNeedleCursorStep == 0)
                {
                    return 1.0 / FrameRate;
                }

                return mNeedleCursorStep;
            }
            set
            {
                mNeedleCursorStep = value;
            }
        }

        /// <summary>
        /// First time minute
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("Timing")]
        public double EditStartTime
        {
            // The double.MinValue marker reads as 0, so the edit range starts at zero until a
            // start is set.
            [DebuggerStepThrough]
            get
            {
                if (mEditStartTime == double.MinValue)
                {
                    return 0;
                }

                return mEditStartTime;
            }
            set
            {
                if (mEditStartTime != value)
                {
                    mEditStartTime = value;
                    if (Initialized)
                    {
                        ClearPaintCache();
                        Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// last time minute
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("Timing")]
        public double EditEndTime
        {
            // Derived only, with no field; it moves whenever the start or the duration changes,
            // and the cut-out default follows it.
            [DebuggerStepThrough]
            get
            {
                return EditStartTime + EditDurationTime;
            }
        }

        /// <summary>
        /// Time Distance in aktiv edit range for short wrinting index
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("Timing")]
        public double EditDurationTime
        {
            // Example: offline or without media, an unset duration reads 5.0 s, so EditEndTime is
            // 5.0 with the default start.
            [DebuggerStepThrough]
            get
            {
                if (mEditDurationTime == double.MinValue)
                {
                    if (MediaProperty != null && MediaProperty.Online)
                    {
                        return MediaProperty.MediaDuration;
                    }

                    return 5.0;
                }

                return mEditDurationTime;
            }
            set
            {
                // A value equal to the online media duration is stored as the marker so later
                // duration changes are picked up; any other value is kept as an override.
                if (MediaProperty != null && MediaProperty.Online)
                {
                    if (MediaProperty.MediaDuration == value)
                    {
                        value = double.MinValue;
                    }
                }

                if (mEditDurationTime != value)
                {
                    mEditDurationTime = value;
                    if (Initialized)
                    {
                        ClearPaintCache();
                        Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Use Display Panel to fit the whole range.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(typeof(Boolean), "true")]
        [Category("Timing")]
        public bool AutoFit
        {
            // Toggling changes which branch DisplayPixelPerSecound takes, so the cache is rebuilt.
            [DebuggerStepThrough]
            get
            {
                return mAutoFit;
            }
            set
            {
                if (mAutoFit != value)
                {
                    mAutoFit = value;

                    if (Initialized)
                    {
                        ClearPaintCache();
                        Invalidate();
                    }
                }
            }
        }


        #endregion Timing Problemgebiete

        #region Nonius Problemgebiete

        /// <summary>
        /// Internal Nonius scaling factor.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double NoniusScale
        {
            // Unlike most setters, this one clears the cache and repaints even while Initialized
            // is false.
            [DebuggerStepThrough]
            get
            {
                return mNoniusScale;
            }
            set
            {
                if (mNoniusScale != value)
                {
                    mNoniusScale = value;

                    ClearPaintCache();
                    Invalidate();
                }
            }
        }

        #endregion Nonius Problemgebiete

        #region Edit Problemgebiete

        /// <summary>
        /// Ob die Nadel auf andere Schnittpunkte einrastet.
        /// </summary>
        [Category("Edit")]
        [DefaultValue(typeof(Boolean), "true")]
        [Description("Die Nadel rastet auf die CutIO-Position ein")]
        [Browsable(true)]
        public bool AutoSnap
        {
            // Read through InternalAutoSnap, which also checks the Alt key.
            [DebuggerStepThrough]
            get
            {
                return mAutoSnap;
            }
            set
            {
                mAutoSnap = value;
            }
        }

        /// <summary>
        /// Ob die Nadel auf die gerade veränderte Cut In/Out Position gesetzt wird.
        /// </summary>
        [Category("Edit")]
        [Browsable(true)]
        [Description("Die Nadel auf die gerade veränderte Cut In/Out Position setzen")]
        [DefaultValue(typeof(Boolean), "false")]
        public bool NeedleToCutLocation
        {
            // Read on mouse down, on mouse move and when the Edit mode changes.
            [DebuggerStepThrough]
            get
            {
                return mNeedleToCutLocation;
            }
            set
            {
                mNeedleToCutLocation = value;
            }
        }

        /// <summary>
        /// The CutIn Indicator
        /// </summary>
        [Category("Edit")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        internal TimeRulerBobItem CutIn
        {
            // Created in PrvInit and set to null only in PrvDispose; most members dereference it
            // without a null check.
            get; private set;
        }

        /// <summary>
        /// The CutOut Indicator
        /// </summary>
        [Category("Edit")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        internal TimeRulerBobItem CutOut
        {
            get; private set;
        }

        /// <summary>
        /// Aktiv edit zone > CutIO indicator
        /// </summary>
        [Category("Edit")]
        [Browsable(true)]
        [DefaultValue(true)]
        public bool CutIOVisible
        {
            // Turning it off hides the cut range layer and makes HitTest skip both cut knobs.
            [DebuggerStepThrough]
            get
            {
                return mCutIOVisible;
            }
            set
            {
                if (mCutIOVisible != value)
                {
                    mCutIOVisible = value;

                    if (Initialized)
                    {
                        ClearPaintCache();
                        Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Edit Modus on or off
        /// </summary>
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Edit")]
        public bool CutIOEnabled
        {
            // Only HitTest reads it, to allow dragging the whole cut range.
            [DebuggerStepThrough]
            get
            {
                return mCutIOEnabled;
            }
            set
            {
                mCutIOEnabled = value;
            }
        }

        /// <summary>
        /// Time for cut in point. (Out of aktiv edit range = no cut)
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("Edit")]
        public double CutInTime
        {
            // A reset item (double.MinValue) reads as EditStartTime, so an unset cut-in always
            // sits at the start of the edit range.
            [DebuggerStepThrough]
            get
            {
                if (CutIn.Time == double.MinValue)
                {
                    return EditStartTime;
                }
                return CutIn.Time;
            }
            set
            {
                // Mapping the start back to the marker keeps the cut-in tied to EditStartTime.
                // Example: start 0, setting 0 stores double.MinValue and the getter still returns
                // 0.
                if (value == EditStartTime)
                {
                    value = double.MinValue;
                }
                CutIn.Time = value;
            }
        }

        /// <summary>
        /// Time for cut out point. (Out of aktiv edit range = no cut)
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("Edit")]
        public double CutOutTime
        {
            // A reset item reads as EditEndTime, so the default range covers the whole edit range.
            [DebuggerStepThrough]
            get
            {
                if (CutOut.Time == double.MinValue)
                {
                    return EditEndTime;
                }
                return CutOut.Time;
            }
            set
            {
                // Setting the current end stores the marker, so the cut-out follows later duration
                // changes.
                if (value == EditEndTime)
                {
                    value = double.MinValue;
                }
                CutOut.Time = value;
            }
        }

        /// <summary>
        /// Position of the needle [s]
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("Edit")]
        public double NeedleTime
        {
            // The result is always clamped into the edit range by ClaimTimeSE, whether it comes
            // from the local field or from the media.
            [DebuggerStepThrough]
            get
            {
                double tm = mNeedleTime;

                // The marker means the needle follows the media time.
                if (mNeedleTime == double.MinValue && MediaProperty != null)
                {
                    tm = MediaProperty.MediaTime;
                }

                return ClaimTimeSE(tm);
            }
            set
            {
                // An unchanged value does nothing, so repeated mouse moves over the same frame
                // cause no media write or repaint.
                if (mNeedleTime != value)
                {
                    mNeedleTime = value;

                    // The value is pushed to the media only outside an echo and never for the
                    // marker; while a media event is applied the counter is raised and the value
                    // just stays local.
                    if (Initialized && DisableNotifyCount == 0 && MediaProperty != null && mNeedleTime != double.MinValue)
                    {
                        DisableNotifyCount++;
                        MediaProperty.MediaTime = value;
                        // With online media the local value is dropped again so the getter reads
                        // the media's own time; offline the local value is kept and shown.
                        if (MediaProperty.Online)
                        {
                            mNeedleTime = double.MinValue;
                        }
                        DisableNotifyCount--;
                    }

                    if (Initialized)
                    {
                        Invalidate();
                    }
                }
            }
        }

        #endregion Edit Problemgebiete

        #region Protected Fields

        /// <summary>
        /// Result of HitTest, ordered from knobs to the range bar; Non means empty space.
        /// </summary>
        internal enum HitType
        {
            Non,
            CurrentKnob,
            CutInKnob,
            CutOutKnob,
            CutRange,
        }

        /// <summary>
        /// Active mouse drag; set on mouse down from the HitTest result and reset to None on mouse
        /// up or when the control is disabled.
        /// </summary>
        internal enum EditMode
        {
            None,
            MouseMoveCurrentNeedle,
            MouseMoveCutIn,
            MouseMoveCutOut,
            MouseMoveCutRange
        }

        private EditMode mEdit;
        private HitType mHoverType;
        /// <summary>
        /// Hides the needle during paint without touching any public setting.
        /// </summary>
        private bool mInternalHideNeedle;

        /// <summary>
        /// mStartMouseEditTime is the drag anchor time for moving the cut range; OnMouseMove moves
        /// it along with the range.
        /// </summary>
        private Point mStartMouseLocation;
        private double mStartMouseEditTime;

        /// <summary>
        /// Changing the mode decides whether the needle is hidden: only a cut-point drag with
        /// NeedleToCutLocation on hides it. The cursor is refreshed to match the new mode.
        /// </summary>
        private EditMode Edit
        {
            [DebuggerStepThrough]
            get
            {
                return mEdit;
            }
            set
            {
                if (mEdit != value)
                {
                    mEdit = value;               

                    // Each change passes through this switch, so ending a drag by setting None
                    // always shows the needle again.
                    switch (mEdit)
                    {
                        case EditMode.None:
                            InternalHideNeedle = false;
                            break;
                        case EditMode.MouseMoveCurrentNeedle:
                            InternalHideNeedle = false;
                            break;
                        case EditMode.MouseMoveCutIn:
                            InternalHideNeedle = NeedleToCutLocation;
                            break;
                        case EditMode.MouseMoveCutOut:
                            InternalHideNeedle = NeedleToCutLocation;
                            break;
                        case EditMode.MouseMoveCutRange:
                            InternalHideNeedle = false;
                            break;
                        default:
                            break;
                    }

                    if (Initialized)
                    {
                        UpdateCursor();
                    }
                }
            }
        }

        /// <summary>
        /// Changes come from OnMouseMove while no button is pressed; the cursor and a repaint
        /// follow each change.
        /// </summary>
        private HitType Hover
        {
            [DebuggerStepThrough]
            get
            {
                return mHoverType;
            }
            set
            {
                if (mHoverType != value)
                {
                    mHoverType = value;

                    if (Initialized)
                    {
                        UpdateCursor();

                        if (Initialized)
                        {
                            Invalidate();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// OnPaint skips DrawNeedle while this is true.
        /// </summary>
        private bool InternalHideNeedle
        {
            [DebuggerStepThrough]
            get
            {
                return mInternalHideNeedle;
            }
            set
            {
                if (mInternalHideNeedle != value)
                {
                    mInternalHideNeedle = value;

                    if (Initialized)
                    {
                        Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Holding Alt turns snapping off for the current mouse move.
        /// </summary>
        private bool InternalAutoSnap
        {
            [DebuggerStepThrough]
            get
            {
                return (AutoSnap && (ModifierKeys & Keys.Alt) == 0);
            }
        }

        /// <summary>
        /// True only when the cut range is narrower than the edit range on at least one side.
        /// Example: edit range 0..5 with cut 0..5 gives false; cut 1..5 gives true. A full range
        /// can therefore be neither hit nor drawn as a bar.
        /// </summary>
        private bool InternalCutRangeMoveable
        {
            [DebuggerStepThrough]
            get
            {
                return ((CutIOVisible) && (CutInTime > EditStartTime || CutOutTime < EditEndTime));
            }
        }

        #endregion Protected Fields

        #region Appearance Problemgebiete

        /// <summary>
        /// Background-Color for Time Display
        /// </summary>
        [Browsable(true)]
        [DefaultValue(typeof(Color), "Black")]
        [Category("Nonius")]
        public Color BackgroundColor
        {
            // Like the other appearance colors, this feeds the cached background, so a change
            // clears the cache before repainting.
            [DebuggerStepThrough]
            get
            {
                return mBackgroundColor;
            }
            set
            {
                if (mBackgroundColor != value)
                {
                    mBackgroundColor = value;
                    if (Initialized)
                    {
                        ClearPaintCache();
                        Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Border-Color for Time Display
        /// </summary>
        [DefaultValue(typeof(Color), "Black")]
        [Category("Nonius")]
        [Browsable(true)]
        public Color BorderColor
        {
            [DebuggerStepThrough]
            get
            {
                return mBorderColor;
            }
            set
            {
                if (mBorderColor != value)
                {
                    mBorderColor = value;
                    if (Initialized)
                    {
                        ClearPaintCache();
                        Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Border-Color for focused Time Display
        /// </summary>
        [DefaultValue(typeof(Color), "Bisque")]
        [Browsable(true)]
        [Category("Nonius")]
        public Color BorderColorFocused
        {
            // Used by DrawBorder while Focused is true; the focus overrides clear the cache so the
            // border swaps color.
            [DebuggerStepThrough]
            get
            {
                return mBorderColorFocused;
            }
            set
            {
                if (mBorderColorFocused != value)
                {
                    mBorderColorFocused = value;
                    if (Initialized)
                    {
                        ClearPaintCache();
                        Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Color for cut range decoration
        /// </summary>
        [Category("Nonius")]
        [DefaultValue(typeof(Color), "Turquoise")]
        [Browsable(true)]
        public Color CutRangeColor
        {
            [DebuggerStepThrough]
            get
            {
                return mCutRangeColor;
            }
            set
            {
                if (mCutRangeColor != value)
                {
                    mCutRangeColor = value;
                    if (Initialized)
                    {
                        ClearPaintCache();
                        Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Color for selecetd cut range decoration
        /// </summary>
        [DefaultValue(typeof(Color), "Orange")]
        [Category("Nonius")]
        [Browsable(true)]
        public Color CutRangeColorSelected
        {
            [DebuggerStepThrough]
            get
            {
                return mCutRangeColorSelected;
            }
            set
            {
                if (mCutRangeColorSelected != value)
                {
                    mCutRangeColorSelected = value;
                    if (Initialized)
                    {
                        ClearPaintCache();
                        Invalidate();
                    }
                }
            }
        }

        [Category("Nonius")]
        [Browsable(true)]
        [DefaultValue(typeof(Color), "DimGray")]
        public Color NoniusColor
        {
            [DebuggerStepThrough]
            get
            {
                return mNoniusColor;
            }
            set
            {
                if (mNoniusColor != value)
                {
                    mNoniusColor = value;
                    if (Initialized)
                    {
                        ClearPaintCache();
                        Invalidate();
                    }
                }
            }
        }

        [Category("Nonius")]
        [Browsable(true)]
        [DefaultValue(typeof(int), "1")]
        public int BorderSize
        {
            [DebuggerStepThrough]
            get
            {
                return mBorderSize;
            }
            set
            {
                if (mBorderSize != value)
                {
                    mBorderSize = value;
                    if (Initialized)
                    {
                        ClearPaintCache();
                        Invalidate();
                    }
                }
            }
        }

        [DefaultValue(typeof(int), "6")]
        [Category("Nonius")]
        [Browsable(true)]
        public int EdgeRound
        {
            [DebuggerStepThrough]
            get
            {
                return mEdgeRound;
            }
            set
            {
                if (mEdgeRound != value)
                {
                    mEdgeRound = value;
                    if (Initialized)
                    {
                        ClearPaintCache();
                        Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Color for Time Caption
        /// </summary>
        [DefaultValue(typeof(Color), "DarkGray")]
        [Browsable(true)]
        [Category("Nonius")]
        public Color NoniusTextColor
        {
            [DebuggerStepThrough]
            get
            {
                return mNoniusTextColor;
            }
            set
            {
                if (mNoniusTextColor != value)
                {
                    mNoniusTextColor = value;
                    if (Initialized)
                    {
                        ClearPaintCache();
                        Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Color for Needle
        /// </summary>
        [DefaultValue(typeof(Color), "Red")]
        [Category("Nonius")]
        [Browsable(true)]
        public Color NeedleColor
        {
            // The needle is drawn live in OnPaint, so its color, knob image and knob offset only
            // need Invalidate, without clearing the cache.
            [DebuggerStepThrough]
            get
            {
                return mCurrentNeedleColor;
            }
            set
            {
                if (mCurrentNeedleColor != value)
                {
                    mCurrentNeedleColor = value;
                    if (Initialized)
                    {
                        Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Image for current knob
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("Nonius")]
        public Image NeedleKnobImage
        {
            [DebuggerStepThrough]
            get
            {
                return mCurrentKnobImage;
            }
            set
            {
                if (mCurrentKnobImage != value)
                {
                    mCurrentKnobImage = value;
                    if (Initialized)
                    {
                        Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// offset to current per needle center
        /// </summary>
        [DefaultValue(typeof(Size), "0;0")]
        [Browsable(true)]
        [Category("Nonius")]
        public Point NeedleKnobOffset
        {
            [DebuggerStepThrough]
            get
            {
                return mCurrentKnobOffset;
            }
            set
            {
                if (mCurrentKnobOffset != value)
                {
                    mCurrentKnobOffset = value;
                    if (Initialized)
                    {
                        Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Alpha of the lower gradient color; the upper end is fixed at alpha 100.
        /// </summary>
        [Category("Nonius")]
        [Browsable(true)]
        [DefaultValue(typeof(float), "0.0")]
        public float GlossOpacity
        {
            [DebuggerStepThrough]
            get
            {
                return mGlossOpacity;
            }
            set
            {
                if (mGlossOpacity != value)
                {
                    mGlossOpacity = value;

                    if (Initialized)
                    {
                        ClearPaintCache();
                        Invalidate();
                    }
                }
            }
        }

        [Browsable(true)]
        [DefaultValue(typeof(float), "0.0")]
        [Category("Nonius")]
        public float GlossStart
        {
            [DebuggerStepThrough]
            get
            {
                return mGlossStart;
            }
            set
            {
                if (mGlossStart != value)
                {
                    mGlossStart = value;

                    if (Initialized)
                    {
                        ClearPaintCache();
                        Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Fraction of mHeaderHeight, not of the client height. Example: 18 px times 0.7 gives a 12
        /// px gloss band.
        /// </summary>
        [Category("Nonius")]
        [Browsable(true)]
        [DefaultValue(typeof(float), "0.7")]
        public float GlossHeight
        {
            [DebuggerStepThrough]
            get
            {
                return mGlossHeight;
            }
            set
            {
                if (mGlossHeight != value)
                {
                    mGlossHeight = value;
                    if (Initialized)
                    {
                        ClearPaintCache();
                        Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Replacing the font changes the measured label width and so the label spacing in
        /// DrawRulerLabel.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("frameStep")]
        public Font NoniusFont
        {
            [DebuggerStepThrough]
            get
            {
                return mNoniusFont;
            }
            set
            {
                if (mNoniusFont != value)
                {
                    mNoniusFont = value;
                    if (Initialized)
                    {
                        ClearPaintCache();
                        Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Hides the base setter so designers and callers cannot replace the transparent color set
        /// in PrvInit; the getter still returns the base value.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Color BackColor
        {
            get
            {
                return base.BackColor;
            }
        }

        #endregion Appearance Problemgebiete

        #region private Properties

        /// <summary>
        /// Client area minus padding. Example: a 400 x 60 control with the default padding (8, 12,
        /// 8, 4) gives (8, 12, 384, 44); time-to-pixel conversions use its Left.
        /// </summary>
        private Rectangle DisplayBounds
        {
            [DebuggerStepThrough]
            get
            {
                return new Rectangle(Padding.Left, Padding.Top, ClientSize.Width - Padding.Horizontal, ClientSize.Height - Padding.Vertical);
            }
        }

        /// <summary>
        /// Top mHeaderHeight pixels of DisplayBounds. Example: (8, 12, 384, 18), whose Bottom is
        /// 30.
        /// </summary>
        private Rectangle DisplayHeaderBounds
        {
            [DebuggerStepThrough]
            get
            {
                return new Rectangle(Padding.Left, Padding.Top, ClientSize.Width - Padding.Horizontal, mHeaderHeight);
            }
        }

        /// <summary>
        /// DisplayBounds below the header. Example: (8, 30, 384, 26).
        /// </summary>
        private Rectangle DisplayContentBounds
        {
            [DebuggerStepThrough]
            get
            {
                return new Rectangle(Padding.Left, Padding.Top + mHeaderHeight, ClientSize.Width - Padding.Horizontal, ClientSize.Height - Padding.Vertical - mHeaderHeight);
            }
        }

        /// <summary>
        /// 24 px wide from x - 16 to x + 8, biased left like the cut-in triangle, which
        /// DrawCutInSym draws leftward from x.
        /// </summary>
        private Rectangle CutInClickBox
        {
            [DebuggerStepThrough]
            get
            {
                int x = (int)TimeToPixelPosition(CutInTime);
                return new Rectangle(x - (8 + 8), Padding.Top, 24, mHeaderHeight);
            }
        }

        /// <summary>
        /// 24 px wide from x - 8 to x + 16, biased right like the cut-out triangle.
        /// </summary>
        private Rectangle CutOutClickBox
        {
            [DebuggerStepThrough]
            get
            {
                int x = (int)TimeToPixelPosition(CutOutTime);
                return new Rectangle(x - 8, Padding.Top, 24, mHeaderHeight);
            }
        }

        /// <summary>
        /// Centered 24 px box with a fixed 1200 px height from y 0, so the needle can be grabbed at
        /// any height of the control.
        /// </summary>
        private Rectangle NeedleClickBox
        {
            [DebuggerStepThrough]
            get
            {
                int x = (int)TimeToPixelPosition(NeedleTime);

                return new Rectangle(x - 12, 0, 24, 1200);
            }
        }

        /// <summary>
        /// A 6 px band at the bottom of the header, one pixel wider on each side than the cut
        /// range.
        /// </summary>
        private Rectangle CutRangeClickBox
        {
            [DebuggerStepThrough]
            get
            {
                int l = (int)TimeToPixelPosition(CutInTime);
                int r = (int)TimeToPixelPosition(CutOutTime);

                return new Rectangle(l - 1, Padding.Top + mHeaderHeight - 6, r - l + 2, 6);
            }
        }

        #endregion private Properties

        #region public Methods

        /// <summary>
        /// Update Display
        /// </summary>
        public new void Update()
        {
            // Clears the cache first so the synchronous repaint from base.Update rebuilds the
            // background, for example to show the selected range color when a range drag starts or
            // ends.
            ClearPaintCache();
            Invalidate();
            base.Update();
        }

        #endregion public Methods

        #region Control Member Override

        /// <summary>
        /// Leaves 12 px above the header and 8 px at each side, where cut symbols and edge lines
        /// may extend past the edit range.
        /// </summary>
        protected override Padding DefaultPadding
        {
            get
            {
                return new Padding(8, 12, 8, 4);
            }
        }

        #endregion Control Member Override

        #region Helper Methods

        /// <summary>
        /// Shift applied only to timecode labels in DrawRulerLabel; ticks and the needle are not
        /// offset. A disabled or invalid offset timecode gives 0.
        /// </summary>
        private double NoniusTimeOffset
        {
            [DebuggerStepThrough]
            get
            {
                if (MediaProperty != null && !TimeCode.IsDisabledOrInvalid(MediaProperty.MediaOffsetTimeCode))
                {
                    return MediaProperty.MediaOffsetTimeCode.Time;
                }

                return 0;
            }
        }

        /// <summary>
        /// Exact rational rate for timecode math. Without an own rate it is the online media rate
        /// or the NTSC 29.97 rational; an own rate is converted from the double value.
        /// </summary>
        private Rational FrameRateRational
        {
            [DebuggerStepThrough]
            get
            {
                if (mFrameRate == 0)
                {
                    if (MediaProperty != null && MediaProperty.Online)
                    {
                        return MediaProperty.FrameRate;
                    }

                    return Rational.RateNtsc2997;
                }

                return Rational.From(FrameRate);
            }
        }

        #endregion Helper Methods

        #region Media Service Integration Methods

        /// <summary>
        /// Each playback helper does nothing when no playback service is linked.
        /// </summary>
        private void TogglePlayback()
        {
            if (PlaybackService != null)
            {
                PlaybackService.TogglePlayback();
            }
        }

        private void StopPlayback()
        {
            if (PlaybackService != null)
            {
                PlaybackService.Stop();
            }
        }

        private void StartPlayback()
        {
            if (PlaybackService != null)
            {
                PlaybackService.Play();
            }
        }

        #endregion Media Service Integration Methods

        #region time Methods

        /// <summary>
        /// Clamps into the full edit range. Example: edit range 0..5, 7 gives 5 and -1 gives 0.
        /// </summary>
        private double ClaimTimeSE(double tm)
        {
            return Math.Max(Math.Min(tm, EditEndTime), EditStartTime);
        }

        /// <summary>
        /// Clamps so the time is at most one frame before the end. Example: edit range 0..5 at 25
        /// fps caps at 4.96; used for the needle and cut-in.
        /// </summary>
        private double ClaimTimeSL(double tm)
        {
            return Math.Max(Math.Min(tm, EditEndTime - (1.0 / FrameRate)), EditStartTime);
        }

        /// <summary>
        /// Clamps so the time is at least one frame after the start. Example: 0..5 at 25 fps gives
        /// a floor of 0.04; used for the cut-out.
        /// </summary>
        private double ClaimTimeFE(double tm)
        {
            return Math.Max(Math.Min(tm, EditEndTime), EditStartTime + (1.0 / FrameRate));
        }

        /// <summary>
        /// Inverse of TimeToPixelPosition without truncation. Example: Left 8, 100 px/s, start 0:
        /// pixel 108 gives 1.0 s.
        /// </summary>
        private double TimeFormPixelPosition(int position)
        {
            Rectangle db = DisplayBounds;
            double result = (position - db.Left) / DisplayPixelPerSecound;
            return result + DisplayStartTime;
        }

        /// <summary>
        /// Example: 1.0 s at 100 px/s with start 0 and Left 8 gives 108; the fractional pixel is
        /// cut off by the int cast before Left is added.
        /// </summary>
        private long TimeToPixelPosition(double time)
        {
            Rectangle db = DisplayBounds;
            double p = (time - DisplayStartTime) * DisplayPixelPerSecound;
            return ((int)p) + db.Left;
        }

        private long TimeToPixelPosition(TimeCode tc)
        {
            return TimeToPixelPosition(tc.Time);
        }

        /// <summary>
        /// Width in pixels of a time span, with no origin; DrawRulerLabel uses it to shift labels
        /// by the timecode offset.
        /// </summary>
        private long TimeToPixelOffset(double time)
        {
            return (long)(time * DisplayPixelPerSecound);
        }

        private long TimeToPixelOffset(TimeCode tc)
        {
            return TimeToPixelOffset(tc.Time);
        }

        /// <summary>
        /// Matches on the raw item times, so a reset item holding double.MinValue never matches.
        /// CutIn is checked first and wins when both are within tolerance.
        /// </summary>
        private TimeRulerBobItem FindBobAtTime(double time, double toleranz)
        {
            if (CutIn.Time >= time - toleranz && CutIn.Time <= time + toleranz)
            {
                return CutIn;
            }
            if (CutOut.Time >= time - toleranz && CutOut.Time <= time + toleranz)
            {
                return CutOut;
            }

            return null;
        }

        private TimeRulerBobItem FindBobAtTime(double time)
        {
            // Tolerance of 16 px converted to seconds. Example: at 100 px/s it is 0.16 s.
            return FindBobAtTime(time, 16.0 / DisplayPixelPerSecound);
        }

        #endregion time Methods

        /// <summary>
        /// Hit Test for mouse operation.
        /// </summary>
        /// <param name="location">Mouse location</param>
        /// <returns>A Mouse target on location</returns>
        private HitType HitTest(Point location)
        {
            // Priority order is cut-out knob, cut-in knob, needle, then cut range bar. The needle
            // box covers the full height, so knobs win where they overlap it in the header.
            if (CutIOVisible)
            {
                if (CutOut.Editable)
                {
                    Rectangle r = CutOutClickBox;

                    if (r.Contains(location))
                    {
                        return HitType.CutOutKnob;
                    }
                }
            }

            if (CutIOVisible)
            {
                if (CutIn.Editable)
                {
                    Rectangle r = CutInClickBox;

                    if (r.Contains(location))
                    {
                        return HitType.CutInKnob;
                    }
                }
            }

            {
                // The needle is hit-tested even when the cut range is hidden.
                Rectangle r = NeedleClickBox;

                if (r.Contains(location))
                {
                    return HitType.CurrentKnob;
                }
            }

            // The range bar additionally needs CutIOEnabled, both items editable and
            // InternalCutRangeMoveable.
            if (CutIOVisible && CutIOEnabled)
            {
                if (CutIn.Editable && CutOut.Editable)
                {
                    Rectangle r = CutRangeClickBox;

                    if (r.Contains(location))
                    {
                        if (InternalCutRangeMoveable)
                        {
                            return HitType.CutRange;
                        }
                    }
                }
            }

            return HitType.Non;
        }

        /// <summary>
        /// Update Mouse Cursor.
        /// </summary>
        private void UpdateCursor()
        {
            // An active drag decides the cursor; hover only counts when no drag runs, and a
            // disabled control always shows the wait cursor.
            Cursor c = Cursors.Default;

            if (Enabled)
            {
                switch (Edit)
                {
                    case EditMode.MouseMoveCurrentNeedle:
                        c = Cursors.Hand;
                        break;
                    case EditMode.MouseMoveCutIn:
                        c = Cursors.SizeWE;
                        break;
                    case EditMode.MouseMoveCutOut:
                        c = Cursors.SizeWE;
                        break;
                    case EditMode.MouseMoveCutRange:
                        c = Cursors.Hand;
                        break;
                    default:
                        break;
                }

                if (Edit == EditMode.None)
                {
                    switch (Hover)
                    {
                        case HitType.CurrentKnob:
                            c = Cursors.Hand;
                            break;
                        case HitType.CutInKnob:
                            c = Cursors.SizeWE;
                            break;
                        case HitType.CutOutKnob:
                            c = Cursors.SizeWE;
                            break;
                        case HitType.CutRange:
                            c = Cursors.Hand;
                            break;
                        default:
                            break;
                    }
                }
            }
            else
            {
                c = Cursors.WaitCursor;
            }

            Cursor = c;
        }

        /// <summary>
        /// Truncates down to the start of a frame. Example at 25 fps: 1.07 s gives 26.75, truncated
        /// to 26, so 1.04 s.
        /// </summary>
        private double RoundToFrameTime(double time)
        {
            double rate = FrameRate;

            long time_tick = (long)(time * rate);
            return ((double)time_tick) / rate;
        }

        /// <summary>
        /// set Position of the Needle [s]
        /// </summary>
        /// <param name="time">Time [s]</param>
        public void SetNeedleTime(double time)
        {
            // Clamps to the last frame start before rounding, so the needle never sits on
            // EditEndTime itself.
            NeedleTime = RoundToFrameTime(ClaimTimeSL(time));
        }

        /// <summary>
        /// set Position of the CutIn indicator.
        /// </summary>
        /// <param name="time">Time [s]</param>
        public void SetCutIn(double time)
        {
            // A cut-in is capped one frame before the end, so at least one frame can follow it.
            CutIn.Time = RoundToFrameTime(ClaimTimeSL(time));
        }

        /// <summary>
        /// set Position of the CutOut indicator
        /// </summary>
        /// <param name="time">Time [s]</param>
        public void SetCutOut(double time)
        {
            // A cut-out is kept one frame after the start, so at least one frame can precede it.
            CutOut.Time = RoundToFrameTime(ClaimTimeFE(time));
        }

        /// <summary>
        /// Shifts both cut times by the same delta and pushes the pair back inside the edit range
        /// while keeping its width. Example: edit 0..5, cut 1..2, delta -1.5 gives -0.5..0.5, then
        /// 0..1.
        /// </summary>
        private void MoveCutRange(double deltaTime)
        {
            double cutIn = CutInTime;
            double cutOut = CutOutTime;

            cutIn += deltaTime;
            cutOut += deltaTime;

            // Checked before the end, so when the range is wider than the edit range the end check
            // pulls cut-in back below the start.
            if (cutIn < EditStartTime)
            {
                cutOut += EditStartTime - cutIn;
                cutIn = EditStartTime;
            }

            if (cutOut > EditEndTime)
            {
                cutIn += EditEndTime - cutOut;
                cutOut = EditEndTime;
            }

            // Each bound is then clamped and rounded to a frame on its own by the setters.
            SetCutIn(cutIn);
            SetCutOut(cutOut);
        }

        /// <summary>
        /// Both items return to the marker, so the cut range again follows the whole edit range.
        /// </summary>
        public void FullCutIORange()
        {
            ResetCutIn();
            ResetCutOut();
        }

        public void ResetCutIn()
        {
            CutIn.Time = double.MinValue;
        }

        public void ResetCutOut()
        {
            CutOut.Time = double.MinValue;
        }

        /// <summary>
        /// Keyboard input then goes to FriendControl rather than to this ruler.
        /// </summary>
        private void SetFocus()
        {
            if (FriendControl != null)
            {
                FriendControl.Focus();
            }
            else
            {
                Focus();
            }
        }

        #region Overrides

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Stored for every button and even when disabled; the anchor time is what a range drag
            // measures its delta from.
            mLastMouseLocation = mStartMouseLocation = e.Location;
            mStartMouseEditTime = TimeFormPixelPosition(e.X);

            if (Enabled)
            {
                SetFocus();

                // Edit is set before the needle moves, so the cursor and needle visibility already
                // match the drag.
                switch (HitTest(e.Location))
                {
                    // A click on empty space behaves like grabbing the needle: it jumps to the
                    // click and follows later moves.
                    case HitType.Non:
                        Edit = EditMode.MouseMoveCurrentNeedle;
                        SetNeedleTime(TimeFormPixelPosition(e.X));
                        break;
                    case HitType.CurrentKnob:
                        Edit = EditMode.MouseMoveCurrentNeedle;
                        SetNeedleTime(TimeFormPixelPosition(e.X));
                        break;
                    // A cut knob press does not move the cut yet; the first mouse move does. The
                    // needle jumps only when it is meant to follow the cut.
                    case HitType.CutInKnob:
                        Edit = EditMode.MouseMoveCutIn;
                        if (NeedleToCutLocation)
                        {
                            SetNeedleTime(TimeFormPixelPosition(e.X));
                        }
                        break;
                    case HitType.CutOutKnob:
                        Edit = EditMode.MouseMoveCutOut;
                        if (NeedleToCutLocation)
                        {
                            SetNeedleTime(TimeFormPixelPosition(e.X));
                        }
                        break;
                    case HitType.CutRange:
                        Edit = EditMode.MouseMoveCutRange;
                        // Forces an immediate rebuild so the range bar switches to
                        // CutRangeColorSelected, which DrawCutRangeFill picks while this mode is
                        // active.
                        Update();
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Ends any drag and rebuilds so the range drops back to its normal color.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            Edit = EditMode.None;
            Update();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            switch (Edit)
            {
                case EditMode.None:
                    // Hover only updates with no button held, so dragging across knobs does not
                    // change the cursor.
                    if (e.Button == MouseButtons.None)
                    {
                        Hover = HitTest(e.Location);
                    }
                    break;
                case EditMode.MouseMoveCurrentNeedle:
                    double needleTime = TimeFormPixelPosition(e.X);

                    // Snaps the needle onto a cut item within 16 px unless Alt is held.
                    if (InternalAutoSnap)
                    {
                        TimeRulerBobItem bob = FindBobAtTime(needleTime);
                        if (bob != null)
                        {
                            needleTime = bob.Time;
                        }
                    }

                    SetNeedleTime(needleTime);

                    break;
                // Snaps the cut-in onto the needle within 8 px, skipped when the needle follows
                // the cut because it would snap onto itself.
                case EditMode.MouseMoveCutIn:
                    {
                        double frameDuration = 1.0 / FrameRate;
                        double pos = TimeFormPixelPosition(e.X);

                        if (!NeedleToCutLocation)
                        {
                            if (InternalAutoSnap)
                            {
                                if (Math.Abs(pos - NeedleTime) < 8.0 / DisplayPixelPerSecound)
                                {
                                    pos = NeedleTime;
                                }
                            }
                        }

                        SetCutIn(pos);

                        // Keeps at least one frame between the cuts by pushing the cut-out ahead.
                        // Example at 25 fps: cut-in 2.00 with cut-out 2.02 sets cut-out to 2.04.
                        if (CutOutTime < CutInTime + frameDuration)
                        {
                            SetCutOut(CutInTime + frameDuration);
                        }

                        // Runs after the cut-out adjustment, so the needle lands on the final
                        // rounded cut-in.
                        if (NeedleToCutLocation)
                        {
                            SetNeedleTime(CutInTime);
                        }
                    }
                    break;
                // Mirror of the cut-in drag: snapping, then pulling the cut-in back to keep at
                // least one frame before the cut-out.
                case EditMode.MouseMoveCutOut:
                    {
                        double frameDuration = 1.0 / FrameRate;
                        double pos = TimeFormPixelPosition(e.X);

                        if (!NeedleToCutLocation)
                        {
                            if (InternalAutoSnap)
                            {
                                if (Math.Abs(pos - NeedleTime) < 8.0 / DisplayPixelPerSecound)
                                {
                                    pos = NeedleTime;
                                }
                            }
                        }

                        SetCutOut(pos);

                        if (CutInTime > CutOutTime - frameDuration)
                        {
                            SetCutIn(CutOutTime - frameDuration);
                        }

                        if (NeedleToCutLocation)
                        {
                            SetNeedleTime(CutOutTime);
                        }
                    }
                    break;
                // The delta is measured from the anchor, which advances only by how far the range
                // really moved. Example: anchor 1.0, mouse at 1.5, range moves 0.5, anchor becomes
                // 1.5; if clamping allows only 0.2, the anchor becomes 1.2 and the range stays
                // pinned until the mouse returns.
                case EditMode.MouseMoveCutRange:
                    {
                        double pos = TimeFormPixelPosition(e.X);
                        double currentCutIn = CutInTime;

                        MoveCutRange(pos - mStartMouseEditTime);
                        mStartMouseEditTime = mStartMouseEditTime + (CutInTime - currentCutIn);
                    }
                    break;
                default:
                    break;
            }

            mLastMouseLocation = e.Location;
        }

        /// <summary>
        /// Double-clicking the range or a knob resets the matching cut items to follow the edit
        /// range.
        /// </summary>
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            if (Enabled)
            {
                switch (HitTest(e.Location))
                {
                    case HitType.CutRange:
                        FullCutIORange();
                        break;
                    case HitType.CutInKnob:
                        ResetCutIn();
                        break;
                    case HitType.CutOutKnob:
                        ResetCutOut();
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// One frame per wheel notch direction: wheeling up steps forward and down steps back; a
        /// zero delta does nothing.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (e.Delta > 0)
            {
                FrameForward();
            }
            else
                if (e.Delta < 0)
                {
                    FrameBackward();
                }
        }

        /// <summary>
        /// Ticks, labels and the cut range are drawn only while enabled, so the cache is cleared; a
        /// running drag is cancelled on disable.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            ClearPaintCache();
            base.OnEnabledChanged(e);
            if (!Enabled)
            {
                Edit = EditMode.None;
            }
            UpdateCursor();
        }

        /// <summary>
        /// Left empty so the framework does not paint a background before OnPaint, which paints it
        /// itself and then draws the cached bitmap.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            return;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // A null bitmap marks a stale cache; it is rebuilt here at the current client size.
            if (BackgroundBitmap == null)
            {
                UpdateBackgroundImage();
            }

            // Paints the parent's background first, so the transparent parts of the bitmap show
            // it.
            base.OnPaintBackground(e);

            e.Graphics.DrawImageUnscaledAndClipped(BackgroundBitmap, ClientRectangle);

            // The needle is drawn over the cached bitmap on every paint, so needle moves only need
            // Invalidate.
            if (Enabled)
            {
                if (!InternalHideNeedle)
                {
                    DrawNeedle(e.Graphics, NeedleTime, DisplayBounds);
                }
            }
        }
        
        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            Keys key = e.KeyCode;

            // Marks navigation, play and cut keys as input keys so they reach OnKeyDown instead of
            // moving focus.
            switch (key)
            {                
                case Keys.Space:
                case Keys.PageDown:
                case Keys.PageUp:
                case Keys.End:
                case Keys.Home:
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                case Keys.I:
                case Keys.O:
                    e.IsInputKey = true;
                    break;
                // The track keys are claimed only when a media bin is linked.
                case Keys.MediaNextTrack:
                case Keys.MediaPreviousTrack:
                    if (MediaBin != null)
                    {
                        e.IsInputKey = true;
                    }
                    break;
                default:
                    base.OnPreviewKeyDown(e);
                    break;
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // Ctrl jumps to the cut-in; without it the needle steps one frame back. Refresh
                // repaints at once so holding the key shows each frame.
                case Keys.Left:
                    {
                        e.Handled = true;
                        e.SuppressKeyPress = true;

                        if (e.Control)
                        {
                            GoToCutIn();
                        }
                        else
                        {
                            FrameBackward();
                        }

                        Refresh();
                    }
                    break;
                case Keys.Right:
                    {
                        e.Handled = true;
                        e.SuppressKeyPress = true;

                        if (e.Control)
                        {
                            GoToCutOut();
                        }
                        else
                        {
                            FrameForward();
                        }

                        Refresh();
                    }
                    break;
                // Up and Down are consumed without any action, so they do not reach other
                // handlers.
                case Keys.Up:
                    {
                        e.Handled = true;
                    }
                    break;
                case Keys.Down:
                    {
                        e.Handled = true;
                    }
                    break;
                case Keys.PageUp:
                    {
                        e.Handled = true;
                        e.SuppressKeyPress = true;

                        FrameBackward();

                        Refresh();
                    }
                    break;
                case Keys.PageDown:
                    {
                        e.Handled = true;
                        e.SuppressKeyPress = true;

                        FrameForward();

                        Refresh();
                    }
                    break;
                case Keys.Home:
                    {
                        e.Handled = true;
                        e.SuppressKeyPress = true;

                        GoToCutIn();

                        Refresh();
                    }
                    break;
                case Keys.End:
                    {
                        e.Handled = true;
                        e.SuppressKeyPress = true;

                        GoToCutOut();

                        Refresh();
                    }
                    break;
                // Return, Space and the play/pause key toggle playback; nothing happens without a
                // playback service.
                case Keys.Return:
                case Keys.Space:
                case Keys.MediaPlayPause:
                    {
                        e.Handled = true;
                        e.SuppressKeyPress = true;

                        TogglePlayback();
                    }
                    break;
                case Keys.Play:
                    {
                        e.Handled = true;
                        e.SuppressKeyPress = true;

                        StartPlayback();
                    }
                    break;
                case Keys.MediaStop:
                    {
                        e.Handled = true;
                        e.SuppressKeyPress = true;

                        StopPlayback();
                    }
                    break;
                case Keys.I:
                    {
                        e.Handled = true;
                        e.SuppressKeyPress = true;

                        SetCurrentAsCutIn();
                    }
                    break;
                case Keys.O:
                    {
                        e.Handled = true;
                        e.SuppressKeyPress = true;

                        SetCurrentAsCutOut();
                    }
                    break;
                // Marked handled only when the bin reports a selection, so an unsuccessful press
                // stays unhandled.
                case Keys.MediaPreviousTrack:
                    {
                        if (MediaBin != null)
                        {
                            if (MediaBin.SelectPredOrFirstClip())
                            {
                                e.Handled = true;
                                e.SuppressKeyPress = true;
                            }
                        }
                    }
                    break;
                case Keys.MediaNextTrack:
                    {
                        if (MediaBin != null)
                        {
                            if (MediaBin.SelectNextOrFirstClip())
                            {
                                e.Handled = true;
                                e.SuppressKeyPress = true;
                            }
                        }
                    }
                    break;
                default:
                    base.OnKeyDown(e);
                    break;
            }
        }

        /// <summary>
        /// The cached bitmap has the old size, so it is dropped.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            ClearPaintCache();
            base.OnSizeChanged(e);
        }

        /// <summary>
        /// The border color depends on focus, so the cache is rebuilt on gaining and on losing
        /// focus.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            ClearPaintCache();

            if (Initialized)
            {
                Invalidate();
            }

            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            ClearPaintCache();

            if (Initialized)
            {
                Invalidate();
            }

            base.OnLostFocus(e);
        }

        /// <summary>
        /// Padding moves every display rectangle, so all cached layers are rebuilt.
        /// </summary>
        protected override void OnPaddingChanged(EventArgs e)
        {
            ClearPaintCache();

            if (Initialized)
            {
                Invalidate();
            }

            base.OnPaddingChanged(e);
        }
        #endregion Overrides

        #region Paint Methods

        /// <summary>
        /// Builds a rounded rectangle from four corner arcs joined by lines. The radius is used as
        /// the arc's bounding box size, so each corner curve spans radius pixels.
        /// </summary>
        private GraphicsPath CreateRoundRectanglePath(Graphics g, Rectangle bounds, int radius)
        {
            // Shrinks by one pixel so the right and bottom strokes stay inside a bitmap of exactly
            // bounds' size.
            bounds.Width = bounds.Width - 1;
            bounds.Height = bounds.Height - 1;

            GraphicsPath d = new GraphicsPath();            
            d.AddArc(bounds.Left, bounds.Top, radius, radius, 180, 90);
            d.AddLine(bounds.Left + radius, bounds.Top, bounds.Right - radius, bounds.Top);
            d.AddArc(bounds.Right - radius, bounds.Top, radius, radius, 270, 90);
            d.AddLine(bounds.Right, bounds.Top + radius, bounds.Right, bounds.Bottom - radius);
            d.AddArc(bounds.Right - radius, bounds.Bottom - radius, radius, radius, 0, 90);
            d.AddLine(bounds.Right - radius, bounds.Bottom, bounds.Left + radius, bounds.Bottom);
            d.AddArc(bounds.Left, bounds.Bottom - radius, radius, radius, 90, 90);
            d.AddLine(bounds.Left, bounds.Bottom - radius, bounds.Left, bounds.Top + radius);
            d.CloseFigure();

            return d;
        }

        private void DrawGloss(Graphics g, Rectangle bounds)
        {
            // Example: a 60 px tall control with GlossStart 0.1 places the gloss at y 6; its
            // height comes from the header, not from bounds.
            bounds.Y = (int)((float)bounds.Top + ((float)bounds.Height * GlossStart));
            bounds.Height = (int)(((float)mHeaderHeight) * GlossHeight);

            // A 90 degree vertical gradient from white at alpha 100 at the top down to white at
            // GlossOpacity times 255.
            using (Brush bgb = new LinearGradientBrush(bounds, Color.FromArgb(100, Color.White), Color.FromArgb((int)(GlossOpacity * 255.0f), Color.White), 90.0f, false))
            {
                using (GraphicsPath gp = CreateRoundRectanglePath(g, bounds, 6))
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.FillPath(bgb, gp);
                }
            }
        }

        private void DrawBackground(Graphics g, Rectangle bounds)
        {
            using (Brush bgb = new SolidBrush(BackgroundColor))
            {
                using (GraphicsPath gp = CreateRoundRectanglePath(g, bounds, EdgeRound))
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.FillPath(bgb, gp);
                }
            }
        }

        /// <summary>
        /// A BorderSize of 0 or less draws no border; the pen width is BorderSize pixels.
        /// </summary>
        private void DrawBorder(Graphics g, Rectangle bounds)
        {
            if (BorderSize > 0)
            {
                using (Pen r = new Pen(Focused ? BorderColorFocused : BorderColor, (float)BorderSize))
                {
                    using (GraphicsPath gp = CreateRoundRectanglePath(g, bounds, EdgeRound))
                    {
                        g.SmoothingMode = SmoothingMode.AntiAlias;
                        g.DrawPath(r, gp);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the smallest frame count between lines that keeps them at least pixelDistance
        /// apart, always at least 1. len is the frames needed at pixelsPerFrame. Example:
        /// 100 px/s at 25 fps gives 4 px per frame. For 16 px, len is 4, which gives a step of 2
        /// frames. At 10 px/s, len is 40, which gives 25 frames: one second.
        /// </summary>
        private long GetFrameStep(int pixelDistance)
        {
            // Stays 1 when frames are already at least pixelDistance apart, that is when len is 1
            // or less.
            long frameStep = 1;

            double pixelsPerFrame = DisplayPixelPerSecound / FrameRate;
            double len = pixelDistance / pixelsPerFrame;

            if (len > 1.0)
            {
                // The first ladder rounds the step up to whole seconds. Example at 25 fps: len 300
                // is at least 250, so the step is 250 frames.
                if (len >= FrameRate * 60)
                {
                    frameStep = (long)Math.Ceiling(FrameRate * 60);
                }
                else
                    if (len >= FrameRate * 30)
                    {
                        frameStep = (long)Math.Ceiling(FrameRate * 20);
                    }
                    else
                        if (len >= FrameRate * 10)
                        {
                            frameStep = (long)Math.Ceiling(FrameRate * 10);
                        }
                        else
                            if (len >= FrameRate * 5)
                            {
                                frameStep = (long)Math.Ceiling(FrameRate * 5);
                            }
                            else
                                if (len >= FrameRate * 2)
                                {
                                    frameStep = (long)Math.Ceiling(FrameRate * 2);
                                }
                                else
                                    if (len >= FrameRate)
                                    {
                                        frameStep = (long)Math.Ceiling(FrameRate);
                                    }

                // A second ladder raises the step to at least 2, 5, 10, 20, 50 or 100 frames;
                // Math.Max keeps the larger of both ladders. Example at 25 fps with len 30: the
                // first ladder gives 25 and the second 20, so 25 stays.
                if (len >= 100)
                {
                    frameStep = Math.Max(100, frameStep);
                }
                else
                    if (len >= 50)
                    {
                        frameStep = Math.Max(50, frameStep);
                    }
                    else
                        if (len >= 20)
                        {
                            frameStep = Math.Max(20, frameStep);
                        }
                        else
                            if (len >= 10)
                            {
                                frameStep = Math.Max(10, frameStep);
                            }
                            else
                                if (len >= 5)
                                {
                                    frameStep = Math.Max(5, frameStep);
                                }
                                else
                                    if (len >= 2)
                                    {
                                        frameStep = Math.Max(2, frameStep);
                                    }
            }

            frameStep = Math.Max(1, frameStep);
            return frameStep - 0;
        }

        private void DrawRuler(Graphics g)
        {
            Rectangle clientHeader = DisplayHeaderBounds;
            Rectangle displayBounds = DisplayBounds;
            Rectangle displayContent = DisplayContentBounds;

            Rectangle footer = clientHeader;
            // Main ticks are at least 16 px apart, minor ticks at least 4 px.
            long mainFrameStep = GetFrameStep(16);
            long minFrameStep = GetFrameStep(4);

            // Footer is the bottom 4 px of the header. Example: header bottom 30 gives y 26,
            // height 4.
            footer.Y = clientHeader.Bottom - 4;
            footer.Height = clientHeader.Bottom - footer.Y;

            using (Brush hlb = new SolidBrush(NoniusColor))
            {
                // One-pixel baseline under the header across the display width, drawn even when
                // disabled.
                g.FillRectangle(hlb, clientHeader.Left, clientHeader.Bottom - 1, displayBounds.Width, 1);
            }

            // Main ticks are drawn in the footer in every state; the content grid, minor ticks,
            // edge lines and labels need the control to be enabled.
            DrawNoniusFrameLines(g, footer, Color.FromArgb(180, NoniusColor), mainFrameStep);

            if (Enabled)
            {
                DrawNoniusFrameLines(g, displayContent, Color.FromArgb(80, NoniusColor), mainFrameStep);
            }

            // Minor ticks are skipped when both steps are equal, because they would repeat the
            // main ticks.
            if (mainFrameStep != minFrameStep)
            {
                if (Enabled)
                {
                    DrawNoniusFrameLines(g, new Rectangle(clientHeader.Left, clientHeader.Bottom - 3, clientHeader.Width, 3), Color.FromArgb(120, NoniusColor), minFrameStep);
                }
            }

            if (Enabled)
            {
                DrawNoniusStartEndLines(g, clientHeader, NoniusColor);
                DrawNoniusStartEndLines(g, displayContent, NoniusColor);
            }

            if (Enabled)
            {
                DrawRulerLabel(g, mainFrameStep);
            }
        }
        
        /// <summary>
        /// Draws vertical lines every frameStep frames between the edit start and end. Indexes
        /// count frame steps from the display start, and lines stay on multiples of the step
        /// counted from time 0.
        /// </summary>
        private void DrawNoniusFrameLines(Graphics g, Rectangle bounds, Color lineColor, long frameStep)
        {
            using (Pen p = new Pen(lineColor))
            {
                double displayStartTime = DisplayStartTime;
                // Index of time 0 relative to the display start. Example: display start 0 gives 0.
                double currentFrame = -displayStartTime * FrameRate / frameStep;
                double editStartFrame = (EditStartTime - displayStartTime) * FrameRate / frameStep;
                double editEndFrame = (EditEndTime - displayStartTime) * FrameRate / frameStep;
                double pixelsPerFrame = DisplayPixelPerSecound / FrameRate;

                g.SmoothingMode = SmoothingMode.HighSpeed;
                // Advances by whole steps to the first index at or after the edit start, so lines
                // before the edit range are skipped.
                currentFrame += Math.Max(0, Math.Ceiling(editStartFrame - currentFrame));

                // At most 5000 lines; the loop also ends past the edit end or past the right edge.
                for (long i = 0; i < 5000; i++)
                {
                    double frameInd = currentFrame + i;

                    if (frameInd > editEndFrame)
                    {
                        break;
                    }

                    if (frameInd >= editStartFrame)
                    {
                        if (frameInd <= editEndFrame)
                        {
                            double sampleInd = (frameInd * frameStep);

                            // Example: step 2 at 4 px per frame with display start 0 and Left 8
                            // puts lines at 8, 16, 24, and so on.
                            int x = (int)(bounds.Left + ((long)((0.5 + sampleInd * pixelsPerFrame - displayStartTime))));
                            if (x > bounds.Right)
                            {
                                break;
                            }
                            g.DrawLine(p, x, bounds.Top, x, bounds.Bottom);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws 2 px lines at the edit start and end, each rounded to the nearest frame.
        /// </summary>
        private void DrawNoniusStartEndLines(Graphics g, Rectangle bounds, Color lineColor)
        {
            using (Pen p = new Pen(lineColor, 2))
            {
                double displayStartTime = DisplayStartTime;
                double editStartFrame = (EditStartTime - displayStartTime) * FrameRate;
                double editEndFrame = (EditEndTime - displayStartTime) * FrameRate;
                double pixelsPerFrame = DisplayPixelPerSecound / FrameRate;

                g.SmoothingMode = SmoothingMode.HighSpeed;

                {
                    // Example: edit 0..5 at 25 fps and 76.8 px/s: the end frame is 125, 125 times
                    // 3.072 is 384, so x is 8 + 384 = 392, the Right of DisplayBounds.
                    long pos = (long)(0.5 + editStartFrame);
                    int x = (int)(bounds.Left + ((long)(0.5 + (pos * pixelsPerFrame) - displayStartTime)));
                    if (x >= bounds.Left && x <= bounds.Right)
                    {
                        g.DrawLine(p, x, bounds.Top, x, bounds.Bottom);
                    }
                }

                {
                    long pos = (long)(0.5 + editEndFrame);
                    int x = (int)((bounds.Left) + ((long)(0.5 + (pos * pixelsPerFrame) - displayStartTime)));
                    // Allows Right + 1 so an end line falling exactly on or just past the last
                    // column is still drawn.
                    if (x >= bounds.Left && x <= bounds.Right + 1)
                    {
                        g.DrawLine(p, x, bounds.Top, x, bounds.Bottom);
                    }
                }
            }
        }

        /// <summary>
        /// Draws the needle line, then, when a frame is wide enough on screen, a faint band one
        /// frame wide to its right and a line where that frame ends.
        /// </summary>
        private void DrawNeedle(Graphics g, double time, Rectangle bounds)
        {
            long x = TimeToPixelPosition(time);

            // Nothing is drawn when the needle lies outside the display, for example after
            // scrolling.
            if (x >= bounds.Left && x <= bounds.Right + 1)
            {
                // pixelsPerFrame is rounded to whole pixels. Example: 100 px/s at 25 fps gives 4,
                // so both the frame shade and its edge line are drawn.
                int pixelsPerFrame = (int)(0.5 + DisplayPixelPerSecound / FrameRate);

                g.SmoothingMode = SmoothingMode.HighSpeed;

                using (Pen nel = new Pen(NeedleColor))
                {
                    g.DrawLine(nel, x, (float)bounds.Top, x, (float)bounds.Bottom);
                }

                // The band needs a frame wider than 2 px and the end line one wider than 1 px;
                // narrower frames get only the needle line.
                if (pixelsPerFrame > 2)
                {
                    using (Brush brush = new SolidBrush(Color.FromArgb(40, NeedleColor)))
                    {
                        g.FillRectangle(brush, x, bounds.Top, pixelsPerFrame, bounds.Height);
                    }
                }

                if (pixelsPerFrame > 1)
                {
                    using (Pen nel = new Pen(Color.FromArgb(90, NeedleColor)))
                    {
                        g.DrawLine(nel, x + pixelsPerFrame, bounds.Top, x + pixelsPerFrame, bounds.Bottom);
                    }
                }
            }
        }

        /// <summary>
        /// Right triangle with its vertical edge at x and its base along the bottom, extending
        /// height pixels to the left. Example: height 18 gives (x, y), (x, y + 18) and (x - 18, y +
        /// 18).
        /// </summary>
        private void DrawCutInSym(Graphics g, int x, int y, int height, Color color)
        {
            int s = height;
            Point[] points = new Point[]{
					new Point(x + 0, y + 0),
					new Point(x + 0, y + s ),
					new Point(x - s , y + s ),
				};

            Brush b = new SolidBrush(Color.FromArgb(160, color));
            try
            {
                g.FillPolygon(b, points);
            }
            finally
            {
                if (b != null)
                {
                    b.Dispose();
                }
            }
        }

        /// <summary>
        /// Mirror of the cut-in triangle, extending height pixels to the right of x.
        /// </summary>
        private void DrawCutOutSym(Graphics g, int x, int y, int height, Color color)
        {
            int s = height;
            Point[] points = new Point[]{
					new Point(x + 0, y + 0),
					new Point(x + 0, y + s ),
					new Point(x + s , y + s ),
				};

            Brush b = new SolidBrush(Color.FromArgb(160, color));
            try
            {
                g.FillPolygon(b, points);
            }
            finally
            {
                if (b != null)
                {
                    b.Dispose();
                }
            }
        }

        /// <summary>
        /// Draws a ruler item: its image centered on its time at the top of DisplayBounds, shifted
        /// by ImageOffset, and a pointer line through the content area.
        /// </summary>
        private void _DrawBob(Graphics g, TimeRulerBobItem bob)
        {
            // Skips hidden items and items not attached to a ruler.
            if (bob == null || !bob.Visible || bob.Ruler == null)
            {
                return;
            }

            Rectangle b = DisplayBounds;
            long x = TimeToPixelPosition(bob.Time);

            if (x >= b.Left && x <= b.Right + 1)
            {
                // draw Symbol image
                if (bob.NormalImage != null)
                {
                    // The image is centered on both x and the top edge of DisplayBounds, so half
                    // of it sits in the top padding.
                    g.DrawImage(bob.NormalImage, x - bob.NormalImage.Width / 2 + bob.ImageOffset.X, b.Top - bob.NormalImage.Height / 2 + bob.ImageOffset.Y);
                }

                // draw Pointer
                if (bob.Type != TimeRulerBobItem.RulerBobType.CutIn && bob.Type != TimeRulerBobItem.RulerBobType.CutOut)
                {
                    // Only item types other than cut-in and cut-out get the pointer line.
                    using (Pen r = new Pen(Color.FromArgb(100, bob.NormalColor), 2))
                    {
                        Rectangle bc = DisplayContentBounds;
                        g.DrawLine(r, x, bc.Top, x, bc.Bottom);
                    }
                }
            }
        }

        /// <summary>
        /// Paints the cut range: a bar at the header bottom, a faint content fill, edge lines and
        /// both triangles. The color switches to CutRangeColorSelected while the range is dragged.
        /// </summary>
        private void DrawCutRangeFill(Graphics g)
        {
            Rectangle headerBounds = DisplayHeaderBounds;
            Rectangle displayBounds = DisplayContentBounds;
            // A 2 px strip starting one pixel above the header bottom. Example: header bottom 30
            // gives y 29 to 31.
            Rectangle cutRangeSymbolBounds = new Rectangle(headerBounds.Left, (1 + headerBounds.Bottom) - 2, headerBounds.Width, 2);

            int cutIn = (int)TimeToPixelPosition(CutInTime);
            int cutOut = (int)TimeToPixelPosition(CutOutTime);
            Color color = Edit == EditMode.MouseMoveCutRange ? CutRangeColorSelected : CutRangeColor;
            // Fills only a non-empty range that overlaps the header horizontally.
            if (cutIn < cutOut && cutOut >= headerBounds.Left && cutIn <= headerBounds.Right)
            {
                g.SmoothingMode = SmoothingMode.HighSpeed;

                // The bar appears only when the range can be moved, matching HitTest.
                if (InternalCutRangeMoveable)
                {
                    using (Brush b = new SolidBrush(Color.FromArgb(150, color)))
                    {
                        g.FillRectangle(b, cutIn, cutRangeSymbolBounds.Top, cutOut - cutIn + 1, cutRangeSymbolBounds.Height);
                    }
                }

                using (Brush b = new SolidBrush(Color.FromArgb(30, color)))
                {
                    g.FillRectangle(b, cutIn, displayBounds.Top, cutOut - cutIn + 1, displayBounds.Height);
                }
            }

            using (Pen p = new Pen(Color.FromArgb(100, color), 2))
            {
                // Each edge line is drawn only when its position is within the header; cut-in is
                // drawn one pixel right, next to its triangle.
                if (cutIn >= headerBounds.Left && cutIn <= headerBounds.Right)
                {
                    g.DrawLine(p, cutIn + 1, displayBounds.Top - 2, cutIn + 1, displayBounds.Bottom);
                }

                if (cutOut >= headerBounds.Left && cutOut <= headerBounds.Right)
                {
                    g.DrawLine(p, cutOut, displayBounds.Top - 2, cutOut, displayBounds.Bottom);
                }
            }

            // The triangles are drawn without a range check; the bitmap clips anything outside the
            // control.
            DrawCutInSym(g, cutIn + 1, headerBounds.Top, headerBounds.Height, color);
            DrawCutOutSym(g, cutOut, headerBounds.Top, headerBounds.Height, color);
        }

        private void DrawRulerLabel(Graphics g, long frameStep)
        {
            // Guards the divisions by the pixel rate below.
            if (DisplayPixelPerSecound <= 0)
            {
                return;
            }

            Rectangle b = DisplayHeaderBounds;
            Rectangle cr = DisplayContentBounds;

            TimeCodeFormatType tcf = MediaSingletonComponent.Singleton.TimeCodeFormat;
            // The measured width of this sample string sets the width reserved for every label.
            SizeF tcs = g.MeasureString("-00:00:00:00", NoniusFont);

            double pixelsPerFrame = DisplayPixelPerSecound / FrameRate;

            Rational FrameRateReal = FrameRateRational;
            // Each label needs its measured width plus 20 px. The step is widened to a whole
            // multiple of the tick step. Example: a 60 px label at 4 px per frame needs 20 frames;
            // with a tick step of 2, labelStepMultiplier is 10 and labels fall every 20 frames.
            // With a tick step of 25, integer division gives 0, labelStepMultiplier becomes 1, and
            // labels fall every 25 frames.
            double labelWidthFrames = (tcs.Width + 20.0) / pixelsPerFrame;
            long labelStepMultiplier = Math.Max(1, ((long)Math.Ceiling(labelWidthFrames)) / frameStep);
            frameStep *= labelStepMultiplier;

            Brush tb = new SolidBrush(NoniusTextColor);

            Pen ful = new Pen(Color.FromArgb(255, NoniusColor));
            Pen pul = new Pen(Color.FromArgb(155, NoniusColor));

            double displayStartTime = DisplayStartTime;
            double displayStartFrame = displayStartTime * FrameRate;

            // Both ends are frame positions relative to the display start, shifted by the timecode
            // offset.
            double editStartFrame = (EditStartTime + NoniusTimeOffset - displayStartTime) * FrameRate;
            double editEndFrame = (EditEndTime + NoniusTimeOffset - displayStartTime) * FrameRate;

            // Labels are drawn this many pixels left of their timecode position, so they line up
            // with the unshifted ticks.
            long noniusOffset = TimeToPixelOffset(NoniusTimeOffset);

            g.SmoothingMode = SmoothingMode.HighSpeed;
            g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;

            // k1 is the absolute frame of the offset edit start, because the display start frames
            // added back cancel those subtracted above.
            long k1 = (long)(editStartFrame + displayStartFrame);
            TimeCode ck1 = TimeCode.From(k1 * FrameRateReal.Den, FrameRateReal.Den, FrameRateReal.Num);
            long ox = TimeToPixelPosition(ck1) - noniusOffset;
            // Moves the first label back by floor(ox / pixels per second / step times rate) whole
            // label steps. Example: ox 108 px at 100 px/s, 25 fps and a step of 10 gives
            // floor(2.7) = 2, so 20 frames earlier.
            editStartFrame -= Math.Floor(ox / DisplayPixelPerSecound / frameStep * FrameRateReal.Rate) * frameStep;

            // At most 5000 labels; the loop returns past the edit end or once a label would not
            // fit.
            for (long i = 0; i < 5000; i++)
            {
                double frameInd = editStartFrame + (i * frameStep);
                if (frameInd > editEndFrame)
                {
                    return;
                }

                if (frameInd >= editStartFrame && frameInd <= editEndFrame)
                {
                    long frameAbs = (long)(frameInd + displayStartFrame);

                    // Builds the timecode from the frame count scaled by the rate's denominator,
                    // using FrameRateRational, so rates such as 29.97 keep exact frame times.
                    TimeCode tc = TimeCode.From(frameAbs * FrameRateReal.Den, FrameRateReal.Den, FrameRateReal.Num);

                    long xr = TimeToPixelPosition(tc) - noniusOffset;
                    // Returns once the label's left edge would leave less than one label width
                    // before the right edge, so no label text overflows the header.
                    if (xr > b.Right - tcs.Width)
                    {
                        return;
                    }

                    // Each label gets a full-strength line through the header, a fainter one
                    // through the content, and its text 4 px above the header bottom.
                    String text = MedullaMedia.SmpteTimeCodeTextFrom(tc, tcf);
                    g.DrawLine(ful, xr, b.Top, xr, b.Bottom);
                    g.DrawLine(pul, xr, cr.Top, xr, cr.Bottom);
                    g.DrawString(text, NoniusFont, tb, xr + 1, b.Bottom - tcs.Height - 4);
                }
            }
        }

        /// <summary>
        /// Renders every static layer into a new bitmap the size of the client area. The order
        /// matters: background, ruler, cut range, gloss, then border, each painted over the earlier
        /// ones.
        /// </summary>
        private void UpdateBackgroundImage()
        {
            Rectangle bounds = ClientRectangle;
            Bitmap bitmap = NewBackgroundBitmap(bounds.Size);

            using (Graphics g = Graphics.FromImage(bitmap))
            {
                DrawBackground(g, bounds);
                DrawRuler(g);

                // The cut range layer is only drawn while enabled and visible.
                if (Enabled && CutIOVisible)
                {
                    DrawCutRangeFill(g);
                }

                DrawGloss(g, bounds);
                DrawBorder(g, bounds);
            }
        }

        #endregion Paint Methods

        #region Action Methods

        /// <summary>
        /// Without media the needle steps locally by NeedleCursorStep; with media the media steps
        /// and its MediaTimeChanged event moves the needle.
        /// </summary>
        private void FrameForward()
        {
            if (MediaProperty == null)
            {
                SetNeedleTime(NeedleTime + NeedleCursorStep);
            }
            else
            {
                MediaProperty.FrameForward();
            }
        }

        private void FrameBackward()
        {
            if (MediaProperty == null)
            {
                SetNeedleTime(NeedleTime - NeedleCursorStep);
            }
            else
            {
                MediaProperty.FrameBackward();
            }
        }

        private void GoToCutIn()
        {
            if (MediaProperty == null)
            {
                SetNeedleTime(CutInTime);
            }
            else
            {
                MediaProperty.GotoCutIn();
            }
        }

        /// <summary>
        /// Without media the needle goes to the last frame inside the range. Example at 25 fps:
        /// cut-out 2.0 gives 1.96.
        /// </summary>
        private void GoToCutOut()
        {
            if (MediaProperty == null)
            {
                SetNeedleTime(CutOutTime - (1.0 / FrameRate));
            }
            else
            {
                MediaProperty.GotoCutOut();
            }
        }

        private void SetCurrentAsCutIn()
        {
            if (MediaProperty != null)
            {
                MediaProperty.SetCutInAtCurrent();
            }
        }

        private void SetCurrentAsCutOut()
        {
            if (MediaProperty != null)
            {
                MediaProperty.SetCutOutAtCurrent();
            }
        }

        #endregion Action Methods

        #region Caching Methods

        /// <summary>
        /// Disposes the cached bitmap and marks it stale; the next OnPaint rebuilds it through
        /// UpdateBackgroundImage.
        /// </summary>
        private void ClearPaintCache()
        {
            if (BackgroundBitmap != null)
            {
                BackgroundBitmap.Dispose();
                BackgroundBitmap = null;
            }
        }

        /// <summary>
        /// Null means stale; it is owned by this control and disposed by ClearPaintCache.
        /// </summary>
        private Bitmap BackgroundBitmap;

        /// <summary>
        /// Disposes the previous bitmap before creating the new one, so only one cached bitmap
        /// exists at a time; 32-bit ARGB keeps the transparent rounded corners.
        /// </summary>
        private Bitmap NewBackgroundBitmap(Size sz)
        {
            ClearPaintCache();
            BackgroundBitmap = new Bitmap(sz.Width, sz.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            return BackgroundBitmap;
        }

        #endregion Caching Methods

        #region Overrides
        
        /// <summary>
        /// Releases the resources of the control.
        /// </summary>
        /// <param name="disposing">true to release managed and unmanaged resources; false to release unmanaged resources only.</param>
        protected override void Dispose(bool disposing)
        {
            // components is created in InitializeComponent, so on a disposing call it is present
            // and PrvDispose runs here before the base release.
            if (disposing && (components != null))
            {
                components.Dispose();
                PrvDispose();
            }
            base.Dispose(disposing);
        }

        #endregion Overrides

        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// This method initializes the components of the control.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
        #endregion
    }
}
