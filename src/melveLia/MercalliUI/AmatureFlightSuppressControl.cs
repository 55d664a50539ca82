/*
 * Drives a suppression gauge from a Mercalli media service. Whenever the service reports a change
 * to the media, time position, pathology or suppression-enabled state, UpdateAmature recomputes
 * per-frame motion ratios in a window around the current time and pushes them into the inner
 * FlighAmatureControl. The Service setter moves those four subscriptions from the old service to
 * the new one. During ISupportInitialize, the Initialized flag holds updates back until EndInit,
 * which then runs one update. SetStatus routes the resulting status through OnWarning, which
 * raises Warning only when the warning state flips.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using melveLia.MedullaClr.MediaClr.Service;
using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;

namespace melveLia.MercalliUI {
	/** \ingroup Group_UISDK */
	/** \addtogroup Group_UISDK_2Controls
	@{
	*/
	/// <summary>
	/// Gauge showing how close the suppression is to its limits around the current time position.
	/// </summary>
	public class AmatureFlightSuppressControl : System.Windows.Forms.UserControl, ISupportInitialize {
		/// <summary>
		/// Linked service; only the Service setter assigns it, so event subscriptions stay paired
		/// with the current instance.
		/// </summary>
		private MercalliMediaServiceComponent	mService;

		private System.ComponentModel.IContainer components;
		private FlighAmatureControl flighAmatureControl;

		public AmatureFlightSuppressControl() {
			InitializeComponent();

			flighAmatureControl.LabelText = Localize.Title_Suppress_95C2EB058FC9474DB94931CCB274B1EE; //"Suppress";
		}

		/// <summary>
		/// Clearing Service through its setter unhooks the four service events, so the service's
		/// handlers no longer reference the disposed control; the Warning subscriber list is
		/// dropped as well.
		/// </summary>
		private void PrvDispose() {
			Service = null;

			mWarning = null;
		}
		
		/// <summary>
		/// False only between BeginInit and EndInit; the service handlers skip updates while it is
		/// false.
		/// </summary>
		private bool	Initialized = true;
		/// <summary>
		/// Last Cancel value passed on by OnWarning. It starts true, which matches a non-warning
		/// state, so the first Ok or Normal status raises nothing while the first Warn does.
		/// </summary>
		private bool	LastWarning = true;
		
		#region ISupportInitialize
		void ISupportInitialize.BeginInit() {
			Initialized = false;
		}
		
		void ISupportInitialize.EndInit() {
			Initialized = true;
			
			if( !DesignMode ) {
				UpdateAmature();
			}
		}
		#endregion ISupportInitialize
		
		private CancelEventHandler mWarning;
		
		[Description("Shows the Warning-Status")]
		public event CancelEventHandler Warning {
			[System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			add { mWarning += value; }
			[System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			remove { mWarning -= value; }
		}
		
		/// <summary>
		/// Cancel true means not warning (see SetStatus). The event is raised only when Cancel
		/// differs from the previous call, so repeated updates with the same state stay silent; for
		/// example, Ok, Ok, Warn, Warn, Normal raises it twice.
		/// </summary>
		public virtual void OnWarning( CancelEventArgs e ) {
			if ( LastWarning != e.Cancel ) {
				LastWarning = e.Cancel;
				if( mWarning != null ) {
					mWarning( this, e );
				}
			}
		}

		#region properties
		[Category("Linking")]
		[DefaultValue(null)]
		public MercalliMediaServiceComponent Service {
			[System.Diagnostics.DebuggerStepThrough]
			get { return mService; }
			// Assigning the same instance does nothing. Otherwise handlers are removed from the
			// old service before being added to the new one, so a service never holds two
			// subscriptions from this control. No update runs here; the gauge changes on the next
			// service event or EndInit.
			set {
				if( mService != value ) {
					if( mService != null ) {
						mService.MediaChanged			-= new EventHandler(mService_MediaChanged);
						mService.TimePositionChanged	-= new EventHandler(mService_TimePositionChanged);
						mService.PathologyChanged		-= new EventHandler(mService_PathologyChanged);
						mService.SuppressEnabledChanged	-= new EventHandler(mService_SuppressEnabledChanged);
					}
				
					mService = value;
					
					if( mService != null ) {
						mService.MediaChanged			+= new EventHandler(mService_MediaChanged);
						mService.TimePositionChanged	+= new EventHandler(mService_TimePositionChanged);
						mService.PathologyChanged		+= new EventHandler(mService_PathologyChanged);
						mService.SuppressEnabledChanged	+= new EventHandler(mService_SuppressEnabledChanged);
					}
				}
			}
		}
		#endregion properties
		
		#region Event-Hanlders
		private void mService_SuppressEnabledChanged(object sender, EventArgs e) {
			if( Initialized && !DesignMode ) {
				UpdateAmature();
			}
		}
		private void mService_PathologyChanged(object sender, EventArgs e) {
			if( Initialized && !DesignMode ) {
				UpdateAmature();
			}
		}
		
		private void mService_TimePositionChanged(object sender, EventArgs e) {
			if( Initialized && !DesignMode ) {
				UpdateAmature();
			}
		}
		
		private void mService_MediaChanged(object sender, EventArgs e) {
			if( Initialized && !DesignMode ) {
				UpdateAmature();
			}
		}
		#endregion Event-Hanlders
		
		/// <summary>
		/// Clicks on the control's own surface toggle the service's suppression flag; without a
		/// service the click is only logged.
		/// </summary>
		protected override void OnClick(EventArgs e) {
			melveLia.MedullaClr.Medulla.VerboseEvent( "AmatureFlightSuppressControl::OnClick" );

			if( Service != null ) {
				Service.SetSuppressEnabled( !Service.SuppressEnabled );
			}
		}
		
		/// <summary>
		/// Cancel is false only for Warn, so OnWarning treats a warning as !Cancel.
		/// </summary>
		private void SetStatus( FlighAmatureStatus status ) {
			flighAmatureControl.Status = status;
			OnWarning( new CancelEventArgs( status != FlighAmatureStatus.Warn ) );
		}
		
		private void UpdateAmature() {
			// Starts true, but with no service the whole update below is skipped and the gauge
			// keeps its previous state.
			bool	IsSuppressEnabled = true;
		
			if( Service != null ) {
				IsSuppressEnabled = Service.SuppressEnabled;
				
				MercalliPathology p = Service.Pathology;
				
				// Needs suppression on and more than two pathology entries; otherwise the else
				// branch clears the gauge and reports Normal.
				if( IsSuppressEnabled && p != null && p.Count > 2 ) {			
					SuppressionLimitsInfo	sli = Service.GetSuppressionLimitsInfo();
					
					int		centerIndex = p.IndexNearTime( Service.TimePosition );
					
					DeshakeFrameInfo[]	frameInfos = p.FrameInfos;
					// An 11-frame window centered on the current frame: offsets -5 to +5 around
					// centerIndex.
					int				windowSize = 11;
					
					float				sli_x = sli.XTranslate;
					float				sli_y = sli.YTranslate;
					float				sli_z = sli.ZRotation;
					
					float[]					windowValues = new float [ windowSize ];
					
					float					maxRatio = 0;
					
					// X and Y limits are reduced by one and floored at 1: a limit of 21 becomes
					// 20, and a limit of 1.5 becomes 1. The rotation limit is used as given.
					sli_x = Math.Max(1, sli_x-1 );
					sli_y = Math.Max(1, sli_y-1 );


					for( int i = 0; i < windowSize; i++ ) {
						// i from 0 to 10 maps to frameIndex centerIndex-5 to centerIndex+5.
						// Positions outside the frame array are skipped and leave their
						// windowValues entry at 0.
						int	frameIndex = centerIndex + i -(windowSize/2);
						
						if( frameIndex >= 0 && frameIndex < frameInfos.Length ) {
							DeshakeFrameInfo	fi = frameInfos[ frameIndex ];
							
							float				rx = Math.Abs( fi.XTranslate ) / sli_x;
							float				ry = Math.Abs( fi.YTranslate ) / sli_y;
							float				rz = Math.Abs( fi.ZRotation ) / sli_z;
							
							float				rv = Math.Max( rx, ry );
							
							// maxRatio is the largest ratio in the window over X, Y and rotation; 1 or
							// more means a limit is reached.
							if( rv > maxRatio ) {
								maxRatio = rv;
							}
							
							if( rz > maxRatio ) {
								maxRatio = rz;
							}
							
							// Only the X/Y ratio is plotted, compressed with a natural log. With
							// sli_x 20 and XTranslate -10, rx is 0.5 and the value is ln(1.85),
							// about 0.62. Rotation affects only maxRatio.
							windowValues[ i ] = (float) Math.Log( 1.0f + ( 1.7f * rv ) );
						}
					}

					flighAmatureControl.Param1D = windowValues;
					flighAmatureControl.ParamA = maxRatio;
					
					SetStatus( maxRatio >= 1 ? FlighAmatureStatus.Warn : FlighAmatureStatus.Ok );
					
				} else {
					flighAmatureControl.Param1D = null;
					flighAmatureControl.ParamA = 0;
					
					SetStatus( FlighAmatureStatus.Normal );
				}

				// The gauge is shown disabled whenever suppression is off, after the else branch
				// has cleared its values.
				flighAmatureControl.Enabled = IsSuppressEnabled;
			}
		}

		/// <summary>
		/// Clicks on the inner gauge do the same toggle as OnClick, since the gauge is docked to
		/// fill the control.
		/// </summary>
		private void flighAmatureControl_Click(object sender, System.EventArgs e) {
			melveLia.MedullaClr.Medulla.VerboseEvent( "AmatureFlightSuppressControl::flighAmatureControl_Click" );
			if( Service != null ) {
				Service.SetSuppressEnabled( !Service.SuppressEnabled );
			}
		}

		#region Dispose
		/// <summary>
		/// PrvDispose runs only on explicit disposal, detaching from the service before child
		/// components are released.
		/// </summary>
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
			this.flighAmatureControl = new FlighAmatureControl();
			this.SuspendLayout();
			// 
			// flighAmatureControl
			// 
			this.flighAmatureControl.AmatureType = FlighAmatureType.Suppress;
			this.flighAmatureControl.BackColor = System.Drawing.Color.Transparent;
			this.flighAmatureControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.flighAmatureControl.GlassGlossBounds = new System.Drawing.Rectangle(0, -90, 900, 800);
			this.flighAmatureControl.LabelText = "Suppress";
			this.flighAmatureControl.Location = new System.Drawing.Point(0, 0);
			this.flighAmatureControl.Name = "flighAmatureControl";
			this.flighAmatureControl.Param1D = new float[] {
        0.1F,
        0.5F,
        1F,
        0.9F,
        0.7F};
			this.flighAmatureControl.Size = new System.Drawing.Size(150, 150);
			this.flighAmatureControl.SymbolFillColor = System.Drawing.Color.MediumSlateBlue;
			this.flighAmatureControl.Symmetric = false;
			this.flighAmatureControl.TabIndex = 0;
			this.flighAmatureControl.Click += new System.EventHandler(this.flighAmatureControl_Click);
			// 
			// DeshakeFlightSuppressAmatureControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.flighAmatureControl);
			this.Name = "DeshakeFlightSuppressAmatureControl";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
/**@}*/
