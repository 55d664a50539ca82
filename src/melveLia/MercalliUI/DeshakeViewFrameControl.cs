/*
 * Wraps a FrameViewControl and feeds it the target media of a linked Mercalli media service. The
 * Service setter moves subscriptions to media, pathology, media-property, redraw and super-loupe
 * events between services, copies the media property across, and reloads the media unless the
 * control is initializing, in design mode or disposing. Media changes fetch ObtainTargetMedia from
 * the service, media-property changes copy the property, and the remaining events only invalidate
 * the view. Most other properties pass straight through to the inner frame view, and an instant
 * magnifier editor is created on first use and toggled by InstantMagnifierEnabled.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.MedullaClr.MediaClr.FormControls;

namespace melveLia.MercalliUI {
	/** \ingroup Group_UISDK */
	/** \addtogroup Group_UISDK_2Controls
	@{
	*/
	/// <summary>
	/// Frame view that displays the media of a linked deshake service.
	/// </summary>
	public class DeshakeViewFrameControl: System.Windows.Forms.UserControl, System.ComponentModel.ISupportInitialize {
		/// <summary>
		/// Linked service; assigned only through Service, so event subscriptions follow the current
		/// instance.
		/// </summary>
		private MercalliMediaServiceComponent	mService;

		private System.ComponentModel.IContainer components;
		private FrameViewControl frameView;
		
		/// <summary>
		/// PrvInit runs after InitializeComponent because it changes settings of the frameView that
		/// method creates.
		/// </summary>
		public DeshakeViewFrameControl() {
			InitializeComponent();
			
			PrvInit();
		}

		#region Dispose
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				PrvDispose();
				if(components != null) {
					components.Dispose();
				}
			}
			
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeshakeViewFrameControl));
			this.frameView = new melveLia.MedullaClr.MediaClr.FormControls.FrameViewControl();
			((System.ComponentModel.ISupportInitialize)(this.frameView)).BeginInit();
			this.SuspendLayout();
			// 
			// frameView
			// 
			this.frameView.AllowDrop = true;
			this.frameView.AutoDetectImageSequence = true;
			this.frameView.AutoScroll = true;
			this.frameView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.frameView.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("frameView.BackgroundImage")));
			this.frameView.BackgroundImageColors = 0.8F;
			this.frameView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.frameView.BackgroundImageOpacity = 0.3F;
			this.frameView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.frameView.ForeColor = System.Drawing.Color.White;
			this.frameView.Location = new System.Drawing.Point(0, 0);
			this.frameView.Name = "frameView";
			this.frameView.NoMediaText = null;
			this.frameView.ReduceEditFrameSize = true;
			this.frameView.ReducePlaybackFrameSizeAtLowSpeedEnabled = false;
			this.frameView.ShowDefaultNoMediaText = false;
			this.frameView.Size = new System.Drawing.Size(356, 204);
			this.frameView.TabIndex = 0;
			this.frameView.UseDisplaySizeAtPlaybackEnabled = true;
			this.frameView.UseHighPlaybackRateEnabled = false;
			this.frameView.Click += new System.EventHandler(this.frameView_Click);
			this.frameView.Load += new System.EventHandler(this.frameView_Load);
			// 
			// DeshakeViewFrameControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.frameView);
			this.Name = "DeshakeViewFrameControl";
			this.Size = new System.Drawing.Size(356, 204);
			((System.ComponentModel.ISupportInitialize)(this.frameView)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		
		/// <summary>
		/// False between BeginInit and EndInit; meanwhile the service handlers and the Service
		/// setter skip media reloads and refreshes.
		/// </summary>
		private bool	Initialized = true;

		
		/// <summary>
		/// Set by PrvDispose so that clearing Service during disposal does not load target media
		/// again.
		/// </summary>
		private bool	Disposing;

		#region inits
		private void PrvInit() {
			// WinForms accepts a transparent BackColor only after SupportsTransparentBackColor is
			// enabled, so the style must be set first. AutoMedia is then turned off, and the
			// view's media is assigned by OnMediaChanged.
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			base.BackColor = System.Drawing.Color.Transparent;
			
			frameView.AutoMedia = false;
		}
		
		private void PrvDispose() {
			// Set before Service is cleared so the setter skips OnMediaChanged. The service events
			// are then unhooked, and the frame view's media and media property are released along
			// with the magnifier reference and the subscriber list.
			Disposing = true;

			Service = null;
			
			InstantMagnifierEditor = null;

			frameView.Media = null;
			frameView.MediaProperty = null;
			
			mInstantMagnifierEnabledChanged = null;
		

		}
		#endregion inits

		#region ISupportInitialize
		public void BeginInit() {
			Initialized = false;
		}
		
		/// <summary>
		/// Loads the current media once, covering any Service assigned while initialization held
		/// the reload back.
		/// </summary>
		public void EndInit() {
			Initialized = true;
			
			if( !DesignMode ) {
				OnMediaChanged();
			}
		}
		#endregion ISupportInitialize

		#region Refresh-Methods
		private void OnRefresh() {
			frameView.Invalidate();
		}
		#endregion Refresh-Methods

		#region MediaChanged-Methods
		/// <summary>
		/// With no service or no service media, the view is emptied. Otherwise it gets the
		/// service's target media rather than Service.Media itself, and is then invalidated.
		/// </summary>
		private void OnMediaChanged() {
			if( Service == null || Service.Media == null ) {
				frameView.Media = null;
			} else {
				frameView.Media = Service.ObtainTargetMedia();
			}

			OnRefresh();
		}
		#endregion MediaChanged-Methods

		#region Public-Methods
		public System.Drawing.Bitmap	CreatePlayingPerformanceImage(System.Drawing.Size sz) { return frameView.CreatePlayingPerformanceImage(sz); }
		
		public void					SaveCurrentFrame() { frameView.SaveCurrentFrame(); }
		public System.Drawing.Bitmap		GetCurrentSaveableBitmap() { return frameView.GetCurrentSaveableBitmap(); }

		private void InstallDefaultEditor() {
			frameView.Editors.Add(new melveLia.MedullaClr.MediaClr.FormControls.FrameViewControl.DefaultEditor());
		}

		public void RefreshAfterTimeSlide() {
			frameView.RefreshAfterTimeSlide();
		}

		#endregion Public-Methods

		#region automatically generated event handlers
		private void mService_SuperLoupeEnabledChanged(object sender, System.EventArgs e) {
			if( Initialized && !DesignMode ) {
				OnRefresh();
			}
		}
		
		private void mService_RedrawRequired(object sender, System.EventArgs e) {
			if( Initialized && !DesignMode ) {
				OnRefresh();
			}
		}
		
		/// <summary>
		/// Copies the property even during initialization or in design mode, unlike the other
		/// handlers.
		/// </summary>
		private void mService_MediaPropertyChanged(object sender, System.EventArgs e) {
			frameView.MediaProperty = Service.MediaProperty;
		}
		
		private void mService_PathologyChanged(object sender, System.EventArgs e) {
			if( Initialized && !DesignMode ) {
				OnRefresh();
			}
		}
		
		private void mService_MediaChanged(object sender, System.EventArgs e) {
			if( Initialized && !DesignMode ) {
				OnMediaChanged();
			}
		}
		#endregion automatically generated event handlers

		#region properties
		[DefaultValue(null)]
		[Category("Linking")]
		public MercalliMediaServiceComponent Service {
			[System.Diagnostics.DebuggerStepThrough]
			get { return mService; }
			// Assigning the same instance is ignored. Old handlers are removed before new ones are
			// added. The media property is copied from the new service or cleared, and the target
			// media is reloaded only outside initialization, design mode and disposal.
			set {
				if( mService != value ) {
					if( mService != null ) {
						mService.MediaChanged				-= new EventHandler(mService_MediaChanged);
						mService.PathologyChanged			-= new EventHandler(mService_PathologyChanged);
						mService.MediaPropertyChanged		-= new EventHandler(mService_MediaPropertyChanged);
						mService.RedrawRequired				-= new EventHandler(mService_RedrawRequired);
						mService.SuperLoupeEnabledChanged		-= new EventHandler(mService_SuperLoupeEnabledChanged);
					}
				
					mService = value;
					
					if( mService != null ) {
						mService.MediaChanged				+= new EventHandler(mService_MediaChanged);
						mService.PathologyChanged			+= new EventHandler(mService_PathologyChanged);
						mService.MediaPropertyChanged		+= new EventHandler(mService_MediaPropertyChanged);
						mService.RedrawRequired				+= new EventHandler(mService_RedrawRequired);
						mService.SuperLoupeEnabledChanged		+= new EventHandler(mService_SuperLoupeEnabledChanged);
					}

					if( mService == null ) {
						frameView.MediaProperty = null;
					} else {
						frameView.MediaProperty = mService.MediaProperty;
					}
					
					if( Initialized && !DesignMode && !Disposing ) {
						OnMediaChanged();
					}
				}
			}
		}
		
		[Category("Linking")]
		[Description("Weiterleitung von hier zugewiesenden Media-Instanzen, um z.B. den Ruler mit erweiterten Daten (wie CacheTimeRegion) zu versorgen.")]
		[DefaultValue(null)]
		public MediaServiceComponent MediaServiceTarget {
			[System.Diagnostics.DebuggerStepThrough]
			get {
				return frameView.MediaServiceTarget;
			}
			set {
				frameView.MediaServiceTarget = value;	
			}
		}
		
		[Category("Linking")]
		[DefaultValue(null)]
		public MediaBinComponent MediaBinService {
			[System.Diagnostics.DebuggerStepThrough]
			get { return frameView.MediaBinService; }
			set { frameView.MediaBinService = value; }
		}

		[Category("Linking")]
		[DefaultValue(null)]
		public MediaPlaybackComponent MediaPlayback {
			[System.Diagnostics.DebuggerStepThrough]
			get { return frameView.MediaPlayback; }
			set { frameView.MediaPlayback = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new System.Drawing.Color BackColor {
			get { return base.BackColor; }
		}

		[DefaultValue(melveLia.MedullaClr.MediaClr.MedullaMedia.DeinterlaceModeType.OnlyTopField)]
		public melveLia.MedullaClr.MediaClr.MedullaMedia.DeinterlaceModeType DisplayFieldType {
			[System.Diagnostics.DebuggerStepThrough]
			get { return frameView.DisplayFieldType; }
			set { frameView.DisplayFieldType = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public ControlCollection OverlayControls {
			[System.Diagnostics.DebuggerStepThrough]
			get { return frameView.Controls; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool PlayDetailsViewVisible {
			[System.Diagnostics.DebuggerStepThrough]
			get { return frameView.PlayDetailsViewVisible; }
			set { frameView.PlayDetailsViewVisible = value; }
		}

		public FrameViewControl FrameView {
			[System.Diagnostics.DebuggerStepThrough]
			get { return frameView; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public float PlaybackFrameStep {
			[System.Diagnostics.DebuggerStepThrough]
			get { return frameView.PlaybackFrameStep; }
		}
		
		[DefaultValue( typeof( System.Windows.Forms.Padding ), "0,0,0,0" )]
		[Category("Style")]
		public System.Windows.Forms.Padding ScrollEnlargement {
			[System.Diagnostics.DebuggerStepThrough]
			get { return frameView.ScrollEnlargement; }
			set { frameView.ScrollEnlargement = value; }
		}

		[DefaultValue(typeof(float), "1")]
		[Category("Style")]
		public float DisplayScale {
			[System.Diagnostics.DebuggerStepThrough]
			get { return frameView.DisplayScale; }
			set { frameView.DisplayScale = value; }
		}
		
		/// <summary>
		/// Subscriptions go straight to the inner frame view's event; this control keeps no handler
		/// list of its own.
		/// </summary>
		public event System.EventHandler DisplayScaleChanged {
			add { frameView.DisplayScaleChanged += value; }
			remove { frameView.DisplayScaleChanged -= value; }
		}
		
		/// <summary>
		/// Created lazily by the InstantMagnifierEnabled setter and added to the frame view's
		/// editors; cleared in PrvDispose.
		/// </summary>
		private FrameViewControl.InstantMagnifierEditor InstantMagnifierEditor;
		
		private bool mInstantMagnifierEnabled;
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool InstantMagnifierEnabled {
			[System.Diagnostics.DebuggerStepThrough]
			get { return mInstantMagnifierEnabled; }
			// The editor is created and registered on a change made outside design mode after
			// initialization, if none exists yet. Later changes reuse it and only switch its
			// visibility. The changed event is raised only when the value actually changes.
			set {
				if( mInstantMagnifierEnabled != value ) {
					if( InstantMagnifierEditor == null && !DesignMode && Initialized ) {
						InstantMagnifierEditor = new FrameViewControl.InstantMagnifierEditor();
						
						frameView.Editors.Add( InstantMagnifierEditor );
					}
					
					InstantMagnifierEditor.Visisble  = value;
					
					mInstantMagnifierEnabled = value;
					
					OnInstantMagnifierEnabledChanged( EventArgs.Empty );
				}
			}
		}
		
		private EventHandler mInstantMagnifierEnabledChanged;
		
		public event EventHandler InstantMagnifierEnabledChanged {
			[System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			add { mInstantMagnifierEnabledChanged += value; }
			[System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			remove { mInstantMagnifierEnabledChanged -= value; }
		}
		
		/// <summary>
		/// Called by the InstantMagnifierEnabled setter after the new value is stored, so handlers
		/// read the updated property.
		/// </summary>
		public void OnInstantMagnifierEnabledChanged( EventArgs e ) {
			if( mInstantMagnifierEnabledChanged != null ) {
				mInstantMagnifierEnabledChanged( this, e );
			}
		}
		#endregion properties

		/// <summary>
		/// The default editor is added on the frame view's Load rather than in the constructor, and
		/// only at run time.
		/// </summary>
		private void frameView_Load(object sender, System.EventArgs e) {
			if( !DesignMode ) {
				InstallDefaultEditor();
			}
		}

		/// <summary>
		/// Forwards clicks on the docked frame view as this control's own Click.
		/// </summary>
		private void frameView_Click(object sender, System.EventArgs e) {
			OnClick( e );
		}

	}
}
/**@}*/
