/*
 * Mirrors the state of a native deshaking engine into a Windows Forms component. Private setters
 * store each value and raise a matching change event, but only after initialisation, outside the
 * designer and before disposal. Linked media, media-property, export-bin, undo and project
 * services feed it through their events, and several of those handlers only raise the
 * NeedUpdateProperties and NeedUpdateText flags. A 100 ms timer calls TriggerPropertyChangedTimer,
 * which turns those flags into UpdateProperties and UpdateText calls, and the same tick marks idle
 * work that the Application.Idle handler hands to the undo service. Construction runs
 * InitializeComponent and then Init, BeginInit and EndInit bracket designer loading, and both
 * dispose paths set Disposing before Cleanup. User defaults for the camera profile, camera
 * intrinsics and rolling-shutter mode are loaded, saved and reset under one key in the per-user
 * application registry.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Drawing;
using System.Xml.Serialization;
using Microsoft.Win32;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.MedullaClr.MediaClr.FormControls;
using melveLia.pSystemClr.ContainerClr;

namespace melveLia.Medulla.SDK.Mercalli.MercalliServiceClr
{
	public unsafe partial class MercalliMediaServiceComponent : Component, ISupportInitialize
	{
        /// <summary>
        /// Runs once per type, before any instance exists, so the module state is reset before the
        /// first constructor touches it.
        /// </summary>
        static MercalliMediaServiceComponent()
		{
            Module1.ResetState();
		}

		#region /***************** [Construct/Init] ******************/

		/// <summary>
		/// The container is joined first so that site and DesignMode are known to anything that
		/// runs later. If InitializeComponent or Init throws, the finally block disposes the base
		/// component, which takes it out of the container again.
		/// </summary>
		public MercalliMediaServiceComponent(IContainer container)
		{
			// The flag becomes true only after both initialisation calls return, so the finally
			// block can tell a normal exit from an exception that is passing through. The
			// exception itself is not caught and still reaches the caller after the base component
			// is disposed.
			bool ok = false;
			try
			{
				// まず呼ぶ
				container.Add(this);

				// The timer is created and enabled here, before Init. A Windows Forms timer ticks
				// only through the message loop on this thread, so no tick can run before the rest
				// of this constructor finishes.
				InitializeComponent();
				Init();
				ok = true;
			}
			finally
			{
				if (!ok)
				{
					// This calls the base Dispose directly, not this class's override, so
					// DisposeDispose and Cleanup do not run for a half-built instance.
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// This does the same as the container constructor, without siting. DesignMode stays false
		/// until a site is assigned.
		/// </summary>
		public MercalliMediaServiceComponent()
		{
			// This follows the same success-flag pattern as the container constructor. Without a
			// container, nothing has to be removed again on failure.
			bool ok = false;
			try
			{
				InitializeComponent();
				Init();
				ok = true;
			}
			finally
			{
				if (!ok)
				{
					base.Dispose(true);
				}
			}
		}

		// 「Begins initializing the MercalliMediaServiceComponent instance.」
		public virtual void BeginInit()
		{
			// This stops property setters from raising change events while the designer assigns
			// serialized values. Every setter checks Initialized before it notifies.
			Initialized = false;
		}

		// 「Finishes initializing the MercalliMediaServiceComponent instance.」
		public virtual void EndInit()
		{
			// A failure here is logged and swallowed. Initialized is set back to true in every
			// case, so a failed intrinsic build still leaves the component notifying.
			try
			{
				if (!DesignMode)
				{
					// Intrinsics are built only at run time. A designer host never reaches the
					// native service.
					BuildCameraIntrinsics();
				}

			}
			catch (Exception e)
			{
				melveLia.MedullaClr.Medulla.VerboseException(e);
			}
			Initialized = true;
		}

		/// <summary>
		/// The timer is owned by components, so DisposeDispose stops and frees it with the rest. At
		/// 100 ms per tick, queued updates appear at most about a tenth of a second late.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			this.propertyChangedTimer = new System.Windows.Forms.Timer(this.components);

			this.propertyChangedTimer.Interval = 100; // 0.1s
			this.propertyChangedTimer.Tick += new System.EventHandler(this.propertyChangedTimer_Tick);
			this.propertyChangedTimer.Enabled = true;
		}


		/// <summary>
		/// These are raw pointers into native objects, and Init sets each one to null. Every
		/// dereference of mDeshaker below checks it for null first, so every native call is skipped
		/// while no engine is attached.
		/// </summary>
		private CDeshakerV4* mDeshaker;
		private IValueSet* mExternalSplitscreenSettings;
		private CCameraIntrinsicService* mCameraIntrinsicService;

		/// <summary>
		/// When true, TriggerPropertyChangedTimer does nothing. The Need* flags pile up until
		/// notifying is enabled again.
		/// </summary>
		private bool DisableTimerUpdate;
		/// <summary>
		/// This is raised around UpdateText, so code that runs during a text refresh can tell it is
		/// nested.
		/// </summary>
		private int UpdatePropertiesNestCount;
		/// <summary>
		/// This is bumped by every settings-type change notification and by the Z-axis offset
		/// setters. It only ever grows.
		/// </summary>
		private int SettingsChangeCount;
		/// <summary>
		/// This is a re-entrancy guard. Handlers of events raised inside
		/// TriggerPropertyChangedTimer may call it again, and those calls are dropped while this is
		/// above zero.
		/// </summary>
		private int TriggerTimerUpdateNestCount;

        /// <summary>
        /// This holds the last RedrawModifiedCounter value for which RedrawRequired was raised. It
        /// starts at 0, so the first non-zero counter triggers a redraw.
        /// </summary>
        private uint LastRedrawModifiedCounter;

		private bool FixedUnit;
		/// <summary>
		/// This links the 100 ms timer to Application.Idle. Each tick sets it, and the next idle
		/// event after initialisation clears it, whether or not an undo service ran.
		/// </summary>
		private bool IdleTimerMarked;
		/// <summary>
		/// This gates nearly every change event. It is false between BeginInit and EndInit, and
		/// Init sets it to true for both constructors.
		/// </summary>
		private bool Initialized;
		/// <summary>
		/// Either dispose path sets this, and nothing shown afterwards clears it. Setters, the
		/// media service setter and the idle handler test it to stay silent during teardown.
		/// </summary>
		private bool Disposing;
		public bool SuperLoupeSupported;
		/// <summary>
		/// Setters, service handlers and the Set* methods raise this flag.
		/// TriggerPropertyChangedTimer is where it turns into an UpdateProperties call, after which
		/// it is cleared.
		/// </summary>
		private bool NeedUpdateProperties;
		/// <summary>
		/// UpdateText clears this flag itself, and TriggerPropertyChangedTimer clears it again
		/// after UpdateText returns.
		/// </summary>
		private bool NeedUpdateText;

		/// <summary>
		/// This container owns the timer. DisposeDispose disposes it and then sets the field to
		/// null.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Timer propertyChangedTimer;

		/// <summary>
		/// The tick only marks that idle work is due. The undo update itself waits for
		/// Application.Idle, so it runs after pending input.
		/// </summary>
		private void propertyChangedTimer_Tick(object sender, EventArgs e)
		{
			// The mark is set before the trigger runs. An exception thrown by the trigger
			// therefore still leaves the idle work requested.
			IdleTimerMarked = true;
			// Each tick also flushes queued property, text and redraw changes. If notifying is
			// disabled, or a trigger is already running, this call returns without doing any work.
			TriggerPropertyChangedTimer();
		}
		

		/// <summary>
		/// At most one UndoService.Update runs per timer tick: the mark is cleared even when no
		/// undo service is linked. Idle events are ignored before initialisation and during
		/// disposal.
		/// </summary>
		private void application_Idle(object sender, EventArgs e)
		{
            if (Initialized && !Disposing)
            {
                if (IdleTimerMarked && UndoService != null)
                {
                    UndoService.Update();
                }
                IdleTimerMarked = false;
            }
		}

		/// <summary>
		/// Both paths set Disposing before cleanup, so setters stop raising events. The base class
		/// is disposed even when cleanup throws.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
            // disposing is true on an explicit Dispose call and false from the finalizer. It
            // decides whether managed members such as the timer container may still be touched.
            if (disposing)
            {
                try
                {
                    DisposeDispose();
                }
                finally
                {
                    // 終了
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    DisposeFinalize();
                }
                finally
                {
                    // 終了
                    base.Dispose(false);
                }
            }
		}

		/// <summary>
		/// Cleanup must run before components are disposed, because the timer lives in components
		/// and must not tick against released native state.
		/// </summary>
		private void DisposeDispose()
		{
			Disposing = true;

			// Free ALL
			// managed resources
			Cleanup();

			// After a first explicit dispose, components is null, so a second call skips this
			// block instead of disposing the container twice.
			if (components != null)
			{
				components.Dispose();
				components = null;
			}
		}

		/// <summary>
		/// This is the finalizer path: components is not touched, because managed objects may
		/// already have been finalised.
		/// </summary>
		private void DisposeFinalize()
		{
			Disposing = true;

			// Free ALL
			// managed resources
			Cleanup();
		}

        /// <summary>
        /// Init is called from both constructors, after InitializeComponent. Initialized is set
        /// true here, so property setters used later in the constructor raise events. BeginInit
        /// clears it again for designer loading.
        /// </summary>
        protected void Init()
        {
            // unmanaged resources

            mDeshaker = null;
            // Init clears each native pointer, so no native object is attached until other code
            // assigns one.
            mExternalSplitscreenSettings = null;

            mCameraIntrinsicService = null;

            LastRedrawModifiedCounter = 0;

            // The re-entrancy guard starts at zero, so the first TriggerPropertyChangedTimer call
            // is allowed to proceed.
            TriggerTimerUpdateNestCount = 0;

            // managed
            Disposing = false;
            // Setters check this flag. From here on any changed value raises its notification.
            Initialized = true;

            // Everything from here on is written straight to backing fields, not through the
            // setters, so none of these starting values raises a change event even though
            // Initialized is already true.
            FixedUnit = false;
            // Operation starts enabled, while most of the other flags below start false.
            mOperationEnabled = true;
            mWaiting = false;
            DisableTimerUpdate = false;
            mSuperLoupeEnabled = false;

            // The Pathology getter returns this object, calling RefreshPathology first whenever
            // the native modification count differs from the stored one.
            mPathology = new MercalliPathology();

            mProcessingEnabled = false;
            mProcessingRenderEnabled = false;
            UpdatePropertiesNestCount = 0;
            SettingsChangeCount = 0;
            // Both pathology counters start at 0. InvalidateProperties writes the same value to
            // force a rebuild on the next Pathology read.
            mLastRefreshPathologyCompModifiredCount = 0;
            mLastEventPathologyCompModifiredCount = 0;

            // Per-media and per-position data start empty. The frame-info getters fill their
            // caches on the first read.
            mMotionCompensationInfo = null;
            CurrentDeshakeFrameInfo = null;
            CurrentUnjelloFrameInfo = null;

            // 0 means "not known". The AnalysisRequired setter uses 1 and -1, so the first
            // explicit set after a reset always raises AnalysisRequiredChanged.
            mAnalysisRequired = 0;
            mAnalyzing = false;
            mAnalyzingTimeCode = TimeCode.Zero;
            
            mRollingShutterCompenstationEnabled = false;
            mCameraSmoothEnabled = false;
            mDynamicCameraEnabled = false;
            mZoomSmoothingEnabled = false;
            mZRotationSmoothingEnabled = false;
            mXRotationSmoothingEnabled = false;
            mYRotationSmoothingEnabled = false;
            mSuppressEnabled = false;
            mProfileModified = false;
            mUnjelloSensible = false;

            // These zeros are plain field writes. A later setter call with exactly 0 therefore
            // compares equal and raises nothing.
            mViewScale = 0;
            mTranslationSmoothing = 0;
            mZoomSmoothing = 0;
            mZRotationSmoothing = 0;
            mXRotationSmoothing = 0;
            mYRotationSmoothing = 0;
            mDynScaleFactor = 0;
            mZAxisRotationOffset = 0;

            // Because the field starts at Inherit, a later set to Suppress raises BorderChanged,
            // even though the Border getter already read Suppress before and after that set.
            mBorder = BorderMode.Inherit;
            mBorderFill = BorderFillMode.Inherit;
            mUnjelloTRemoveWaves = UnjelloTRemoveWavesMode.Inherit;
            mUnjelloTRemoveVibration = UnjelloTRemoveVibrationMode.Inherit;

            mAnalyzingProgress = 0;
            mVideoSharpIntensity = 0;

            mVideoColorFilling = false;
            mVideoColorFillingEnabled = false;

            // These analysis defaults match the DefaultValue attributes on AnalyzeAbortMode,
            // AnalyzeRangeMode and RollingShutterCompenstationEnabledSelection. The designer then
            // treats unchanged values as defaults and does not write them out.
            mAnalyzeAbortMode = MercalliAnalyzeAbortMode.AdjustRangeOrDiscard;
            mAnalyzeRangeMode = MercalliAnalyzeRangeMode.ClipRange;
            mAnalyzeLevel = MercalliAnalyzeLevel.ScanCameraMotion;
            mRollingShutterCompenstationEnabledSelection = ValueOfChange.AsLastSelected;

            mColorEnhancerEnabled = false;

            // The display strings are reset here as well as at their declarations. A host that
            // localises them must do so after the constructor has returned, or its values are
            // overwritten.
            ProgressiveText = "Progressive";
            TopFieldFirstText = "Top Field First";
            BottomFieldFirstText = "Bottom Field First";
            FpsUnitText = "f/s";
            SecondUnitText = "sec.";

            // Guid.Empty means no intrinsic is selected. ResetCameraIntrinsic returns to this
            // value, and GetCameraIntrinsicSaveStatus offers no save when both IDs hold it and
            // nothing is stored.
            mCurrentSourceCameraIntrinsicID = Guid.Empty;
            mCurrentTargetCameraIntrinsicID = Guid.Empty;

            // This starts as an empty array, not null, so callers can enumerate it before
            // intrinsics are built.
            mCameraIntrinsicIDs = new Guid[0];

            // All 39 editors are created up front, so the editor getters return non-null editors
            // as soon as the constructor finishes. SetColorEnhancer dereferences two of them
            // without a null check.
            mVE_VideoSharp = new MediaParameterSelectionEditor();
            mVE_StabiScale = new MediaParameterSelectionEditor();
            mVE_ImageScale = new MediaParameterSelectionEditor();
            mVE_ImageTranslate = new MediaParameterSelectionEditor();
            mVE_ImageRotation = new MediaParameterSelectionEditor();
            mVE_ImageContrast = new MediaParameterSelectionEditor();
            mVE_ImageBrightness = new MediaParameterSelectionEditor();
            mVE_ImageSaturation = new MediaParameterSelectionEditor();
            mVE_ImageExposure = new MediaParameterSelectionEditor();
            mVE_ImageTemperatureV1 = new MediaParameterSelectionEditor();
            mVE_ImageWhitePoint = new MediaParameterSelectionEditor();
            mVE_ImageShadowTone = new MediaParameterSelectionEditor();
            mVE_ImageMiddleTone = new MediaParameterSelectionEditor();
            mVE_ImageLightTone = new MediaParameterSelectionEditor();
            mVE_ImageTintColor = new MediaParameterSelectionEditor();
            mVE_ImageMasterShadow = new MediaParameterSelectionEditor();
            mVE_ImageMasterDark = new MediaParameterSelectionEditor();
            mVE_ImageMasterLight = new MediaParameterSelectionEditor();
            mVE_ImageMasterHighlight = new MediaParameterSelectionEditor();
            mVE_ImageColorShift = new MediaParameterSelectionEditor();
            mVE_ImageSaturationComp = new MediaParameterSelectionEditor();
            mVE_ImageContrastComp = new MediaParameterSelectionEditor();
            mVE_ImageExposureComp = new MediaParameterSelectionEditor();
            mVE_ImageVigneteCenter = new MediaParameterSelectionEditor();
            mVE_ImageVigneteAngle = new MediaParameterSelectionEditor();
            mVE_ImageVigneteShapness = new MediaParameterSelectionEditor();
            mVE_ImageVignetePar = new MediaParameterSelectionEditor();
            mVE_ImageBorderFillMode = new MediaParameterSelectionEditor();
            mVE_SpotlightColor = new MediaParameterSelectionEditor();
            mVE_SpotlightDiffusion = new MediaParameterSelectionEditor();
            mVE_SpotlightSize = new MediaParameterSelectionEditor();
            mVE_SpotlightPar = new MediaParameterSelectionEditor();
            mVE_SpotlightCenter = new MediaParameterSelectionEditor();
            mVE_SpotlightTintShadows = new MediaParameterSelectionEditor();
            mVE_SpotlightTintMiddles = new MediaParameterSelectionEditor();
            mVE_SpotlightTintLights = new MediaParameterSelectionEditor();
            mVE_SpotlightDarkening = new MediaParameterSelectionEditor();
            mVE_EnhancerContrast = new MediaParameterSelectionEditor();
            mVE_EnhancerBrightness = new MediaParameterSelectionEditor();

            // Subscribing to a static event keeps this instance reachable until it is
            // unsubscribed. The handler itself ignores idle events once Disposing is set.
            Application.Idle += this.application_Idle;
        }

		#endregion

		/****************** [Event] ******************/

		#region //++++++ [Event] Mercalli ++++++

		#region //------ [Event Decl] ------

		// Mercalli
		public event EventHandler MercalliUnitChanged;
		protected void raise_MercalliUnitChanged(object sender, EventArgs e)
		{
			// The delegate is copied to a local before the null test. A handler removed between
			// the test and the call can then no longer cause a null call. The same pattern is used
			// in every raise_ method below.
			EventHandler handler = this.MercalliUnitChanged;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		// Media
		public event EventHandler MediaChanged;
		/// <summary>
		/// MediaChanged is raised through the public OnMediaChanged(EventArgs). The private handler
		/// of the same name reacts to the media service instead.
		/// </summary>
		protected void raise_MediaChanged(object sender, EventArgs e)
		{
			EventHandler handler = this.MediaChanged;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		// MediaProperty
		public event EventHandler MediaPropertyChanged;
		protected void raise_MediaPropertyChanged(object sender, EventArgs e)
		{
			EventHandler handler = this.MediaPropertyChanged;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		// TimePosition
		public event EventHandler TimePositionChanged;
		protected void raise_TimePositionChanged(object sender, EventArgs e)
		{
			EventHandler handler = this.TimePositionChanged;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		// 色々変更[SettingsChanged]
		public event EventHandler SettingsChanged;
		protected void raise_SettingsChanged(object sender, EventArgs e)
		{
			EventHandler handler = this.SettingsChanged;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		// ProcessingEnabled
		public event EventHandler ProcessingEnabledChanged;
		protected void raise_ProcessingEnabledChanged(object sender, EventArgs e)
		{
			EventHandler handler = this.ProcessingEnabledChanged;
			if (handler != null)
			{
				handler(sender, e);
			}
		}
		//ProcessingRenderEnabled
		public event EventHandler ProcessingRenderEnabledChanged;
		protected void raise_ProcessingRenderEnabledChanged(object sender, EventArgs e)
		{
			EventHandler handler = this.ProcessingRenderEnabledChanged;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		// OperationEnabled
		public event EventHandler OperationEnabledChanged;
		protected void raise_OperationEnabledChanged(object sender, EventArgs e)
		{
			EventHandler handler = this.OperationEnabledChanged;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		// Waiting
		public event EventHandler WaitingChanged;
		protected void raise_WaitingChanged(object sender, EventArgs e)
		{
			EventHandler handler = this.WaitingChanged;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		// AnalysisRequired
		public event EventHandler AnalysisRequiredChanged;
		protected void raise_AnalysisRequiredChanged(object sender, EventArgs e)
		{
			EventHandler handler = this.AnalysisRequiredChanged;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		// Analyzing
		public event EventHandler AnalyzingChanged;
		protected void raise_AnalyzingChanged(object sender, EventArgs e)
		{
			EventHandler handler = this.AnalyzingChanged;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		// AnalyzingProgress
		public event EventHandler AnalyzingProgressChanged;
		protected void raise_AnalyzingProgressChanged(object sender, EventArgs e)
		{
			EventHandler handler = this.AnalyzingProgressChanged;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		// AnalyzingLevel
		public event EventHandler AnalyzingLevelChanged;
		protected void raise_AnalyzingLevelChanged(object sender, EventArgs e)
		{
			EventHandler handler = this.AnalyzingLevelChanged;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		//RollingShutterCompenstationEnabled
		public event EventHandler RollingShutterCompenstationEnabledChanged;
		protected void raise_RollingShutterCompenstationEnabledChanged(object sender, EventArgs e)
		{
			EventHandler handler = this.RollingShutterCompenstationEnabledChanged;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		//RollingShutterMode
		public event EventHandler RollingShutterModeChanged;
		protected void raise_RollingShutterModeChanged(object sender, EventArgs e)
		{
			EventHandler handler = this.RollingShutterModeChanged;
			if (handler != null)
			{
				handler(sender, e);
			}
		}


		// CameraSmoothEnabled
		public event EventHandler CameraSmoothEnabledChanged;
		protected void raise_CameraSmoothEnabledChanged(object sender, EventArgs e)
		{
			EventHandler handler = this.CameraSmoothEnabledChanged;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		// DynamicCameraEnabled
		public event EventHandler DynamicCameraEnabledChanged;
		protected void raise_DynamicCameraEnabledChanged(object sender, EventArgs e)
		{
			EventHandler handler = this.DynamicCameraEnabledChanged;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		// ViewScale
		public event EventHandler ViewScaleChanged;
		protected void raise_ViewScaleChanged(object sender, EventArgs e)
		{
			EventHandler handler = this.ViewScaleChanged;
			if (handler != null)
			{
				handler(sender, e);
			}
		}


		// TranslationSmoothing
		public event EventHandler TranslationSmoothingChanged;
		protected void raise_TranslationSmoothingChanged(object sender, EventArgs e)
		{
			EventHandler handler = this.TranslationSmoothingChanged;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		// ZoomSmoothing
		public event EventHandler ZoomSmoothingChanged;
		protected void raise_ZoomSmoothingChanged(object sender, EventArgs e)
		{
			EventHandler handler = this.ZoomSmoothingChanged;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		// ZRotationSmoothing
		public event EventHandler ZRotationSmoothingChanged;
		protected void raise_ZRotationSmoothingChanged(object sender, EventArgs e)
		{
			EventHandler handler = this.ZRotationSmoothingChanged;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		// XRotationSmoothing
		public event EventHandler XRotationSmoothingChanged;
		protected void raise_XRotationSmoothingChanged(object sender, EventArgs e)
		{
			EventHandler handler = this.XRotationSmoothingChanged;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		// YRotationSmoothing
		public event EventHandler YRotationSmoothingChanged;
		protected void raise_YRotationSmoothingChanged(object sender, EventArgs e)
		{
			EventHandler handler = this.YRotationSmoothingChanged;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		// DynScaleFactor
		public event EventHandler DynScaleFactorChanged;
		protected void raise_DynScaleFactorChanged(object sender, EventArgs e)
		{
			EventHandler handler = this.DynScaleFactorChanged;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		// ZoomSmoothingEnabled
		public event EventHandler ZoomSmoothingEnabledChanged;
		protected void raise_ZoomSmoothingEnabledChanged(object sender, EventArgs e)
		{
			EventHandler handler = this.ZoomSmoothingEnabledChanged;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		// ZRotationSmoothingEnabled
		public event EventHandler ZRotationSmoothingEnabledChanged;
		protected void raise_ZRotationSmoothingEnabledChanged(object sender, EventArgs e)
		{
			EventHandler handler = this.ZRotationSmoothingEnabledChanged;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		// XRotationSmoothingEnabled
		public event EventHandler XRotationSmoothingEnabledChanged;
		protected void raise_XRotationSmoothingEnabledChanged(object sender, EventArgs e)
		{
			EventHandler handler = this.XRotationSmoothingEnabledChanged;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		// YRotationSmoothingEnabled
		public event EventHandler YRotationSmoothingEnabledChanged;
		protected void raise_YRotationSmoothingEnabledChanged(object sender, EventArgs e)
		{
			EventHandler handler = this.YRotationSmoothingEnabledChanged;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		// Border
		public event EventHandler BorderChanged;
		protected void raise_BorderChanged(object sender, EventArgs e)
		{
			EventHandler handler = this.BorderChanged;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		// BorderFill
		public event EventHandler BorderFillChanged;
		protected void raise_BorderFillChanged(object sender, EventArgs e)
		{
			EventHandler handler = this.BorderFillChanged;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		// SuppressEnabled
		public event EventHandler SuppressEnabledChanged;
		protected void raise_SuppressEnabledChanged(object sender, EventArgs e)
		{
			EventHandler handler = this.SuppressEnabledChanged;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		//Pathology
		public event EventHandler PathologyChanged;
		protected void raise_PathologyChanged(object sender, EventArgs e)
		{
			EventHandler handler = this.PathologyChanged;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		// VideoFormatText
		public event EventHandler VideoFormatTextChanged;
		protected void raise_VideoFormatTextChanged(object sender, EventArgs e)
		{
			EventHandler handler = this.VideoFormatTextChanged;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		// VideoRateText
		public event EventHandler VideoRateTextChanged;
		protected void raise_VideoRateTextChanged(object sender, EventArgs e)
		{
			EventHandler handler = this.VideoRateTextChanged;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		// MediaDurationText
		public event EventHandler MediaDurationTextChanged;
		protected void raise_MediaDurationTextChanged(object sender, EventArgs e)
		{
			EventHandler handler = this.MediaDurationTextChanged;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		// FieldOrderText
		public event EventHandler FieldOrderTextChanged;
		protected void raise_FieldOrderTextChanged(object sender, EventArgs e)
		{
			EventHandler handler = this.FieldOrderTextChanged;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		// CutInOutText
		public event EventHandler CutInOutTextChanged;
		protected void raise_CutInOutTextChanged(object sender, EventArgs e)
		{
			EventHandler handler = this.CutInOutTextChanged;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		// CutInOutDurationText
		public event EventHandler CutInOutDurationTextChanged;
		protected void raise_CutInOutDurationTextChanged(object sender, EventArgs e)
		{
			EventHandler handler = this.CutInOutDurationTextChanged;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		// RequiredViewScaleText
		public event EventHandler RequiredViewScaleTextChanged;
		protected void raise_RequiredViewScaleTextChanged(object sender, EventArgs e)
		{
			EventHandler handler = this.RequiredViewScaleTextChanged;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		// Profile
		public event EventHandler ProfileChanged;
		protected void raise_ProfileChanged(object sender, EventArgs e)
		{
			EventHandler handler = this.ProfileChanged;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		// ProfileModified
		public event EventHandler ProfileModifiedChanged;
		protected void raise_ProfileModifiedChanged(object sender, EventArgs e)
		{
			EventHandler handler = this.ProfileModifiedChanged;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		//AnalyzingPreviewFrameChanged
		public event EventHandler AnalyzingPreviewFrameChanged;
		protected void raise_AnalyzingPreviewFrameChanged(object sender, EventArgs e)
		{
			EventHandler handler = this.AnalyzingPreviewFrameChanged;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		//AnalyzingInfoFrameChanged
		public event EventHandler AnalyzingInfoFrameChanged;
		protected void raise_AnalyzingInfoFrameChanged(object sender, EventArgs e)
		{
			EventHandler handler = this.AnalyzingInfoFrameChanged;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		//VideoColorFillingChanged
		public event EventHandler VideoColorFillingChanged;
		protected void raise_VideoColorFillingChanged(object sender, EventArgs e)
		{
			EventHandler handler = this.VideoColorFillingChanged;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		//VideoColorFillingEnabledChanged
		public event EventHandler VideoColorFillingEnabledChanged;
		protected void raise_VideoColorFillingEnabledChanged(object sender, EventArgs e)
		{
			EventHandler handler = this.VideoColorFillingEnabledChanged;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		//SplitscreenModeChanged
		public event EventHandler SplitscreenModeChanged;
		protected void raise_SplitscreenModeChanged(object sender, EventArgs e)
		{
			EventHandler handler = this.SplitscreenModeChanged;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		//CurrentCameraIntrinsicChanged
		public event EventHandler CurrentCameraIntrinsicChanged;
		/// <summary>
		/// Both the source and the target intrinsic setters raise this one event. Handlers must
		/// read both IDs to learn which one moved.
		/// </summary>
		protected void raise_CurrentCameraIntrinsicChanged(object sender, EventArgs e)
		{
			EventHandler handler = this.CurrentCameraIntrinsicChanged;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		//VideoSharpIntensityChanged
		public event EventHandler VideoSharpIntensityChanged;
		protected void raise_VideoSharpIntensityChanged(object sender, EventArgs e)
		{
			EventHandler handler = this.VideoSharpIntensityChanged;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		//UnjelloSettingsChanged
		public event EventHandler UnjelloSettingsChanged;
		protected void raise_UnjelloSettingsChanged(object sender, EventArgs e)
		{
			EventHandler handler = this.UnjelloSettingsChanged;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		//ZAxisRotationOffsetChanged
		public event EventHandler ZAxisRotationOffsetChanged;
		protected void raise_ZAxisRotationOffsetChanged(object sender, EventArgs e)
		{
			EventHandler handler = this.ZAxisRotationOffsetChanged;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		//RedrawRequired
		[Category("Modified")]
		[Description("Das Display sollte neu gezeichnet werden.")]
		public event EventHandler RedrawRequired;
		/// <summary>
		/// OnRedrawRequired calls this, and TriggerPropertyChangedTimer calls OnRedrawRequired only
		/// when the redraw counter differs from the last value it saw.
		/// </summary>
		protected void raise_RedrawRequired(object sender, EventArgs e)
		{
			EventHandler handler = this.RedrawRequired;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		//ColorEnhancerEnabled
		public event EventHandler ColorEnhancerEnabledChanged;
		protected void raise_ColorEnhancerEnabledChanged(object sender, EventArgs e)
		{
			EventHandler handler = this.ColorEnhancerEnabledChanged;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		//Undoable
		public event EventHandler UndoableChanged;
		protected void raise_UndoableChanged(object sender, EventArgs e)
		{
			EventHandler handler = this.UndoableChanged;
			if (handler != null)
			{
				handler(sender, e);
			}
		}
		
		//SuperLoupeEnabledChanged
		public event EventHandler SuperLoupeEnabledChanged;
		protected void raise_SuperLoupeEnabledChanged(object sender, EventArgs e)
		{
			EventHandler handler = this.SuperLoupeEnabledChanged;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		#endregion

		#region //------ [Event When] ------

		/// <summary>
		/// The On*Changed methods are public, so outside code can force a notification.
		/// Settings-type ones also bump SettingsChangeCount, which a plain raise_ call would skip.
		/// </summary>
		public void OnMercalliUnitChanged(EventArgs e)
		{
			// A unit change is not counted in SettingsChangeCount.
			raise_MercalliUnitChanged(this, e);
		}

		// ------ Media ------
		private void OnMediaChanged(object sender, EventArgs e)
		{
			// This follows the media service's current media. In the designer, or before EndInit,
			// the change is ignored.
			if (Initialized && !DesignMode)
			{
				// The Media setter ignores an unchanged reference. Repeated MediaChanged
				// notifications for the same media therefore raise nothing further and queue no
				// refresh.
				this.Media = MediaService.Media;
			}
		}
		/// <summary>
		/// This public overload raises MediaChanged. The private overload above only copies the
		/// service's media into the Media property.
		/// </summary>
		public void OnMediaChanged(EventArgs e)
		{
			raise_MediaChanged(this, e);
		}

		public void OnWaitingChanged(EventArgs e)
		{
			raise_WaitingChanged(this, e);
		}

		public void OnSettingsChanged(EventArgs e)
		{
			// Raising SettingsChanged does not itself bump SettingsChangeCount. Only the specific
			// settings notifications below do.
			raise_SettingsChanged(this, e);
		}

		public void OnTimePositionChanged(EventArgs e)
		{
			raise_TimePositionChanged(this, e);
		}

		public void OnMediaPropertyChanged(EventArgs e)
		{
			raise_MediaPropertyChanged(this, e);
		}

		public void OnProcessingEnabledChanged(EventArgs e)
		{
			// Changes to the processing and processing-render flags are not counted as settings
			// changes.
			raise_ProcessingEnabledChanged(this, e);
		}

		//ProcessingRenderEnabled
		public void OnProcessingRenderEnabledChanged(EventArgs e)
		{
			raise_ProcessingRenderEnabledChanged(this, e);
		}

        /// <summary>
        /// Counted as a settings change, unlike the analysing progress and level notifications
        /// below, which are not.
        /// </summary>
        public void OnAnalysisRequiredChanged(EventArgs e)
		{
			SettingsChangeCount++;
            raise_AnalysisRequiredChanged(this, e);
		}
		
		public void OnAnalyzingChanged(EventArgs e)
		{
			// Analysing start and stop, progress and level changes bump no counter.
			raise_AnalyzingChanged(this, e);
		}

		public void OnAnalyzingProgressChanged(EventArgs e)
		{
			raise_AnalyzingProgressChanged(this, e);
		}

		public void OnAnalyzingLevelChanged(EventArgs e)
		{
			raise_AnalyzingLevelChanged(this, e);
		}

		public void OnRollingShutterCompenstationEnabledChanged(EventArgs e)
		{
			SettingsChangeCount++;
			raise_RollingShutterCompenstationEnabledChanged(this, e);
		}

		public void OnRollingShutterModeChanged(EventArgs e)
		{
			SettingsChangeCount++;
			raise_RollingShutterModeChanged(this, e);
		}

		public void OnCameraSmoothEnabledChanged(EventArgs e)
		{
			SettingsChangeCount++;
			raise_CameraSmoothEnabledChanged(this, e);
		}

		public void OnDynamicCameraEnabledChanged(EventArgs e)
		{
			SettingsChangeCount++;
			raise_DynamicCameraEnabledChanged(this, e);
		}

		public void OnViewScaleChanged(EventArgs e)
		{
			SettingsChangeCount++;
			raise_ViewScaleChanged(this, e);
		}

		//TranslationSmoothingChanged
		public void OnTranslationSmoothingChanged(EventArgs e)
		{
			SettingsChangeCount++;
			raise_TranslationSmoothingChanged(this, e);
		}

		//ZoomSmoothingChanged
		public void OnZoomSmoothingChanged(EventArgs e)
		{
			SettingsChangeCount++;
			raise_ZoomSmoothingChanged(this, e);
		}

		//ZRotationSmoothingChanged
		public void OnZRotationSmoothingChanged(EventArgs e)
		{
			SettingsChangeCount++;
			raise_ZRotationSmoothingChanged(this, e);
		}

		//XRotationSmoothingChanged
		public void OnXRotationSmoothingChanged(EventArgs e)
		{
			SettingsChangeCount++;
			raise_XRotationSmoothingChanged(this, e);
		}

		//YRotationSmoothingChanged
		public void OnYRotationSmoothingChanged(EventArgs e)
		{
			SettingsChangeCount++;
			raise_YRotationSmoothingChanged(this, e);
		}

		//DynScaleFactorChanged
		public void OnDynScaleFactorChanged(EventArgs e)
		{
			SettingsChangeCount++;
			raise_DynScaleFactorChanged(this, e);
		}

		//ZoomSmoothingEnabledChanged
		public void OnZoomSmoothingEnabledChanged(EventArgs e)
		{
			SettingsChangeCount++;
			raise_ZoomSmoothingEnabledChanged(this, e);
		}

		//ZRotationSmoothingEnabledChanged
		public void OnZRotationSmoothingEnabledChanged(EventArgs e)
		{
			SettingsChangeCount++;
			raise_ZRotationSmoothingEnabledChanged(this, e);
		}

		//XRotationSmoothingEnabledChanged
		public void OnXRotationSmoothingEnabledChanged(EventArgs e)
		{
			SettingsChangeCount++;
			raise_XRotationSmoothingEnabledChanged(this, e);
		}

		//YRotationSmoothingEnabledChanged
		public void OnYRotationSmoothingEnabledChanged(EventArgs e)
		{
			SettingsChangeCount++;
			raise_YRotationSmoothingEnabledChanged(this, e);
		}

		//BorderChanged
		public void OnBorderChanged(EventArgs e)
		{
			SettingsChangeCount++;
			raise_BorderChanged(this, e);
		}

		//BorderFillChanged
		public void OnBorderFillChanged(EventArgs e)
		{
			SettingsChangeCount++;
			raise_BorderFillChanged(this, e);
		}

		//SuppressEnabledChanged
		public void OnSuppressEnabledChanged(EventArgs e)
		{
			SettingsChangeCount++;
			raise_SuppressEnabledChanged(this, e);
		}

		//PathologyChanged
		public void OnPathologyChanged(EventArgs e)
		{
			raise_PathologyChanged(this, e);
		}

		//VideoFormatTextChanged
		public void OnVideoFormatTextChanged(EventArgs e)
		{
			// The text notifications are not counted. The text setters raise them, and UpdateText
			// assigns those setters.
			raise_VideoFormatTextChanged(this, e);
		}

		//VideoRateTextChanged
		public void OnVideoRateTextChanged(EventArgs e)
		{
			raise_VideoRateTextChanged(this, e);
		}

		//MediaDurationTextChanged
		public void OnMediaDurationTextChanged(EventArgs e)
		{
			raise_MediaDurationTextChanged(this, e);
		}

		//FieldOrderTextChanged
		public void OnFieldOrderTextChanged(EventArgs e)
		{
			raise_FieldOrderTextChanged(this, e);
		}
		
		//CutInOutTextChanged
		public void OnCutInOutTextChanged(EventArgs e)
		{
			raise_CutInOutTextChanged(this, e);
		}

		//CutInOutDurationTextChanged
		public void OnCutInOutDurationTextChanged(EventArgs e)
		{
			raise_CutInOutDurationTextChanged(this, e);
		}

		//RequiredViewScaleTextChanged
		public void OnRequiredViewScaleTextChanged(EventArgs e)
		{
			raise_RequiredViewScaleTextChanged(this, e);
		}

		//ProfileChanged
		public void OnProfileChanged(EventArgs e)
		{
			// Neither Profile nor ProfileModified changes bump SettingsChangeCount, although the
			// profile is saved and restored with the user defaults.
			raise_ProfileChanged(this, e);
		}

		//ProfileModifiedChanged
		public void OnProfileModifiedChanged(EventArgs e)
		{
			raise_ProfileModifiedChanged(this, e);
		}

		//AnalyzingPreviewFrameChanged
		public void OnAnalyzingPreviewFrameChanged(EventArgs e)
		{
			raise_AnalyzingPreviewFrameChanged(this, e);
		}

		//AnalyzingInfoFrameChanged
		public void OnAnalyzingInfoFrameChanged(EventArgs e)
		{
			raise_AnalyzingInfoFrameChanged(this, e);
		}

		//VideoColorFillingChanged
		public void OnVideoColorFillingChanged(EventArgs e)
		{
			raise_VideoColorFillingChanged(this, e);
		}

		//VideoColorFillingEnabledChanged
		public void OnVideoColorFillingEnabledChanged(EventArgs e)
		{
			raise_VideoColorFillingEnabledChanged(this, e);
		}

		//SplitscreenModeChanged
		public void OnSplitscreenModeChanged(EventArgs e)
		{
			SettingsChangeCount++;
			raise_SplitscreenModeChanged(this, e);
		}

		//OperationEnabledChanged
		public void OnOperationEnabledChanged(EventArgs e)
		{
			// OperationEnabled changes count as settings changes, unlike Waiting or the processing
			// flags.
			SettingsChangeCount++;
			raise_OperationEnabledChanged(this, e);
		}

		//CurrentCameraIntrinsicChanged
		public void OnCurrentCameraIntrinsicChanged(EventArgs e)
		{
			// Changing source and target together counts twice and raises
			// CurrentCameraIntrinsicChanged twice, once from each setter.
			SettingsChangeCount++;
			raise_CurrentCameraIntrinsicChanged(this, e);
		}

		//VideoSharpIntensityChanged
		public void OnVideoSharpIntensityChanged(EventArgs e)
		{
			SettingsChangeCount++;
			raise_VideoSharpIntensityChanged(this, e);
		}

		//UnjelloSettingsChanged
		public void OnUnjelloSettingsChanged(EventArgs e)
		{
			// Each of the three Unjello setters bumps the count through here. A refresh that
			// changes all three adds 3 and raises the shared event three times.
			SettingsChangeCount++;
			raise_UnjelloSettingsChanged(this, e);
		}

		//ZAxisRotationOffsetChanged
		public void OnZAxisRotationOffsetChanged(EventArgs e)
		{
			SettingsChangeCount++;
			// AddZAxisRotationOffset and SetZAxisRotationOffset bump the count directly. When the
			// ZAxisRotationOffset property later changes, this bumps it again, so one offset call
			// can add more than 1 in total.
			raise_ZAxisRotationOffsetChanged(this, e);
		}

		//RedrawRequired
		public void OnRedrawRequired(EventArgs e)
		{
			raise_RedrawRequired(this, e);
		}

		//ColorEnhancerEnabled
		public void OnColorEnhancerEnabledChanged(EventArgs e)
		{
			// The colour enhancer toggle is not counted, although SetColorEnhancer marks the
			// project through TouchProject.
			raise_ColorEnhancerEnabledChanged(this, e);
		}

		//Undoable
		public void OnUndoableChanged(EventArgs e)
		{
			// OnBasicUndoServiceChanged calls this when the undo service reports a change. It is
			// not counted.
			raise_UndoableChanged(this, e);
		}

		//SuperLoupeEnabledChanged
		public void OnSuperLoupeEnabledChanged(EventArgs e)
		{
			raise_SuperLoupeEnabledChanged(this, e);
		}

		#endregion

		#endregion

		/***************** [Service] ******************/

		#region //++++++ [Media Service] ++++++

		#region //------ [MediaService] ------

		private MediaServiceComponent mMediaService = null;
		[Category("Linking")]
		[DefaultValue(null)]
		public MediaServiceComponent MediaService
		{
			[DebuggerStepThrough]
			get { return mMediaService; }
			set
			{
				// The old service is detached before the new one is attached. Re-assigning the
				// same instance is skipped, so handlers are never doubled.
				if (mMediaService != value)
				{
					// 古い off
					if (mMediaService != null)
					{
						mMediaService.MediaChanged -= this.OnMediaChanged;
						mMediaService.PropertyTick -= this.OnMediaPropertyTick;
					}

					mMediaService = value;

					// 新しい on
					if (mMediaService != null)
					{
						mMediaService.MediaChanged += this.OnMediaChanged;
						mMediaService.PropertyTick += this.OnMediaPropertyTick;
					}

					// Both refreshes are queued whether the new service is null or not. An
					// unlinked service therefore leads to blank texts once Media is set to null
					// below.
					NeedUpdateProperties = true;
					NeedUpdateText = true;

					// init完了後
					if (Initialized && !DesignMode && !Disposing)
					{
						// The new service's current media is mirrored at once, and unlinking sets
						// Media to null. Between BeginInit and EndInit, Media keeps its old value
						// until a later MediaChanged event arrives.
						this.Media = (mMediaService == null) ? null : mMediaService.Media;
					}
				}
			}
		}

		/// <summary>
		/// This holds the last stream info that OnMediaPropertyTick saw. Each tick compares the
		/// current one against it.
		/// </summary>
		private VideoStreamInfo mVideoStreamInfo = null;

		private void OnMediaPropertyTick(object sender, EventArgs e)
		{
			VideoStreamInfo next = null;

			// init完了後
			if (Initialized && !DesignMode)
			{
				// This compares the stream info from the periodic tick. Text and properties are
				// queued for refresh only when it actually differs from the last one seen.
				next = (this.Media == null) ? null : this.Media.VideoStreamInf;

				// object.Equals(null, null) is true, so with no media two ticks in a row queue
				// nothing, while null against a stream info counts as a change. A non-null pair is
				// compared with the stream info type's own Equals.
				if (!object.Equals(next, mVideoStreamInfo))
				{
					mVideoStreamInfo = next;
					NeedUpdateProperties = true;
					NeedUpdateText = true;
				}
			}
		}

		#endregion

		#region //------ [MediaProperty] ------

		private MediaPropertyComponent mMediaProperty = null;
		[Category("Linking")]
		[DefaultValue(null)]
		public MediaPropertyComponent MediaProperty
		{
			[DebuggerStepThrough]
			get { return mMediaProperty; }
			set
			{
				if (mMediaProperty != value)
				{
					// 古い off
					if (mMediaProperty != null)
					{
						mMediaProperty.MediaTimeChanged -= this.OnMediaTimeChanged;
						mMediaProperty.MediaRangeChanged -= this.OnMediaRangeChanged;
						mMediaProperty.PlayingChanged -= this.OnPlayingChanged;
					}

					mMediaProperty = value;

					// 新しい on
					if (mMediaProperty != null)
					{
						mMediaProperty.MediaTimeChanged += this.OnMediaTimeChanged;
						mMediaProperty.MediaRangeChanged += this.OnMediaRangeChanged;
						mMediaProperty.PlayingChanged += this.OnPlayingChanged;
					}

					// The event fires right away, while the frame info caches are dropped and the
					// real refresh is left to the next timer tick.
					OnMediaPropertyChanged(EventArgs.Empty);
					mMediaTimeModified = true;
					CurrentDeshakeFrameInfo = null;
					CurrentUnjelloFrameInfo = null;
					NeedUpdateProperties = true;
					NeedUpdateText = true;
				}
			}
		}

		// Speichert, dass die Zeit geändert wird.
		private bool mMediaTimeModified = false;

		private void OnMediaTimeChanged(object sender, EventArgs e)
		{
			// During playback the cached frame info is dropped and the position event is raised at
			// once. The heavier property and editor refresh is left for when playback stops.
			if (MediaProperty.Playing)
			{
				CurrentDeshakeFrameInfo = null;
				CurrentUnjelloFrameInfo = null;

				// During playback the time flag is cleared, because the position event has already
				// been sent for this change.
				mMediaTimeModified = false;
				OnTimePositionChanged(EventArgs.Empty);
			}
			else
			{
				// Einmal setzen!
				UpdateValueEditorTime();

				// NeedUpdateText is not set here, so scrubbing while stopped refreshes properties
				// but leaves the texts as they are. The cut texts change only through the range
				// handler.
				mMediaTimeModified = true;
				CurrentDeshakeFrameInfo = null;
				CurrentUnjelloFrameInfo = null;
				NeedUpdateProperties = true;
			}
		}

		private void OnPlayingChanged(object sender, EventArgs e)
		{
			CurrentDeshakeFrameInfo = null;
			CurrentUnjelloFrameInfo = null;
			NeedUpdateProperties = true;

			// 最終だけ
			if (!MediaProperty.Playing)
			{
				// The editor time is synced once, when playback stops, because OnMediaTimeChanged
				// skips this call while playing.
				UpdateValueEditorTime();
			}
		}

		/// <summary>
		/// Cut-range changes alter the cut and duration texts, so both refreshes are queued.
		/// </summary>
		private void OnMediaRangeChanged(object sender, EventArgs e)
		{
			mMediaTimeModified = true;

			NeedUpdateProperties = true;
			NeedUpdateText = true;
		}

		#endregion

		#region //------ [MediaPlayback] ------

		private MediaPlaybackComponent mMediaPlayback = null;

		[DefaultValue(null)]
		[Category("Linking")]
		public MediaPlaybackComponent MediaPlayback
		{
			[DebuggerStepThrough]
			get { return mMediaPlayback; }
			set
			{
				// No events are subscribed for the playback component. FrameForward and
				// FrameBackward only call Stop on it.
				if (mMediaPlayback != value)
				{
					mMediaPlayback = value;
					NeedUpdateProperties = true;
					NeedUpdateText = true;
				}
			}
		}

		#endregion

		#region //------ [ExportBinService] ------

		private MediaExportBinServiceComponent mExportBinService = null;
		[Category("Linking")]
		[DefaultValue(null)]
		public MediaExportBinServiceComponent ExportBinService
		{
			[DebuggerStepThrough]
			get { return mExportBinService; }
			set
			{
				if (mExportBinService != value)
				{
					if (mExportBinService != null)
					{
						mExportBinService.SourceClipsChanged -= OnSourceClipsChanged;

						// SourceClips is cleared only if it still holds the old service's
						// collection. A collection assigned directly by other code is kept.
						if (mExportBinService.SourceClips == SourceClips)
						{
							SourceClips = null;
						}
					}

					mExportBinService = value;

					if (mExportBinService != null)
					{
						mExportBinService.SourceClipsChanged += OnSourceClipsChanged;

						// This pulls the new service's current collection at once, without waiting
						// for its change event.
						SourceClips = mExportBinService.SourceClips;
					}
				}
			}
		}
		private void OnSourceClipsChanged(object sender, EventArgs e)
		{
			if(!DesignMode)
			{
				// mExportBinService is non-null here, because this handler is attached only while
				// a service is set and is removed when the service is replaced.
				SourceClips = mExportBinService.SourceClips;
			}
		}

		#endregion

		#region //------ [SourceBinListView] ------

		private MediaBinListViewControl mSourceBinListView = null;
		[Category("Linking")]
		[DefaultValue(null)]
		public MediaBinListViewControl SourceBinListView
		{
			[DebuggerStepThrough]
			get { return mSourceBinListView; }
			set
			{
				// Only the SelectionChanged subscription is moved. Nothing is refreshed when the
				// list view is assigned.
				if (mSourceBinListView != value)
				{
					if (mSourceBinListView != null)
					{
						mSourceBinListView.SelectionChanged -= OnSourceBinListViewSelectionChanged;
					}

					mSourceBinListView = value;

					if (mSourceBinListView != null)
					{
						mSourceBinListView.SelectionChanged += OnSourceBinListViewSelectionChanged;
					}
				}
			}
		}

		#endregion

		#region //------ [ProjectService] ------

		private MercalliProjectServiceComponent mProjectService = null;
		[Category("Linking")]
		[DefaultValue(null)]
		public MercalliProjectServiceComponent ProjectService
		{
			[DebuggerStepThrough]
			get { return mProjectService; }
			set
			{
				// The project service is only stored. TouchProject and the redraw path in
				// TriggerPropertyChangedTimer read it with a null check.
				if (mProjectService != value)
				{
					mProjectService = value;
				}
			}
		}

		#endregion

		#region //------ [UndoService] ------

		private MedullaUndoServiceComponentClr mUndoService = null;
		[Category("Linking")]
		[DefaultValue(null)]
		public MedullaUndoServiceComponentClr UndoService
		{
			[DebuggerStepThrough]
			get { return mUndoService; }
			set
			{
				if (mUndoService != value)
				{
					if (mUndoService != null)
					{
						mUndoService.BasisPropertiesChanged -= OnBasicUndoServiceChanged;
					}

					mUndoService = value;
					
					if (mUndoService != null)
					{
						// BasisPropertiesChanged is forwarded as UndoableChanged through
						// OnBasicUndoServiceChanged, which drops it in the designer or before
						// initialisation.
						mUndoService.BasisPropertiesChanged += OnBasicUndoServiceChanged;
					}
				}
			}
		}

		/// <summary>
		/// The undo notification is passed on only at run time after initialisation.
		/// </summary>
		private void OnBasicUndoServiceChanged(object sender, EventArgs e)
		{
			if(Initialized && !DesignMode)
			{
				OnUndoableChanged(e);
			}
		}

		#endregion

		#region //------ [Profile] ------

		private Guid mProfile = Guid.Empty;
		public Guid Profile
		{
			get { return mProfile; }
			// The setter is private. Profile changes come through methods of this class, and the
			// event is held back until initialisation is done.
			private set
			{
				if (mProfile != value)
				{
					mProfile = value;

					if (Initialized && !DesignMode && !Disposing)
					{
						OnProfileChanged(EventArgs.Empty);
					}
				}
			}
		}

		#endregion

		/// <summary>
		/// This writes the native default and queues a property refresh. The current Profile
		/// changes only if UpdateProperties reads it back.
		/// </summary>
		public void SetDefaultProfile(Guid profile)
		{
			DefaultProfile = profile;
			NeedUpdateProperties = true;
		}

		#region //------ [RollingShutter] ------
		public void SetDefaultRollingShutterMode(Guid mode)
		{
			// This works like SetDefaultProfile: the default is written through
			// DefaultRollingShutterMode, and the RollingShutterMode property follows only after a
			// refresh.
			DefaultRollingShutterMode = mode;
			NeedUpdateProperties = true;
		}

		#endregion

		#endregion

		/****************** [Properties] ******************/

		#region //++++++ [Is] ++++++

		private bool mProcessingEnabled = false;
		[Description("Ermitteln, ob die Bearbeitung möglich ist. Z.B muss ein Media geöffnet sein.")]
		public bool ProcessingEnabled
		{
			[return: MarshalAs(UnmanagedType.U1)]
            get { return mProcessingEnabled; }
			[param: MarshalAs(UnmanagedType.U1)]
            private set
			{
				// Every notifying setter below has this shape: compare, store, then raise only if
				// initialised, at run time and not disposing. The stored value changes even when
				// the event is suppressed, and a suppressed change is not sent later.
				if (mProcessingEnabled != value)
				{
					mProcessingEnabled = value;

					if (Initialized && !DesignMode && !Disposing)
					{
						OnProcessingEnabledChanged(EventArgs.Empty);
					}
				}
			}
		}

		private bool mProcessingRenderEnabled = false;
		[Description("Ermitteln, ob Video-Frames verarbeitet angezeigt werden können.")]
		public bool ProcessingRenderEnabled
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return mProcessingRenderEnabled; }
			[param: MarshalAs(UnmanagedType.U1)]
            private set
			{
				if (mProcessingRenderEnabled != value)
				{
					mProcessingRenderEnabled = value;

					if (Initialized && !DesignMode && !Disposing)
					{
						OnProcessingRenderEnabledChanged(EventArgs.Empty);
					}
				}
			}
		}

		/// <summary>
		/// The three states are 1 = required, -1 = not required, and 0 = unknown (after Init or
		/// ResetStatusProperties). The getter reports true only for 1.
		/// </summary>
		private int mAnalysisRequired = 0;
		[Browsable(false)]
		public bool AnalysisRequired
		{
			[return: MarshalAs(UnmanagedType.U1)]
            get { return (mAnalysisRequired > 0) ? true : false; }
			[param: MarshalAs(UnmanagedType.U1)]
			private set
			{
				// False is stored as -1, not 0. Leaving the unknown state then always counts as a
				// change and raises the event.
				int next = value ? 1 : -1; // 正反-1だと格好がつかないが、一時的な-1なので気にしない

				if (mAnalysisRequired != next)
				{
                    mAnalysisRequired = next;

					if (Initialized && !DesignMode && !Disposing)
					{
                        OnAnalysisRequiredChanged(EventArgs.Empty);
					}
				}
			}
		}

        private Guid mRollingShutterMode = Guid.Empty;
		public Guid RollingShutterMode
        {
            get { return mRollingShutterMode; }
            private set
            {
                // Guid != compares values, so assigning an equal Guid built elsewhere is not a
                // change and raises nothing.
                if (mRollingShutterMode != value)
                {
                    mRollingShutterMode = value;

                    if (Initialized && !DesignMode && !Disposing)
                    {
                        OnRollingShutterModeChanged(EventArgs.Empty);
                    }
                }
            }
        }

        private bool mRollingShutterCompenstationEnabled = false;
		public bool RollingShutterCompenstationEnabled
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return mRollingShutterCompenstationEnabled; }
			[param: MarshalAs(UnmanagedType.U1)]
			private set
			{
				if (mRollingShutterCompenstationEnabled != value)
				{
                    mRollingShutterCompenstationEnabled = value;

					if (Initialized && !DesignMode && !Disposing)
					{
                        OnRollingShutterCompenstationEnabledChanged(EventArgs.Empty);
					}
				}
			}
		}

		private bool mCameraSmoothEnabled = false;
		public bool CameraSmoothEnabled
		{
			[return: MarshalAs(UnmanagedType.U1)]
            get { return mCameraSmoothEnabled; }
			[param: MarshalAs(UnmanagedType.U1)]
            private set
			{
				if (mCameraSmoothEnabled != value)
				{
					mCameraSmoothEnabled = value;

					if (Initialized && !DesignMode && !Disposing)
					{
						OnCameraSmoothEnabledChanged(EventArgs.Empty);
					}
				}
			}
		}

		private bool mDynamicCameraEnabled = false;
		public bool DynamicCameraEnabled
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return mDynamicCameraEnabled; }
			[param: MarshalAs(UnmanagedType.U1)]
			private set
			{
				if (mDynamicCameraEnabled != value)
				{
					mDynamicCameraEnabled = value;

					if (Initialized && !DesignMode && !Disposing)
					{
						OnDynamicCameraEnabledChanged(EventArgs.Empty);
					}
				}
			}
		}

        private bool mZoomSmoothingEnabled = false;
        public bool ZoomSmoothingEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return mZoomSmoothingEnabled; }
            [param: MarshalAs(UnmanagedType.U1)]
            private set
            {
                if (mZoomSmoothingEnabled != value)
                {
                    mZoomSmoothingEnabled = value;

                    if (Initialized && !DesignMode && !Disposing)
                    {
                        OnZoomSmoothingEnabledChanged(EventArgs.Empty);
                    }
                }
            }
        }

        private bool mXRotationSmoothingEnabled = false;
        public bool XRotationSmoothingEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return mXRotationSmoothingEnabled; }
            [param: MarshalAs(UnmanagedType.U1)]
            private set
            {
                if (mXRotationSmoothingEnabled != value)
                {
                    mXRotationSmoothingEnabled = value;

                    if (Initialized && !DesignMode && !Disposing)
                    {
                        OnXRotationSmoothingEnabledChanged(EventArgs.Empty);
                    }
                }
            }
        }

        private bool mYRotationSmoothingEnabled = false;
        public bool YRotationSmoothingEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return mYRotationSmoothingEnabled; }
            [param: MarshalAs(UnmanagedType.U1)]
            private set
            {
                if (mYRotationSmoothingEnabled != value)
                {
                    mYRotationSmoothingEnabled = value;

                    if (Initialized && !DesignMode && !Disposing)
                    {
                        OnYRotationSmoothingEnabledChanged(EventArgs.Empty);
                    }
                }
            }
        }

        private bool mZRotationSmoothingEnabled = false;
        public bool ZRotationSmoothingEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return mZRotationSmoothingEnabled; }
            [param: MarshalAs(UnmanagedType.U1)]
            private set
            {
                if (mZRotationSmoothingEnabled != value)
                {
                    mZRotationSmoothingEnabled = value;

                    if (Initialized && !DesignMode && !Disposing)
                    {
                        OnZRotationSmoothingEnabledChanged(EventArgs.Empty);
                    }
                }
            }
        }

		private float mViewScale = 0;
		public float ViewScale
		{
			get { return mViewScale; }
            private set
			{
                // Floats are compared with !=, so any bit-level difference counts as a change. A
                // NaN compares unequal to itself, so each NaN assignment raises ViewScaleChanged
                // again.
                if (mViewScale != value)
                {
                    mViewScale = value;

                    if (Initialized && !DesignMode && !Disposing)
                    {
                        OnViewScaleChanged(EventArgs.Empty);
                    }
                }
			}
		}

        /// <summary>
        /// This is a fixed 0.20 and does not depend on the current ViewScale or media.
        /// </summary>
        public float ProfileViewScale
		{
            get { return 0.20f; }
		}

        private float mTranslationSmoothing = 0;
		public float TranslationSmoothing
		{
			get { return mTranslationSmoothing; }
			private set
			{
                if (mTranslationSmoothing != value)
                {
                    mTranslationSmoothing = value;

                    if (Initialized && !DesignMode && !Disposing)
                    {
                        OnTranslationSmoothingChanged(EventArgs.Empty);
                    }
                }
			}
		}

        private float mZoomSmoothing = 0;
        public float ZoomSmoothing
        {
            get { return mZoomSmoothing; }
            private set
            {
                if (mZoomSmoothing != value)
                {
                    mZoomSmoothing = value;

                    if (Initialized && !DesignMode && !Disposing)
                    {
                        OnZoomSmoothingChanged(EventArgs.Empty);
                    }
                }
            }
        }

        private float mDynScaleFactor = 0;
        public float DynScaleFactor
        {
            get { return mDynScaleFactor; }
            private set
            {
                if (mDynScaleFactor != value)
                {
                    mDynScaleFactor = value;

                    if (Initialized && !DesignMode && !Disposing)
                    {
                        OnDynScaleFactorChanged(EventArgs.Empty);
                    }
                }
            }
        }

        private float mZRotationSmoothing = 0;
        public float ZRotationSmoothing
        {
            get { return mZRotationSmoothing; }
            private set
            {
                if (mZRotationSmoothing != value)
                {
                    mZRotationSmoothing = value;

                    if (Initialized && !DesignMode && !Disposing)
                    {
                        OnZRotationSmoothingChanged(EventArgs.Empty);
                    }
                }
            }
        }

        private float mXRotationSmoothing = 0;
        public float XRotationSmoothing
        {
            get { return mXRotationSmoothing; }
            private set
            {
                if (mXRotationSmoothing != value)
                {
                    mXRotationSmoothing = value;

                    if (Initialized && !DesignMode && !Disposing)
                    {
                        OnXRotationSmoothingChanged(EventArgs.Empty);
                    }
                }
            }
        }

        private float mYRotationSmoothing = 0;
        public float YRotationSmoothing
        {
            get { return mYRotationSmoothing; }
            private set
            {
                if (mYRotationSmoothing != value)
                {
                    mYRotationSmoothing = value;

                    if (Initialized && !DesignMode && !Disposing)
                    {
                        OnYRotationSmoothingChanged(EventArgs.Empty);
                    }
                }
            }
        }

        private float mZAxisRotationOffset = 0;
        public float ZAxisRotationOffset
        {
            get { return mZAxisRotationOffset; }
            private set
            {
                if (mZAxisRotationOffset != value)
                {
                    mZAxisRotationOffset = value;

                    if (Initialized && !DesignMode && !Disposing)
                    {
                        OnZAxisRotationOffsetChanged(EventArgs.Empty);
                    }
                }
            }
        }

        private BorderMode mBorder = BorderMode.Inherit;
        // Inherit reads as Suppress, the first border mode the border menu offers.
        public BorderMode Border
        {
            get { return (mBorder == BorderMode.Inherit) ? BorderMode.Suppress : mBorder; }
            private set
            {
                if (mBorder != value)
                {
                    mBorder = value;

                    if (Initialized && !DesignMode && !Disposing)
                    {
                        OnBorderChanged(EventArgs.Empty);
                    }
                }
            }
        }

        private BorderFillMode mBorderFill = BorderFillMode.Inherit;
        /// <summary>
        /// Unlike Border, BorderFill returns Inherit unchanged.
        /// </summary>
        public BorderFillMode BorderFill
        {
            get { return mBorderFill; }
            private set
            {
                if (mBorderFill != value)
                {
                    mBorderFill = value;

                    if (Initialized && !DesignMode && !Disposing)
                    {
                        OnBorderFillChanged(EventArgs.Empty);
                    }
                }
            }
        }

        private bool mSuppressEnabled = false;
        public bool SuppressEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return mSuppressEnabled; }
            [param: MarshalAs(UnmanagedType.U1)]
            private set
            {
                if (mSuppressEnabled != value)
                {
                    mSuppressEnabled = value;

                    if (Initialized && !DesignMode && !Disposing)
                    {
                        OnSuppressEnabledChanged(EventArgs.Empty);
                    }
                }
            }
        }

        private bool mVideoColorFilling = false;
        public bool VideoColorFilling
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return mVideoColorFilling; }
            [param: MarshalAs(UnmanagedType.U1)]
            private set
            {
                if (mVideoColorFilling != value)
                {
                    mVideoColorFilling = value;

                    if (Initialized && !DesignMode && !Disposing)
                    {
                        OnVideoColorFillingChanged(EventArgs.Empty);
                    }
                }
            }
        }

        private bool mVideoColorFillingEnabled = false;
        public bool VideoColorFillingEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return mVideoColorFillingEnabled; }
            [param: MarshalAs(UnmanagedType.U1)]
            private set
            {
                if (mVideoColorFillingEnabled != value)
                {
                    mVideoColorFillingEnabled = value;

                    if (Initialized && !DesignMode && !Disposing)
                    {
                        OnVideoColorFillingEnabledChanged(EventArgs.Empty);
                    }
                }
            }
        }


        /// <summary>
        /// This reads through the cached current frame info. It returns 0 when no info is available
        /// for the current position.
        /// </summary>
        [Browsable(false)]
        public float DeshakeFrameZRotation
        {
            get
            {
                DeshakeFrameInfo info = null;

                info = GetCurrentDeshakeFrameInfo();

                return (info == null) ? 0 : info.ZRotation;
            }
        }

        //SplitscreenMode
        private Guid mSplitscreenMode = Guid.Empty;
        [Browsable(false)]
        public Guid SplitscreenMode
        {
            get { return mSplitscreenMode; }
            private set
            {
                if (mSplitscreenMode != value)
                {
                    mSplitscreenMode = value;

                    if (Initialized && !DesignMode && !Disposing)
                    {
                        OnSplitscreenModeChanged(EventArgs.Empty);
                    }
                }
            }
        }

        private float mVideoSharpIntensity = 0;
        public float VideoSharpIntensity
        {
            get { return mVideoSharpIntensity; }
            private set
            {
                if (mVideoSharpIntensity != value)
                {
                    mVideoSharpIntensity = value;

                    if (Initialized && !DesignMode && !Disposing)
                    {
                        OnVideoSharpIntensityChanged(EventArgs.Empty);
                    }
                }
            }
        }

		/// <summary>
		/// The three Unjello settings share one event, UnjelloSettingsChanged. Listeners cannot
		/// tell which one changed.
		/// </summary>
		private UnjelloTRemoveWavesMode mUnjelloTRemoveWaves = UnjelloTRemoveWavesMode.Inherit;
		public UnjelloTRemoveWavesMode UnjelloTRemoveWaves
		{
			get { return mUnjelloTRemoveWaves; }
			private set
			{
				if (mUnjelloTRemoveWaves != value)
				{
					mUnjelloTRemoveWaves = value;

					if (Initialized && !DesignMode && !Disposing)
					{
						OnUnjelloSettingsChanged(EventArgs.Empty);
					}
				}
			}
		}

		private UnjelloTRemoveVibrationMode mUnjelloTRemoveVibration = UnjelloTRemoveVibrationMode.Inherit;
		public UnjelloTRemoveVibrationMode UnjelloTRemoveVibration
		{
			get { return mUnjelloTRemoveVibration; }
			private set
			{
				if (mUnjelloTRemoveVibration != value)
				{
					mUnjelloTRemoveVibration = value;

					if (Initialized && !DesignMode && !Disposing)
					{
						OnUnjelloSettingsChanged(EventArgs.Empty);
					}
				}
			}
		}

        private bool mUnjelloSensible = false;
        public bool UnjelloSensible
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return mUnjelloSensible; }
            [param: MarshalAs(UnmanagedType.U1)]
            private set
            {
                if (mUnjelloSensible != value)
                {
                    mUnjelloSensible = value;

                    if (Initialized && !DesignMode && !Disposing)
                    {
                        OnUnjelloSettingsChanged(EventArgs.Empty);
                    }
                }
            }
        }

        private bool mColorEnhancerEnabled = false;
        public bool ColorEnhancerEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return mColorEnhancerEnabled; }
            [param: MarshalAs(UnmanagedType.U1)]
            private set
            {
                if (mColorEnhancerEnabled != value)
                {
                    mColorEnhancerEnabled = value;

                    if (Initialized && !DesignMode && !Disposing)
                    {
                        OnColorEnhancerEnabledChanged(EventArgs.Empty);
                    }
                }
            }
        }

        private bool mSuperLoupeEnabled = false;
		public bool SuperLoupeEnabled
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return mSuperLoupeEnabled; }
			[param: MarshalAs(UnmanagedType.U1)]
			private set
			{
				if (mSuperLoupeEnabled != value)
				{
					mSuperLoupeEnabled = value;

					if (Initialized && !DesignMode && !Disposing)
					{
						OnSuperLoupeEnabledChanged(EventArgs.Empty);
					}
				}
			}
		}

        private string mVideoFormatText;
        [Browsable(false)]
        public string VideoFormatText
        {
            get { return mVideoFormatText; }
            private set
            {
                // Strings compare by value. Re-assigning equal text from UpdateText raises
                // nothing, while a change from null to "" counts and raises
                // VideoFormatTextChanged.
                if (mVideoFormatText != value)
                {
                    mVideoFormatText = value;

                    if (Initialized && !DesignMode && !Disposing)
                    {
                        OnVideoFormatTextChanged(EventArgs.Empty);
                    }
                }
            }
        }

        private string mVideoRateText;
        [Browsable(false)]
        public string VideoRateText
        {
            get { return mVideoRateText; }
            private set
            {
                if (mVideoRateText != value)
                {
                    mVideoRateText = value;

                    if (Initialized && !DesignMode && !Disposing)
                    {
                        OnVideoRateTextChanged(EventArgs.Empty);
                    }
                }
            }
        }

        private string mMediaDurationText;
        [Browsable(false)]
        public string MediaDurationText
        {
            get { return mMediaDurationText; }
            private set
            {
                if (mMediaDurationText != value)
                {
                    mMediaDurationText = value;

                    if (Initialized && !DesignMode && !Disposing)
                    {
                        OnMediaDurationTextChanged(EventArgs.Empty);
                    }
                }
            }
        }

        private string mFieldOrderText;
        [Browsable(false)]
        public string FieldOrderText
        {
            get { return mFieldOrderText; }
            private set
            {
                if (mFieldOrderText != value)
                {
                    mFieldOrderText = value;

                    if (Initialized && !DesignMode && !Disposing)
                    {
                        OnFieldOrderTextChanged(EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Cut-in and cut-out texts share CutInOutTextChanged, so one refresh can raise it twice.
        /// </summary>
        private string mCutInTimeText;
        [Browsable(false)]
        public string CutInTimeText
        {
            get { return mCutInTimeText; }
            private set
            {
                if (mCutInTimeText != value)
                {
                    mCutInTimeText = value;

                    if (Initialized && !DesignMode && !Disposing)
                    {
                        OnCutInOutTextChanged(EventArgs.Empty);
                    }
                }
            }
        }

        private string mCutOutTimeText;
        [Browsable(false)]
        public string CutOutTimeText
        {
            get { return mCutOutTimeText; }
            private set
            {
                if (mCutOutTimeText != value)
                {
                    mCutOutTimeText = value;

                    if (Initialized && !DesignMode && !Disposing)
                    {
                        OnCutInOutTextChanged(EventArgs.Empty);
                    }
                }
            }
        }

        private string mCutInOutDurationText;
        [Browsable(false)]
        public string CutInOutDurationText
        {
            get { return mCutInOutDurationText; }
            private set
            {
                if (mCutInOutDurationText != value)
                {
                    mCutInOutDurationText = value;

                    if (Initialized && !DesignMode && !Disposing)
                    {
                        OnCutInOutDurationTextChanged(EventArgs.Empty);
                    }
                }
            }
        }

        private string mRequiredViewScaleText;
        [Browsable(false)]
        public string RequiredViewScaleText
        {
            get { return mRequiredViewScaleText; }
            private set
            {
                if (mRequiredViewScaleText != value)
                {
                    mRequiredViewScaleText = value;

                    if (Initialized && !DesignMode && !Disposing)
                    {
                        OnRequiredViewScaleTextChanged(EventArgs.Empty);
                    }
                }
            }
        }

		/// <summary>
		/// This field has no initializer. Init sets it to true, and SetOperationEnabled writes only
		/// the native value, not this field.
		/// </summary>
		private bool mOperationEnabled;
		[Browsable(false)]
		public bool OperationEnabled
		{
			[return: MarshalAs(UnmanagedType.U1)]
            [DebuggerStepThrough]
			get { return mOperationEnabled; }
			[param: MarshalAs(UnmanagedType.U1)]
			private set
			{
				if (mOperationEnabled != value)
				{
					mOperationEnabled = value;

					if (Initialized && !DesignMode && !Disposing)
					{
						OnOperationEnabledChanged(EventArgs.Empty);
					}
				}
			}
		}

        /// <summary>
        /// Returns 0 when there is no native deshaker. The native counter is narrowed to int.
        /// </summary>
        [Browsable(false)]
        public int PathologyModifyCount
        {
            get { return (mDeshaker == null) ? 0 : (int)mDeshaker->GetPathologyCompModifiredCount(); }
        }

		private bool mAnalyzing = false;
		[Browsable(false)]
        [DefaultValue(false)]
		public bool Analyzing
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return mAnalyzing; }
			[param: MarshalAs(UnmanagedType.U1)]
			internal set
			{
                // Internal setters let other code in the same assembly update analysis state. Each
                // still checks the same notify conditions as the private setters.
                if (mAnalyzing != value)
                {
                    mAnalyzing = value;

                    if (Initialized && !DesignMode && !Disposing)
                    {
                        OnAnalyzingChanged(EventArgs.Empty);
                    }
                }
			}
        }

        private float mAnalyzingProgress = 0;
		[Browsable(false)]
        [DefaultValue("0")]
		public float AnalyzingProgress
		{
			get { return mAnalyzingProgress; }
			internal set
			{
                // Setting 0.5 twice raises AnalyzingProgressChanged once, because the second set
                // compares equal.
                if (mAnalyzingProgress != value)
                {
                    mAnalyzingProgress = value;

                    if (Initialized && !DesignMode && !Disposing)
                    {
                        OnAnalyzingProgressChanged(EventArgs.Empty);
                    }
                }
			}
        }

        private TimeCode mAnalyzingTimeCode = TimeCode.Zero;
        [Browsable(false)]
        public TimeCode AnalyzingTimeCode
        {
            get { return mAnalyzingTimeCode; }
            internal set
            {
                // No change event is raised, unlike the other analysing properties.
                mAnalyzingTimeCode = value;
            }
        }

		private MercalliAnalyzeLevel mAnalyzeLevel = MercalliAnalyzeLevel.ScanCameraMotion;
		[Browsable(false)]
		public MercalliAnalyzeLevel AnalyzeLevel
		{
			get { return mAnalyzeLevel; }
			internal set
			{
				if (mAnalyzeLevel != value)
				{
					mAnalyzeLevel = value;

					if (Initialized && !DesignMode && !Disposing)
					{
						OnAnalyzingLevelChanged(EventArgs.Empty);
					}
				}
			}
		}

		private bool mProfileModified = false;
		public bool ProfileModified
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return mProfileModified; }
			[param: MarshalAs(UnmanagedType.U1)]
			private set
			{
				if (mProfileModified != value)
				{
					mProfileModified = value;

					if (Initialized && !DesignMode && !Disposing)
					{
						OnProfileModifiedChanged(EventArgs.Empty);
					}
				}
			}
		}

		private bool mWaiting = false;
		public bool Waiting
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return mWaiting; }
			[param: MarshalAs(UnmanagedType.U1)]
			private set
			{
				if (mWaiting != value)
				{
					mWaiting = value;

					if (Initialized && !DesignMode && !Disposing)
					{
						OnWaitingChanged(EventArgs.Empty);
					}
				}
			}
		}

		/// <summary>
		/// False whenever no undo service is linked. The same holds for RedoEnabled.
		/// </summary>
		[Browsable(false)]
		public bool UndoEnabled
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return (UndoService != null && UndoService.UndoEnabled) ? true : false; }
		}

		[Browsable(false)]
		public bool RedoEnabled
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return (UndoService != null && UndoService.RedoEnabled) ? true : false; }
		}

		#endregion

		#region //++++++ [MediaProperty] ++++++

		#region //------ [VideoTime] ------

		[DefaultValue(typeof(double), "0")]
		public double TimePosition
		{
			get
			{
				// With no media property linked, reads give 0 and writes are silently dropped.
				return (MediaProperty == null) ? 0 : MediaProperty.MediaTime;
			}
			set
			{
				if (MediaProperty != null)
				{
					MediaProperty.MediaTime = value;
				}
			}
		}

		[Browsable(false)]
		public TimeCode TimeCodePosition
		{
			get
			{
				// The fallback is a fixed NTSC 29.97 frame-0 code rather than TimeCode.Zero. Frame
				// arithmetic on it then still has a frame step.
				return (MediaProperty == null) ? TimeCode.Ntsc2997Frame0 : MediaProperty.MediaTimeCode;
			}
			private set
			{
				if (MediaProperty != null)
				{
					MediaProperty.MediaTimeCode = value;
				}
			}
		}

		#endregion

		#region //------ [Cut In/Out] ------

		[DefaultValue(typeof(double), "0")]
        [Browsable(false)]
		public double MediaCutInTime
		{
			// Like TimePosition, reads fall back to 0 and writes are dropped when no media
			// property is linked. MediaCutOutTime below works the same way.
			get
			{
				return (MediaProperty == null) ? 0 : MediaProperty.MediaCutInTime;
			}
			set
			{
				if (MediaProperty != null)
				{
					MediaProperty.MediaCutInTime = value;
				}
			}
		}

		[DefaultValue(typeof(double), "0")]
        [Browsable(false)]
		public double MediaCutOutTime
		{
			get
			{
				return (MediaProperty == null) ? 0 : MediaProperty.MediaCutOutTime;
			}
			set
			{
				if (MediaProperty != null)
				{
					MediaProperty.MediaCutOutTime = value;
				}
			}
		}

		#endregion

		#endregion

		#region //++++++ [Function] ++++++

		#region //------ [Pathology] ------

		/// <summary>
		/// This is created in Init and returned by Pathology.
		/// </summary>
		private MercalliPathology mPathology;
		/// <summary>
		/// This holds the native count that the Pathology getter compares against. Init and
		/// InvalidateProperties reset it to 0.
		/// </summary>
		private int mLastRefreshPathologyCompModifiredCount;
		private int mLastEventPathologyCompModifiredCount;

		[Browsable(false)]
		public MercalliPathology Pathology
		{
			[DebuggerStepThrough]
			get 
			{
                // The pathology is rebuilt lazily, only when the native modification count differs
                // from the one seen at the last refresh. InvalidateProperties resets the stored
                // count to 0 to force a rebuild.
                if (mDeshaker != null && mLastRefreshPathologyCompModifiredCount != (int)mDeshaker->GetPathologyCompModifiredCount())
                {
                    // For example, with a stored count of 0 and a native count of 3, the two
                    // differ, so this read calls RefreshPathology before it returns. With no
                    // native deshaker, no refresh runs and the current object is returned.
                    RefreshPathology();
                }

                return mPathology; 
            }
		}

		#endregion

		#region //------ [MercalliUnit] ------

		private object mMercalliUnit = null;
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object MercalliUnit
		{
			[DebuggerStepThrough]
			get { return mMercalliUnit; }
			private set
			{
				// The object references are compared by identity, not with Equals. A distinct but
				// equal object still raises MercalliUnitChanged.
				if (mMercalliUnit != value)
				{
					mMercalliUnit = value;

					if (Initialized && !DesignMode && !Disposing)
					{
						OnMercalliUnitChanged(EventArgs.Empty);
					}
				}
			}
		}

		#endregion

		#region //------ [Media] ------

		private ISuperMedia mSuperMedia = null;
		private MotionCompensationInfo mMotionCompensationInfo = null;

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ISuperMedia Media
		{
			[DebuggerStepThrough]
			get { return mSuperMedia; }
			set
			{
				if (mSuperMedia != value)
				{
					// Motion compensation info belongs to the old media and is dropped with it.
					// The text and property refresh waits for the next tick.
					mSuperMedia = value;
					mMotionCompensationInfo = null;
					NeedUpdateText = true;
					NeedUpdateProperties = true;

					// 完了後
					if (Initialized && !DesignMode && !Disposing)
					{
						// OnSuperMediaExchanged runs after the field and the flags are updated, so
						// it already sees the new media and the cleared compensation info.
						OnSuperMediaExchanged();
					}
				}
			}
		}

		#endregion

		#region //------ [MediaImportReport] ------

		private IMediaClipCollection mSourceClips = null;
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue(null)]
		public IMediaClipCollection SourceClips
		{
			[DebuggerStepThrough]
			get { return mSourceClips; }
			set
			{
				if (mSourceClips != value)
				{
					if (mSourceClips != null)
					{
						// The old collection is unhooked before the reference is replaced, so it
						// no longer calls back into this instance.
						mSourceClips.ItemInserted -= OnSourceClipItemInserted;
					}

					mSourceClips = value;

					if (mSourceClips != null)
					{
						mSourceClips.ItemInserted += OnSourceClipItemInserted;
					}
				}
			}
		}

		private void OnSourceClipItemInserted(object sender, ContainerCollectionItemEventArgs<MediaClip> e)
		{
		}

		#endregion

		#endregion

		#region //++++++ [VE Property] ++++++

		private MediaParameterSelectionEditor mVE_VideoSharp;
		private MediaParameterSelectionEditor mVE_StabiScale;
		private MediaParameterSelectionEditor mVE_ImageScale;
		private MediaParameterSelectionEditor mVE_ImageTranslate;
		private MediaParameterSelectionEditor mVE_ImageRotation;
		private MediaParameterSelectionEditor mVE_ImageContrast;
		private MediaParameterSelectionEditor mVE_ImageBrightness;
		private MediaParameterSelectionEditor mVE_ImageSaturation;
		private MediaParameterSelectionEditor mVE_ImageExposure;
		private MediaParameterSelectionEditor mVE_ImageTemperatureV1;
		private MediaParameterSelectionEditor mVE_ImageWhitePoint;
		private MediaParameterSelectionEditor mVE_ImageShadowTone;
		private MediaParameterSelectionEditor mVE_ImageMiddleTone;
		private MediaParameterSelectionEditor mVE_ImageLightTone;
		private MediaParameterSelectionEditor mVE_ImageTintColor;
		private MediaParameterSelectionEditor mVE_ImageMasterShadow;
		private MediaParameterSelectionEditor mVE_ImageMasterDark;
		private MediaParameterSelectionEditor mVE_ImageMasterLight;
		private MediaParameterSelectionEditor mVE_ImageMasterHighlight;
		private MediaParameterSelectionEditor mVE_ImageColorShift;
		private MediaParameterSelectionEditor mVE_ImageSaturationComp;
		private MediaParameterSelectionEditor mVE_ImageContrastComp;
		private MediaParameterSelectionEditor mVE_ImageExposureComp;
		private MediaParameterSelectionEditor mVE_ImageVigneteCenter;
		private MediaParameterSelectionEditor mVE_ImageVigneteAngle;
		private MediaParameterSelectionEditor mVE_ImageVigneteShapness;
		private MediaParameterSelectionEditor mVE_ImageVignetePar;
		private MediaParameterSelectionEditor mVE_ImageBorderFillMode;
		private MediaParameterSelectionEditor mVE_SpotlightColor;
		private MediaParameterSelectionEditor mVE_SpotlightDiffusion;
		private MediaParameterSelectionEditor mVE_SpotlightSize;
		private MediaParameterSelectionEditor mVE_SpotlightPar;
		private MediaParameterSelectionEditor mVE_SpotlightCenter;
		private MediaParameterSelectionEditor mVE_SpotlightTintShadows;
		private MediaParameterSelectionEditor mVE_SpotlightTintMiddles;
		private MediaParameterSelectionEditor mVE_SpotlightTintLights;
		private MediaParameterSelectionEditor mVE_SpotlightDarkening;
		private MediaParameterSelectionEditor mVE_EnhancerContrast;
		private MediaParameterSelectionEditor mVE_EnhancerBrightness;

		/// <summary>
		/// These getters have no setters, so callers cannot swap an editor, only change the values
		/// it holds.
		/// </summary>
		public MediaParameterSelectionEditor VideoSharp_Editor
		{
			[DebuggerStepThrough]
			get { return mVE_VideoSharp; }
		}

		public MediaParameterSelectionEditor StabiScale_Editor
		{
			[DebuggerStepThrough]
			get { return mVE_StabiScale; }
		}

		public MediaParameterSelectionEditor ImageScale_Editor
		{
			[DebuggerStepThrough]
			get { return mVE_ImageScale; }
		}

		public MediaParameterSelectionEditor ImageTranslate_Editor
		{
			[DebuggerStepThrough]
			get { return mVE_ImageTranslate; }
		}

		public MediaParameterSelectionEditor ImageRotation_Editor
		{
			[DebuggerStepThrough]
			get { return mVE_ImageRotation; }
		}

		public MediaParameterSelectionEditor ImageContrast_Editor
		{
			[DebuggerStepThrough]
			get { return mVE_ImageContrast; }
		}

		public MediaParameterSelectionEditor ImageBrightness_Editor
		{
			[DebuggerStepThrough]
			get { return mVE_ImageBrightness; }
		}

		public MediaParameterSelectionEditor ImageSaturation_Editor
		{
			[DebuggerStepThrough]
			get { return mVE_ImageSaturation; }
		}

		public MediaParameterSelectionEditor ImageExposure_Editor
		{
			[DebuggerStepThrough]
			get { return mVE_ImageExposure; }
		}

		public MediaParameterSelectionEditor ImageTemperatureV1_Editor
		{
			[DebuggerStepThrough]
			get { return mVE_ImageTemperatureV1; }
		}

		public MediaParameterSelectionEditor ImageWhitePoint_Editor
		{
			[DebuggerStepThrough]
			get { return mVE_ImageWhitePoint; }
		}

		public MediaParameterSelectionEditor ImageShadowTone_Editor
		{
			[DebuggerStepThrough]
			get { return mVE_ImageShadowTone; }
		}

		public MediaParameterSelectionEditor ImageMiddleTone_Editor
		{
			[DebuggerStepThrough]
			get { return mVE_ImageMiddleTone; }
		}

		public MediaParameterSelectionEditor ImageLightTone_Editor
		{
			[DebuggerStepThrough]
			get { return mVE_ImageLightTone; }
		}

		public MediaParameterSelectionEditor ImageTintColor_Editor
		{
			[DebuggerStepThrough]
			get { return mVE_ImageTintColor; }
		}

		public MediaParameterSelectionEditor ImageMasterShadow_Editor
		{
			[DebuggerStepThrough]
			get { return mVE_ImageMasterShadow; }
		}

		public MediaParameterSelectionEditor ImageMasterDark_Editor
		{
			[DebuggerStepThrough]
			get { return mVE_ImageMasterDark; }
		}

		public MediaParameterSelectionEditor ImageMasterLight_Editor
		{
			[DebuggerStepThrough]
			get { return mVE_ImageMasterLight; }
		}

		public MediaParameterSelectionEditor ImageMasterHighlight_Editor
		{
			[DebuggerStepThrough]
			get { return mVE_ImageMasterHighlight; }
		}

		public MediaParameterSelectionEditor ImageColorShift_Editor
		{
			[DebuggerStepThrough]
			get { return mVE_ImageColorShift; }
		}

		public MediaParameterSelectionEditor ImageSaturationComp_Editor
		{
			[DebuggerStepThrough]
			get { return mVE_ImageSaturationComp; }
		}

		public MediaParameterSelectionEditor ImageContrastComp_Editor
		{
			[DebuggerStepThrough]
			get { return mVE_ImageContrastComp; }
		}

		public MediaParameterSelectionEditor ImageExposureComp_Editor
		{
			[DebuggerStepThrough]
			get { return mVE_ImageExposureComp; }
		}

		public MediaParameterSelectionEditor ImageVigneteCenter_Editor
		{
			[DebuggerStepThrough]
			get { return mVE_ImageVigneteCenter; }
		}

		public MediaParameterSelectionEditor ImageVigneteAngle_Editor
		{
			[DebuggerStepThrough]
			get { return mVE_ImageVigneteAngle; }
		}

		public MediaParameterSelectionEditor ImageVigneteShapness_Editor
		{
			[DebuggerStepThrough]
			get { return mVE_ImageVigneteShapness; }
		}

		public MediaParameterSelectionEditor ImageVignetePar_Editor
		{
			[DebuggerStepThrough]
			get { return mVE_ImageVignetePar; }
		}

		public MediaParameterSelectionEditor ImageBorderFillMode_Editor
		{
			[DebuggerStepThrough]
			get { return mVE_ImageBorderFillMode; }
		}

		public MediaParameterSelectionEditor SpotlightColor_Editor
		{
			[DebuggerStepThrough]
			get { return mVE_SpotlightColor; }
		}

		public MediaParameterSelectionEditor SpotlightDiffusion_Editor
		{
			[DebuggerStepThrough]
			get { return mVE_SpotlightDiffusion; }
		}

		public MediaParameterSelectionEditor SpotlightSize_Editor
		{
			[DebuggerStepThrough]
			get { return mVE_SpotlightSize; }
		}

		public MediaParameterSelectionEditor SpotlightPar_Editor
		{
			[DebuggerStepThrough]
			get { return mVE_SpotlightPar; }
		}

		public MediaParameterSelectionEditor SpotlightCenter_Editor
		{
			[DebuggerStepThrough]
			get { return mVE_SpotlightCenter; }
		}

		public MediaParameterSelectionEditor SpotlightTintShadows_Editor
		{
			[DebuggerStepThrough]
			get { return mVE_SpotlightTintShadows; }
		}

		public MediaParameterSelectionEditor SpotlightTintMiddles_Editor
		{
			[DebuggerStepThrough]
			get { return mVE_SpotlightTintMiddles; }
		}

		public MediaParameterSelectionEditor SpotlightTintLights_Editor
		{
			[DebuggerStepThrough]
			get { return mVE_SpotlightTintLights; }
		}

		public MediaParameterSelectionEditor SpotlightDarkening_Editor
		{
			[DebuggerStepThrough]
			get { return mVE_SpotlightDarkening; }
		}

		public MediaParameterSelectionEditor EnhancerContrast_Editor
		{
			[DebuggerStepThrough]
			get { return mVE_EnhancerContrast; }
		}

		public MediaParameterSelectionEditor EnhancerBrightness_Editor
		{
			[DebuggerStepThrough]
			get { return mVE_EnhancerBrightness; }
		}

		#endregion

		#region //++++++ [Profile] ++++++

		/// <summary>
		/// The stored array itself is returned, so a caller that changes an element changes this
		/// component's list.
		/// </summary>
		private Guid[] mCameraIntrinsicIDs = null;
		public Guid[] CameraIntrinsicIDs
		{
			get { return mCameraIntrinsicIDs; }
		}

		#region //------ [Current] ------

		private Guid mCurrentSourceCameraIntrinsicID = Guid.Empty;
		public Guid CurrentSourceCameraIntrinsicID
		{
			get { return mCurrentSourceCameraIntrinsicID; }
            internal set
            {
                if (mCurrentSourceCameraIntrinsicID != value)
                {
                    mCurrentSourceCameraIntrinsicID = value;

                    if (Initialized && !DesignMode && !Disposing)
                    {
                        OnCurrentCameraIntrinsicChanged(EventArgs.Empty);
                    }
                }
            }
		}

		private Guid mCurrentTargetCameraIntrinsicID = Guid.Empty;
		public Guid CurrentTargetCameraIntrinsicID
		{
			get { return mCurrentTargetCameraIntrinsicID; }
            internal set
            {
                if (mCurrentTargetCameraIntrinsicID != value)
                {
                    mCurrentTargetCameraIntrinsicID = value;

                    if (Initialized && !DesignMode && !Disposing)
                    {
                        OnCurrentCameraIntrinsicChanged(EventArgs.Empty);
                    }
                }
            }
		}

		#endregion

		#endregion

		#region //++++++ [Customize] ++++++

		/**************************************
		 * 
		 * 所謂ユーザーカスタマイズ設定は、Designerデフォルト値となる
		 * 
		 *************************************/

		#region //------ [Profile Default] ------

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Guid DefaultProfile
		{
			// These defaults live in static native state shared by every instance, not in this
			// component.
			[DebuggerStepThrough]
			get { return MercalliService.FromGUID(CDeshaker.GetC_DefaultProfile()); }
			private set
			{
				CDeshaker.SetC_DefaultProfile(MercalliService.ToGUID(value));
			}
		}

		#endregion

		#region //------ [OperationEnabled] ------

		[DefaultValue(true)]
		[Category("Customize")]
		public bool DefaultOperationEnabled
		{
			// Reads and writes go straight to native static state, with no local copy and no
			// change event.
			[DebuggerStepThrough]
            [return: MarshalAs(UnmanagedType.U1)]
			get { return CDeshaker.GetC_DefaultOperationEnabled(); }
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				CDeshaker.SetC_DefaultOperationEnabled(value);
			}
		}

        #endregion


        #region //------ [RollingShutter] ------

        /// <summary>
        /// The value is cast between the managed and native enums. Both must keep the same numeric
        /// layout.
        /// </summary>
        [Category("Customize")]
        [DefaultValue(typeof(InheritBool), "Inherit")]
        public InheritBool DefaultRollingShutterCompenstationEnabled
		{
            [DebuggerStepThrough]
			get { return (InheritBool) (CDeshaker.GetC_DefaultRollingShutterCompenstationEnabled()); }
			set
			{
				CDeshaker.SetC_DefaultRollingShutterCompenstationEnabled((InheritBool_Enum) (value));
			}
		}

        #endregion

        #region //------ [Profile] ------

        /// <summary>
        /// These are read-only views of the native default intrinsics. No setter exists for them.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Guid DefaultSourceCameraIntrinsic
        {
            [DebuggerStepThrough]
            get { return MercalliService.FromGUID(CDeshaker.GetC_DefaultSourceCameraIntrinsic()); }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Guid DefaultTargetCameraIntrinsic
        {
            [DebuggerStepThrough]
            get { return MercalliService.FromGUID(CDeshaker.GetC_DefaultTargetCameraIntrinsic()); }
        }

		#endregion

		#region //------ [Analyze] ------

		private MercalliAnalyzeAbortMode mAnalyzeAbortMode = MercalliAnalyzeAbortMode.AdjustRangeOrDiscard;
		[DefaultValue(typeof(MercalliAnalyzeAbortMode), "AdjustRangeOrDiscard")]
		[Category("Customize")]
		public MercalliAnalyzeAbortMode AnalyzeAbortMode
		{
			get
			{
				return mAnalyzeAbortMode;
			}
			// Only a real change queues a property refresh.
			set
			{
				// dot.net
				if (mAnalyzeAbortMode != value)
				{
                    mAnalyzeAbortMode = value;
					// A real change queues a refresh. Assigning the current value again does
					// nothing.
					NeedUpdateProperties = true;
				}
			}
		}

		private MercalliAnalyzeRangeMode mAnalyzeRangeMode = MercalliAnalyzeRangeMode.ClipRange;
		[DefaultValue(typeof(MercalliAnalyzeRangeMode), "ClipRange")]
		[Category("Customize")]
		public MercalliAnalyzeRangeMode AnalyzeRangeMode
		{
			get
			{
				return mAnalyzeRangeMode;
			}
			set
			{
				// dot.net
				if (mAnalyzeRangeMode != value)
				{
                    mAnalyzeRangeMode = value;
					NeedUpdateProperties = true;
				}
			}
		}

        private ValueOfChange mRollingShutterCompenstationEnabledSelection = ValueOfChange.AsLastSelected;
		[Category("Customize")]
		[DefaultValue(typeof(ValueOfChange), "AsLastSelected")]
		public ValueOfChange RollingShutterCompenstationEnabledSelection
		{
			get { return mRollingShutterCompenstationEnabledSelection; }
			// Unlike the two analysis modes above, changing this queues no refresh.
			set { mRollingShutterCompenstationEnabledSelection = value; }
		}

        #endregion

		#endregion

		#region //++++++ [Decoration] ++++++

		private Image mSourceDecoImage = null;
		public Image SourceDecoImage
		{
			get { return mSourceDecoImage; }
			set { mSourceDecoImage = value; }
		}

		private Image mTargetDecoImage = null;
		public Image TargetDecoImage
		{
			get { return mTargetDecoImage; }
			set { mTargetDecoImage = value; }
		}

		#endregion

		#region //############

		public static void SystemSound_Beep()
		{
			// This is a static helper, so it needs no instance and no native engine. It plays the
			// system Beep sound.
			System.Media.SystemSounds.Beep.Play();
		}

		public static void SystemSound_Exclamation()
		{
			System.Media.SystemSounds.Exclamation.Play();
		}

		#endregion

		#region //****** [//+ Funcs] ******

        private ISuperMedia mLastTargetMedia = null;
        private ISuperMedia LastTargetMedia
        {
            get { return mLastTargetMedia; }
            // This property owns the target media: replacing it closes the previous one. Assigning
            // the same instance does nothing.
            set
            {
                if (mLastTargetMedia != value)
                {
                    if (mLastTargetMedia != null)
                    {
                        // The previous media is closed before the reference is replaced. The new
                        // value, even null, is stored afterwards.
                        mLastTargetMedia.Close();
                    }
                    mLastTargetMedia = value;
                }
            }
        }

		/// <summary>
		/// The target media is created once and reused until LastTargetMedia is replaced.
		/// </summary>
		public ISuperMedia ObtainTargetMedia()
		{
			if (LastTargetMedia == null)
			{
				// CreateTargetMedia(true) runs only while no target media is held. If it returns
				// null, LastTargetMedia stays null and the next call tries again.
				LastTargetMedia = CreateTargetMedia(true);
			}

			return LastTargetMedia;
		}

        public bool AbortingAnalyze;

        /// <summary>
        /// This only raises a flag and queues a refresh. The running analysis has to poll
        /// AbortingAnalyze itself.
        /// </summary>
        public void AbortAnalyze()
        {
            AbortingAnalyze = true;
            NeedUpdateProperties = true;
        }

		// 素の値
		public unsafe void SetOperationEnabled([MarshalAs(UnmanagedType.U1)] bool value)
		{
            if (mDeshaker != null)
			{
                // The refresh is queued only when a native deshaker exists. Without one, this call
                // does nothing at all.
                NeedUpdateProperties = true;

                // The native value is set directly. The OperationEnabled property follows only
                // after the queued refresh reads it back.
                mDeshaker->SetOperationEnabled(value);
			}
		}

        private ISuperVidFrame mAnalyzingPreviewFrame = null;
        [Browsable(false)]
        internal ISuperVidFrame AnalyzingPreviewFrame
        {
            // The getter is private, so callers outside the class read the frame through
            // GetAnalyzingPreviewFrame. The info frame below works the same way.
            private get { return mAnalyzingPreviewFrame; }
            set
            {
                if (mAnalyzingPreviewFrame != value)
                {
                    mAnalyzingPreviewFrame = value;

                    if (Initialized && !DesignMode && !Disposing)
                    {
                        OnAnalyzingPreviewFrameChanged(EventArgs.Empty);
                    }
                }
            }
        }

        private ISuperVidFrame mAnalyzingInfoFrame = null;
        [Browsable(false)]
        internal ISuperVidFrame AnalyzingInfoFrame
        {
            private get { return mAnalyzingInfoFrame; }
            set
            {
                if (mAnalyzingInfoFrame != value)
                {
                    mAnalyzingInfoFrame = value;

                    if (Initialized && !DesignMode && !Disposing)
                    {
                        OnAnalyzingInfoFrameChanged(EventArgs.Empty);
                    }
                }
            }
        }

		public unsafe void SetViewScale(float value)
		{
			if(mDeshaker!=null)
			{
				mDeshaker->SetViewScale(value);
			}
			// Unlike SetOperationEnabled, the refresh is queued even when no native deshaker
			// exists. SetVideoSharpIntensity below behaves the same way.
			NeedUpdateProperties = true;
		}

        public unsafe void SetVideoSharpIntensity(float value)
        {
            if (mDeshaker != null)
            {
                mDeshaker->SetVideoSharpIntensity(value);
            }
            NeedUpdateProperties = true;
        }

		//SetSuperLoupeEnabled
		public void SetSuperLoupeEnabled([MarshalAs(UnmanagedType.U1)] bool v)
		{
			// The managed flag is set, and its event raised, even when no native deshaker exists.
			SuperLoupeEnabled = v;

			if (mDeshaker != null)
			{
				mDeshaker->SetSuperLoupe(v);
			}
		}

        /// <summary>
        /// Unlike the property setters, this counts as a settings change immediately, whether or
        /// not a native deshaker exists.
        /// </summary>
        public unsafe void AddZAxisRotationOffset(float deltaRad, [MarshalAs(UnmanagedType.U1)] bool quadrant)
        {
            if (mDeshaker != null)
            {
                mDeshaker->AddZAxisRotationOffset(deltaRad, quadrant);
            }
            NeedUpdateProperties = true;
            SettingsChangeCount++;
        }

        public unsafe void SetZAxisRotationOffset(float rad)
        {
            if (mDeshaker != null)
            {
                mDeshaker->SetZAxisRotationOffset(rad);
            }
            NeedUpdateProperties = true;
            SettingsChangeCount++;
        }

        /// <summary>
        /// Off pins both enhancer editors to time-invariant 0. Standard sets contrast and
        /// brightness to 0.5; Strange sets 0.8 contrast and 0.5 brightness. Neither changes
        /// TimeInvariant, so existing keyframing is kept. An unknown mode still marks the project
        /// as touched.
        /// </summary>
        public void SetColorEnhancer(ColorEnhancerMode mode)
        {
            NeedUpdateProperties = true;

            switch (mode)
            {
                case ColorEnhancerMode.Off:
                    mVE_EnhancerContrast.TimeInvariant = true;
                    mVE_EnhancerContrast.SetFLOAT32(0);

                    mVE_EnhancerBrightness.TimeInvariant = true;
                    mVE_EnhancerBrightness.SetFLOAT32(0);
                    break;
                case ColorEnhancerMode.Standard:
                    mVE_EnhancerContrast.SetFLOAT32(0.5f);
                    mVE_EnhancerBrightness.SetFLOAT32(0.5f);
                    break;
                case ColorEnhancerMode.Strange:
                    mVE_EnhancerContrast.SetFLOAT32(0.8f);
                    mVE_EnhancerBrightness.SetFLOAT32(0.5f);
                    break;
            }

            // TouchProject does nothing when no project service is linked. The editor values above
            // are still changed in that case.
            TouchProject();
        }


        /// <summary>
        /// A negative native count, or no deshaker, or design mode, gives 0.
        /// </summary>
        public unsafe int GetAnalyzedFieldCount()
        {
            int analyzedFieldCount;
            int count = 0;

            if (mDeshaker != null && !DesignMode)
            {
                analyzedFieldCount = mDeshaker->GetFieldAnalyzed();
                // For example, a native -1 leaves count at 0, and a native 120 gives 120.
                if (analyzedFieldCount >= 0)
                {
                    count = analyzedFieldCount;
                }
            }
            return count;
        }

        /// <summary>
        /// The size hint is not used. The frame is returned as stored, and may be null.
        /// </summary>
        public ISuperVidFrame GetAnalyzingPreviewFrame(Size preferedSize)
        {
            return (mAnalyzingPreviewFrame == null) ? null : mAnalyzingPreviewFrame;
        }

        public ISuperVidFrame GetAnalyzingInfoFrame(Size preferedSize)
        {
            // Like the preview getter, this ignores the size and returns the stored frame, which
            // may be null.
            return (mAnalyzingInfoFrame == null) ? null : mAnalyzingInfoFrame;
        }

        private DeshakeFrameInfo CurrentDeshakeFrameInfo;
        private UnjelloFrameInfo CurrentUnjelloFrameInfo;

        public DeshakeFrameInfo GetDeshakeFrameInfoAt(double time)
        {
            // Each call with seconds does a fresh lookup and never reads or fills the
            // current-position cache.
            return GetDeshakeFrameInfoAt(TimeCode.FromSeconds(time));
        }

        /// <summary>
        /// This is cached until media time, playback state, media property or InvalidateProperties
        /// clears it. Repeated reads at one position then query the native side only once.
        /// </summary>
        public DeshakeFrameInfo GetCurrentDeshakeFrameInfo()
        {
            if (CurrentDeshakeFrameInfo == null)
            {
                // A null lookup result is not cached. The next call then queries again instead of
                // returning a stored null.
                CurrentDeshakeFrameInfo = GetDeshakeFrameInfoAt(TimeCodePosition);
            }
            return CurrentDeshakeFrameInfo;
        }

        /// <summary>
        /// This looks up the frame one step before the current position and is never cached. For
        /// example, at value 100 with step 1 it looks up value 99.
        /// </summary>
        public DeshakeFrameInfo GetPredDeshakeFrameInfo()
        {
            TimeCode code = TimeCodePosition;
            code.Value = code.Value - code.Step;
            return GetDeshakeFrameInfoAt(code);
        }

        public UnjelloFrameInfo GetUnjelloFrameInfo()
		{
            if (CurrentUnjelloFrameInfo == null)
            {
                // As with the deshake cache, a null result leaves the cache empty, so the next
                // call looks up again.
                CurrentUnjelloFrameInfo = GetUnjelloFrameInfoAt(TimeCodePosition);
            }
			return CurrentUnjelloFrameInfo;
		}

        public UnjelloFrameInfo GetUnjelloFrameInfo(double time)
		{
            // Lookups by time always bypass the cached current-position info.
            return GetUnjelloFrameInfoAt(TimeCode.FromSeconds(time));
		}

        public void FrameForward()
        {
            // Playback is stopped first, so the step is not overwritten by the running playhead.
            if (MediaPlayback != null)
            {
                MediaPlayback.Stop();
            }

            if (MediaProperty != null)
            {
                MediaProperty.FrameForward();
            }

            // 今動く
            NeedUpdateProperties = true;
        }

        public void FrameBackward()
        {
            // This mirrors FrameForward: stop playback, step one frame back, then queue a refresh.
            if (MediaPlayback != null)
            {
                MediaPlayback.Stop();
            }

            if (MediaProperty != null)
            {
                MediaProperty.FrameBackward();
            }

            // 今動く
            NeedUpdateProperties = true;
        }
        #region //------[新部]------
        /// <summary>
        /// This puts AnalysisRequired back to unknown without raising an event. The next explicit
        /// set always notifies.
        /// </summary>
        public void ResetStatusProperties()
        {
            NeedUpdateProperties = true;
            mAnalysisRequired = 0;
        }
        #endregion
        #region //------古いやつ----

        public void LoadSettings()
        {
            // Nothing is loaded when the environment is not readable, and the current values stay.
            if (melveLia.MedullaClr.Medulla.EnvReadable)
            {
                // Profile, intrinsics and rolling shutter are loaded in this order. Each loader
                // catches its own failure, so a bad value in one does not stop the others.
                LoadVirtCamProfile();
                LoadCameraIntrinsic();
                LoadRollingShutterMode();
            }
        }

        public void LoadVirtCamProfile()
        {
            RegistryKey regkey = null;
            object value;

            value = null;

			try
			{
                // CreateSubKey opens the key or creates it, so reading also leaves an empty key
                // behind. A stored value that is not a GUID string throws, and the exception is
                // only logged. Values already applied before the failure are kept.
                regkey = Application.UserAppDataRegistry.CreateSubKey("MercalliMediaServiceComponent");

                // A missing value returns the given default of null, so that setting is left
                // unchanged.
                value = regkey.GetValue("VirtCam", null);
                if (value != null)
                {
                    // A non-string registry value throws on the cast, and a malformed string
                    // throws in the Guid constructor. Either one jumps to the catch and skips
                    // reading VirtCamEnabled.
                    SetProfile(new Guid((string)value));
                }

                value = regkey.GetValue("VirtCamEnabled", null);
                if (value != null)
                {
                    // This cast assumes a DWORD value. Any other stored kind throws and is logged.
                    SetCameraSmoothEnabled(((int)value != 0) ? true : false);
                }
			}
			catch (Exception e)
			{
                melveLia.MedullaClr.Medulla.VerboseException(e);
			}
        }

        public void SaveVirtCamProfile()
        {
            RegistryKey regkey = null;

			try
			{
                regkey = Application.UserAppDataRegistry.CreateSubKey("MercalliMediaServiceComponent");

                // The profile is stored as a GUID string, and the enabled flag as a DWORD 1 or 0,
                // matching what LoadVirtCamProfile parses.
                regkey.SetValue("VirtCam", Profile.ToString());
                regkey.SetValue("VirtCamEnabled", (CameraSmoothEnabled) ? 1 : 0, RegistryValueKind.DWord);
			}
			catch (Exception e)
			{
                melveLia.MedullaClr.Medulla.VerboseException(e);
			}
        }

        public void ResetVirtCamProfile()
		{
            RegistryKey regkey = null;

			try
			{
                // DeleteValue with false does not throw when the value is already absent. After
                // deleting, the built-in defaults (SmartUniversal, smoothing on) are applied.
                regkey = Application.UserAppDataRegistry.CreateSubKey("MercalliMediaServiceComponent");

                regkey.DeleteValue("VirtCam", false);
                regkey.DeleteValue("VirtCamEnabled", false);

                // The defaults are applied only after both deletes succeed. A failing delete skips
                // them.
                SetProfile(MercalliParam.Profile_SmartUniversal);
                SetCameraSmoothEnabled(true);
			}
			catch (Exception e)
			{
                melveLia.MedullaClr.Medulla.VerboseException(e);
			}
		}

        public void GetVirtCamProfileSaveStatus(ref bool saveNeeded, ref bool resetNeeded)
        {
            RegistryKey regkey = null;
            object value = null;

            // Both outputs are cleared first, so a registry failure reports "nothing to do".
            saveNeeded = false;
            resetNeeded = false;

            try
            {
                regkey = Application.UserAppDataRegistry.CreateSubKey("MercalliMediaServiceComponent");

                value = regkey.GetValue("VirtCam", null);
                // With nothing stored, saving is offered only when the current state differs from
                // the built-in defaults.
                if (value == null)
                {
                    // For example, with nothing stored, smoothing on and profile SmartUniversal,
                    // both outputs stay false. Turning smoothing off makes saveNeeded true.
                    if(CameraSmoothEnabled != true || Profile != MercalliParam.Profile_SmartUniversal)
                    {
                        saveNeeded = true;
                    }
                }
                else
                {
                    // A stored value can always be reset. Saving is offered only if the profile
                    // differs; the stored enabled flag is not compared.
                    resetNeeded = true;

                    // A malformed stored string throws here. resetNeeded has already been set to
                    // true, so the caller still sees a reset offered.
                    Guid profile = new Guid((string)value);
                    saveNeeded = (Profile != profile);
                }
            }
            catch (Exception e)
            {
                melveLia.MedullaClr.Medulla.VerboseException(e);
            }
        }

        public void LoadCameraIntrinsic()
        {
            RegistryKey regkey = null;
            object value;

            value = null;

            try
            {
                regkey = Application.UserAppDataRegistry.CreateSubKey("MercalliMediaServiceComponent");

                // Source and target are read and applied separately, so a stored source with no
                // target still applies the source.
                value = regkey.GetValue("SourceCameraIntrinsic", null);
                if (value != null)
                {
                    SetCurrentSourceCameraIntrinsic(new Guid((string)value));
                }

                value = regkey.GetValue("TargetCameraIntrinsic", null);
                if (value != null)
                {
                    SetCurrentTargetCameraIntrinsic(new Guid((string)value));
                }
            }
            catch (Exception e)
            {
                melveLia.MedullaClr.Medulla.VerboseException(e);
            }
        }

        public void SaveCameraIntrinsic()
        {
            RegistryKey regkey = null;

            try
            {
                regkey = Application.UserAppDataRegistry.CreateSubKey("MercalliMediaServiceComponent");

                // Both IDs are written even when they are empty, so a later save-status check
                // finds the pair stored.
                regkey.SetValue("SourceCameraIntrinsic", CurrentSourceCameraIntrinsicID.ToString());
                regkey.SetValue("TargetCameraIntrinsic", CurrentTargetCameraIntrinsicID.ToString());
            }
            catch (Exception e)
            {
                melveLia.MedullaClr.Medulla.VerboseException(e);
            }
        }

        public void ResetCameraIntrinsic()
        {
            RegistryKey regkey = null;

            try
            {
                regkey = Application.UserAppDataRegistry.CreateSubKey("MercalliMediaServiceComponent");

                regkey.DeleteValue("SourceCameraIntrinsic", false);
                regkey.DeleteValue("TargetCameraIntrinsic", false);

                // After the values are removed, both current IDs return to Guid.Empty, the state
                // that GetCameraIntrinsicSaveStatus treats as needing no save.
                SetCurrentSourceCameraIntrinsic(Guid.Empty);
                SetCurrentTargetCameraIntrinsic(Guid.Empty);
            }
            catch (Exception e)
            {
                melveLia.MedullaClr.Medulla.VerboseException(e);
            }
        }

        public void GetCameraIntrinsicSaveStatus(ref bool saveNeeded, ref bool resetNeeded)
        {
            RegistryKey regkey = null;
            object source, target;

            source = null;
            target = null;

            saveNeeded = false;
            resetNeeded = false;

            try
            {
                regkey = Application.UserAppDataRegistry.CreateSubKey("MercalliMediaServiceComponent");

                source = regkey.GetValue("SourceCameraIntrinsic", null);
                target = regkey.GetValue("TargetCameraIntrinsic", null);
                // If either value is missing, the pair counts as not stored. Saving is then
                // offered only when either current ID differs from Guid.Empty.
                if (source == null || target == null)
                {
                    if(CurrentSourceCameraIntrinsicID != Guid.Empty || CurrentTargetCameraIntrinsicID != Guid.Empty)
                    {
                        saveNeeded = true;
                    }
                }
                else
                {
                    // Each stored ID is parsed and compared on its own, and a difference in either
                    // offers a save. For example, stored source A and target B against current A
                    // and C gives saveNeeded true and resetNeeded true.
                    resetNeeded = true;

                    if (source != null)
                    {
                        Guid id = new Guid((string)source);
                        if (CurrentSourceCameraIntrinsicID != id)
                        {
                            saveNeeded = true;
                        }
                    }
                    if (target != null)
                    {
                        Guid id = new Guid((string)target);
                        if (CurrentTargetCameraIntrinsicID != id)
                        {
                            saveNeeded = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                melveLia.MedullaClr.Medulla.VerboseException(e);
            }
        }

        public void LoadRollingShutterMode()
        {
            RegistryKey regkey = null;
            object value;

            value = null;

			try
			{
                regkey = Application.UserAppDataRegistry.CreateSubKey("MercalliMediaServiceComponent");

                value = regkey.GetValue("RollingShutterMode", null);
                if (value != null)
                {
                    SetRollingShutterMode(new Guid((string)value));
                }

                value = regkey.GetValue("RollingShutterEnabled", null);
                if (value != null)
                {
                    // Any non-zero stored number turns compensation on. A value that is not an int
                    // throws on the cast and is logged.
                    SetRollingShutterCompenstationEnabled(((int)value != 0) ? true : false);
                }
			}
			catch (Exception e)
			{
                melveLia.MedullaClr.Medulla.VerboseException(e);
			}
        }

        public void SaveRollingShutterMode()
        {
            RegistryKey regkey = null;

			try
			{
                regkey = Application.UserAppDataRegistry.CreateSubKey("MercalliMediaServiceComponent");

                regkey.SetValue("RollingShutterMode", DefaultRollingShutterMode.ToString());
                // The enabled flag is written as DWORD 1 or 0, which matches the int cast in
                // LoadRollingShutterMode.
                regkey.SetValue("RollingShutterEnabled", (RollingShutterCompenstationEnabled) ? 1 : 0, RegistryValueKind.DWord);
			}
			catch (Exception e)
			{
                melveLia.MedullaClr.Medulla.VerboseException(e);
			}
        }

        public void ResetRollingShutterMode()
		{
            RegistryKey regkey = null;

			try
			{
                regkey = Application.UserAppDataRegistry.CreateSubKey("MercalliMediaServiceComponent");

                regkey.DeleteValue("RollingShutterMode", false);
                regkey.DeleteValue("RollingShutterEnabled", false);

                // The reset defaults are the RS mode with compensation on.
                // GetRollingShutterModeSaveStatus compares against the same pair.
                SetRollingShutterMode(MercalliParam.RollingShutter_RS);
                SetRollingShutterCompenstationEnabled(true);
			}
			catch (Exception e)
			{
                melveLia.MedullaClr.Medulla.VerboseException(e);
			}
		}

        public void GetRollingShutterModeSaveStatus(ref bool saveNeeded, ref bool resetNeeded)
        {
            RegistryKey regkey = null;
            object value = null;

            saveNeeded = false;
            resetNeeded = false;

            try
            {
                regkey = Application.UserAppDataRegistry.CreateSubKey("MercalliMediaServiceComponent");

                value = regkey.GetValue("RollingShutterMode", null);
                if (value == null)
                {
                    // For example, with nothing stored, compensation on and mode RS, nothing is
                    // offered. Turning compensation off offers a save.
                    if (RollingShutterCompenstationEnabled != true || RollingShutterMode != MercalliParam.RollingShutter_RS)
                    {
                        saveNeeded = true;
                    }
                }
                else
                {
                    resetNeeded = true;

                    // As with the VirtCam check, the stored enabled flag is not compared. A
                    // malformed stored mode throws after resetNeeded is already true.
                    Guid storedMode = new Guid((string)value);
                    saveNeeded = (RollingShutterMode != storedMode);
                }
            }
            catch (Exception e)
            {
                melveLia.MedullaClr.Medulla.VerboseException(e);
            }
        }

        #endregion

        #region //------ [Preset] ------

		/// <summary>
		/// The writer has to be committed before SaveToObject, or the object would hold an
		/// unfinished stream.
		/// </summary>
		public ComObject CreatePreset(ComObject filter)
        {
            MedullaSerialization serialization = null;

            serialization = MedullaSerialization.CreateBinaryWriter();

            SavePreset(filter, serialization);

			serialization.CommitFinished();

			return serialization.SaveToObject();
        }

		/// <summary>
		/// Every module GUID in the clipboard set is applied in turn, and each records its own undo
		/// snapshot. Modules without a data value are skipped.
		/// </summary>
		public void ApplyPreset(ClipboardValueSetData preset)
		{
			ValueSet root;
			ComObject data;
			ValueSet valueSet = null;
			MedullaEnumeratorGuidClr enumerator = null;

			data = null;
			valueSet = null;

			// A null preset, or one with no root value set, applies nothing and records no undo
			// snapshot.
			if (preset != null)
			{
				root = preset.ToValueSet();
				if (root != null)
				{
					enumerator = root.GetEnumeratorGuid();
					while (enumerator.MoveNext())
					{
						// The module GUID is used only to fetch that module's value set.
						// ApplyPreset(ComObject) receives just the data.
						Guid module = enumerator.Current;

						valueSet = root.GetValueSet(module);
						if (valueSet != null)
						{
							data = valueSet.GetValue(melveLia.MedullaClr.Medulla.ValueKey_Data);
							if (data != null)
							{
								ApplyPreset(data);
							}
						}
					}
				}
			}
		}

        public void ApplyPreset(ComObject preset)
        {
            MedullaSerialization serialization = null;

            // If loading the preset throws, the snapshot line is never reached, so no undo entry
            // is recorded for a preset that cannot be read.
            serialization = MedullaSerialization.BinaryLoadFromObject(preset);
            // The snapshot is taken before the preset changes anything, so one Undo restores the
            // state that was there before.
            RecordUndoSnapshot(null);

            ApplyPreset(serialization);
        }

        #endregion

        #region //------ [Project and Undo] ------

		public void TouchProject()
		{
			if (ProjectService != null)
			{
				ProjectService.TouchProject();
			}
		}

		public void ClearUndo()
		{
			// Failures of the undo service are logged and swallowed, so a failing undo never
			// reaches the caller. Undo and Redo below work the same way.

			// Kontrolle. Wir machen absichtlich durch kein Service
			if (UndoService != null)
			{
				try
				{
					UndoService.Clear();
				}
				catch (Exception e)
				{
					melveLia.MedullaClr.Medulla.VerboseException(e);
				}
			}
		}

		public void Undo()
		{

			// Kontrolle. Wir machen absichtlich durch kein Service
			if (UndoService != null)
			{
				try
				{
					UndoService.Undo();
				}
				catch (Exception e)
				{
					melveLia.MedullaClr.Medulla.VerboseException(e);
				}
			}
		}

		public void Redo()
		{

			// Kontrolle. Wir machen absichtlich durch kein Service
			if (UndoService != null)
			{
				try
				{
					UndoService.Redo();
				}
				catch (Exception e)
				{
					melveLia.MedullaClr.Medulla.VerboseException(e);
				}
			}
		}

		// notyfingのほう
		public void EnableNotifing()
		{
			// Unlike EnableNotifingAndSync, this only clears the flag. Queued changes wait for the
			// next timer tick.
			DisableTimerUpdate = false;
		}

		/// <summary>
		/// Only a real transition from disabled runs an immediate sync, so calling this twice does
		/// not update twice.
		/// </summary>
		public void EnableNotifingAndSync([MarshalAs(UnmanagedType.U1)] bool ignoreProjectModifyStatus)
		{
			if (DisableTimerUpdate)
			{
				DisableTimerUpdate = false;
				// The immediate trigger still respects the nesting guard. Called from inside a
				// running trigger it does nothing, and the queued work waits for a tick.
				TriggerPropertyChangedTimer();
			}
		}
		
		public void DisableNotifing()
		{
			// stop update
			DisableTimerUpdate = true;
		}

		/// <summary>
		/// This is the single place where queued changes turn into events. It runs from the timer
		/// tick and from EnableNotifingAndSync.
		/// </summary>
		public void TriggerPropertyChangedTimer()
		{
			// While disabled, the Need* flags and the stored redraw counter are left untouched.
			// Everything queued meanwhile is handled by the first trigger after notifying is
			// enabled again.
			if (!DisableTimerUpdate)
			{
				// NEST防止 trigger timer [内部処理によって、PROPERTY変更イベントなどが入れ子になるのを防ぐ]
				if (TriggerTimerUpdateNestCount == 0)
				{
					try
					{
						TriggerTimerUpdateNestCount++;

						bool propertyChanged = false;

						// Wenn Properties geaendert werden
						if (NeedUpdateProperties)
						{
							// The flag is cleared after UpdateProperties, so changes made during
							// the update itself are not queued for the next tick. The same holds
							// for the text below.
							UpdateProperties();
							NeedUpdateProperties = false;
							// This records that UpdateProperties ran on this pass. It decides
							// below whether a redraw also marks the project.
							propertyChanged = true;
						}

						if (NeedUpdateText)
						{
							UpdateText();
							NeedUpdateText = false;
						}

                        // Wenn Bild neu gezeichnet werden soll.
						UInt32 modifiedCounter;

						// A redraw is raised only when the native-side counter moved since the
						// last tick, never on every tick.
						modifiedCounter = RedrawModifiedCounter;
						// For example, with a last value of 5 and a counter of 5, nothing happens.
						// A counter of 6 stores 6 and raises RedrawRequired once. The test is !=,
						// so a counter that goes down also triggers.
						if (modifiedCounter != LastRedrawModifiedCounter)
						{
                            LastRedrawModifiedCounter = modifiedCounter;
                            OnRedrawRequired(EventArgs.Empty);

							// If the redraw coincided with a property update, the project is not
							// touched here. A redraw without a property change counts as a content
							// edit and marks the project.
							if (!propertyChanged)
							{
								UpdateExportClipIdentity();

								// The service and its current project are both null-checked. With
								// either missing, the redraw is still raised but no project is
								// marked.
								if (ProjectService != null && ProjectService.CurrentProject != null)
								{
									ProjectService.CurrentProject.Touch();
								}
							}
						}
						
					}
					finally
					{
						// The finally block restores the guard even when an update or a handler
						// throws. Otherwise notifications would stop for good.
						TriggerTimerUpdateNestCount--;
					}
				}
			}
		}

		// Force to update the properties
		public void InvalidateProperties()
		{
			// Force updating
			ResetStatusProperties();

			// Wenn Properties geaendert werden
			NeedUpdateProperties = true;
			// This forces both refreshes on the next tick, even if the media and stream info are
			// unchanged.
			NeedUpdateText = true;

			// --------------------

			SettingsChangeCount++;

			// --------------------

            mMotionCompensationInfo = null;

            // The frame-info caches are dropped, so the next GetCurrentDeshakeFrameInfo or
            // GetUnjelloFrameInfo call queries the native side again.
            CurrentDeshakeFrameInfo = null;
            CurrentUnjelloFrameInfo = null;

            // Resetting to 0 makes the next Pathology read rebuild, as long as the native counter
            // is non-zero.
            mLastRefreshPathologyCompModifiredCount = 0;
		}

        #region //------ [Text] ------

		private void UpdateText()
		{
            VideoStreamInfo info = null;
            // Clearing the flag here as well means a direct call, outside
            // TriggerPropertyChangedTimer, also consumes a pending text request.
            NeedUpdateText = false;

            try
			{
				UpdatePropertiesNestCount++;

                // Without media, every text is set to empty, never to null. A later media change
                // then raises each text event once.
                if (Media == null || Media.Media == null)
                {
                    VideoFormatText = "";
                    VideoRateText = "";
                    MediaDurationText = "";
                    FieldOrderText = "";
                    CutInTimeText = "";
                    CutOutTimeText = "";
                    CutInOutDurationText = "";
                    RequiredViewScaleText = "";
                }
                else
                {
                    // If the media has no stream info, the texts keep their previous values.
                    info = Media.VideoStreamInf;
                    // For example, a 1920x1080 stream with pixel aspect 1.0, constant 25 fps and
                    // no interlacing gives "1920x1080 : 1.000", "25.000 f/s" and ProgressiveText.
                    // A variable rate prefixes "~" to the rate.
                    if (info != null)
                    {
                        // -------- [VideoFormatText] --------
                        VideoFormatText = String.Format("{0}x{1} : {2:0.000}",
                                                        info.Size.Width, info.Size.Height, info.PixelAspectRatio.Rate);

                        // -------- [VideoRateText] --------
                        VideoRateText = String.Format("{0}{1:0.000} {2}",
                                                       (info.VariableRate) ? "~" : "",
                                                       info.FrameRate.Rate,
                                                       FpsUnitText);

                        // -------- [MediaDurationText] --------
                        MediaDurationText = TimeText(info.Duration.Time);

                        // -------- [FieldOrderText] --------
                        FieldOrderText = 
                            (!info.Interlaced) ?
                                ProgressiveText :
                                ((info.TopFieldFirst) ?
                                    TopFieldFirstText :
                                    BottomFieldFirstText);

                        // -------- [CutInOutText] --------

                        if (MediaProperty == null)
						{
                            // Without a media property, the cut texts are blanked, but the stream
                            // texts set above keep their new values.
                            CutInTimeText = "";
                            CutOutTimeText = "";
                            CutInOutDurationText = "";
						}
						else
						{
                            // This gives SMPTE codes for the cut points. Their duration, below,
                            // uses TimeText instead.
                            CutInTimeText = MedullaMedia.SmpteTimeCodeTextFrom(MediaProperty.MediaCutInTimeCode);
							CutOutTimeText = MedullaMedia.SmpteTimeCodeTextFrom(MediaProperty.MediaCutOutTimeCode);

                            // -------- [CutInOutDurationText] --------
                            CutInOutDurationText = TimeText(MediaProperty.MediaCutOutTimeCode.Time - MediaProperty.MediaCutInTimeCode.Time);
						}
                    }
                }
			}
			finally
			{
				UpdatePropertiesNestCount--;
			}
		}

		/// <summary>
		/// This splits seconds into hours, minutes and seconds. 3725.5 gives "1h 2m 5.50s", 75.25
		/// gives "1m 15.25s", and 4.5 gives "4.500 sec.". Only the last form uses SecondUnitText.
		/// </summary>
		private string TimeText(double timeValue)
		{
			int hour;
			int min;

			// The whole hours and minutes come from integer division of the truncated seconds,
			// while the remainder keeps the fraction. For example, -30.5 truncates to -30, so hour
			// and min stay 0 and the result is "-30.500 sec.".
			hour = (int)(timeValue) / 3600;
			timeValue = timeValue - hour * 3600;

			min = (int)(timeValue) / 60;
			timeValue = timeValue - min * 60;

			// The seconds use two decimals when hours or minutes are shown, and three otherwise.
			// For example, 59.999 gives "59.999 sec.", while 60 gives "1m 0.00s".
			return (hour > 0) ?
				String.Format("{0}h {1}m {2:0.00}s", hour, min, timeValue) :
				((min > 0) ?
				String.Format("{0}m {1:0.00}s", min, timeValue) :
				String.Format("{0:0.000} {1}", timeValue, SecondUnitText));
		}

        /// <summary>
        /// These are public so a host can replace them with localised text. Init resets them to
        /// these English defaults.
        /// </summary>
        public string ProgressiveText = "Progressive";
        public string TopFieldFirstText = "Top Field First";
        public string BottomFieldFirstText = "Bottom Field First";
        public string FpsUnitText = "f/s";
        public string SecondUnitText = "sec.";

        #endregion

		#endregion
		#endregion
	}
}
