/*
 * Wraps a single docked FlighAmatureControl and feeds it rolling-shutter data read from a linked
 * MercalliMediaServiceComponent. Setting Service subscribes to the service's media, time,
 * compensation and mode change events. Those handlers only invalidate the inner control. The
 * values themselves are recomputed in UpdateAmature, which runs at EndInit and whenever the inner
 * control raises RequestProperty. Mode selects what is pushed: translation, error and speed
 * parameters with optional unjello maps (0), a rolling-shutter bitmap with trajectories (1), or
 * three trajectories (2). Clicking toggles compensation on the service, and changes into or out of
 * Warn status are reported through the Warning event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using melveLia.MedullaClr.MediaClr;
using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;


namespace melveLia.MercalliUI
{
	public class AmatureFlightSensorControl : System.Windows.Forms.UserControl, ISupportInitialize
	{
		//--------------------------------------------------------------------------
		// protected API
		//--------------------------------------------------------------------------
		protected override void Dispose( bool disposing )
		{
			// Service subscriptions and Warning subscribers are released only on explicit
			// disposal, because the finalizer path must not touch managed objects.
			if( disposing )
			{
				PrvDispose();
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Designer-Code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AmatureFlightSensorControl));
			this.flighAmatureControl = new melveLia.MercalliUI.FlighAmatureControl();
			this.SuspendLayout();
			// 
			// flighAmatureControl
			// 
			this.flighAmatureControl.AmatureType = melveLia.MercalliUI.FlighAmatureType.Sensor;
			this.flighAmatureControl.BackColor = System.Drawing.Color.Transparent;
			this.flighAmatureControl.DigitHeight = 0.125F;
			this.flighAmatureControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.flighAmatureControl.GlassGlossBounds = new System.Drawing.Rectangle(0, -90, 900, 800);
			this.flighAmatureControl.LabelText = "CMOS-Sensor";
			this.flighAmatureControl.Location = new System.Drawing.Point(0, 0);
			this.flighAmatureControl.Name = "flighAmatureControl";
			this.flighAmatureControl.Param1D = new float[] {
        0F,
        0F,
        0F,
        0F,
        0F};
			this.flighAmatureControl.Param2D = new System.Drawing.PointF[] {
        ((System.Drawing.PointF)(resources.GetObject("flighAmatureControl.Param2D"))),
        ((System.Drawing.PointF)(resources.GetObject("flighAmatureControl.Param2D1"))),
        ((System.Drawing.PointF)(resources.GetObject("flighAmatureControl.Param2D2"))),
        ((System.Drawing.PointF)(resources.GetObject("flighAmatureControl.Param2D3"))),
        ((System.Drawing.PointF)(resources.GetObject("flighAmatureControl.Param2D4")))};
			this.flighAmatureControl.Size = new System.Drawing.Size(150, 150);
			this.flighAmatureControl.Status = melveLia.MercalliUI.FlighAmatureStatus.Active;
			this.flighAmatureControl.SymbolFillColor = System.Drawing.Color.RoyalBlue;
			this.flighAmatureControl.SymbolHairLineColor = System.Drawing.Color.LightSteelBlue;
			this.flighAmatureControl.Symmetric = false;
			this.flighAmatureControl.TabIndex = 0;
			this.flighAmatureControl.Click += new System.EventHandler(this.flighAmatureControl_Click);
			this.flighAmatureControl.RequestProperty += new System.EventHandler(this.flighAmatureControl_RequestProperty);
			// 
			// AmatureFlightSensorControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.flighAmatureControl);
			this.Name = "AmatureFlightSensorControl";
			this.ResumeLayout(false);
		}
		#endregion
		private System.ComponentModel.IContainer components;
		private FlighAmatureControl flighAmatureControl;
		/// <summary>
		/// Cached stream description, filled in by the MediaChanged handler; UpdateAmature shows
		/// data only when this is non-null and has a non-empty size.
		/// </summary>
		private VideoStreamInfo VideoStreamInf;
		
		//--------------------------------------------------------------------------
		// API
		//--------------------------------------------------------------------------
		public AmatureFlightSensorControl()
		{
			InitializeComponent();
		}
		private void PrvDispose()
		{
			// Assigning null through the property unhooks all four service handlers, so the
			// service no longer holds a reference to this control.
			Service = null;
			warningHandler = null;
		}
		/// <summary>
		/// False between BeginInit and EndInit, while service events and Mode changes skip
		/// invalidation. It starts true so a control created without ISupportInitialize reacts at
		/// once.
		/// </summary>
		bool Initialized = true;
		void ISupportInitialize.BeginInit()
		{
 			Initialized = false;
		}
		void ISupportInitialize.EndInit()
		{
			Initialized = true;
			if(!DesignMode)
			{
				// Mode is mapped to label and AmatureType only here. Mode 0 and unknown values
				// keep the designer's Sensor type.
				switch(Mode)
				{
				case 0:
					flighAmatureControl.LabelText = Localize.Title_CmosSensor_9C94C85A6EC143C2B67E972E03958341;
					break;
				case 1:
					flighAmatureControl.LabelText = Localize.Title_CmosMap_2CEE4400CA4147299D5F22D3749E1841;
					flighAmatureControl.AmatureType = FlighAmatureType.CmosMap;
					break;
				case 2:
					flighAmatureControl.LabelText = Localize.Standard_Vibrations_D43817F6B1A6429BAA912F72D18D9E7D;
					flighAmatureControl.AmatureType = FlighAmatureType.Vibrations;
					break;
				default:
					flighAmatureControl.LabelText = Localize.Title_CmosSensor_9C94C85A6EC143C2B67E972E03958341;
					break;
				}
				// Pushes initial values; this does nothing if no Service is linked yet.
				UpdateAmature();
			}
		}

		CancelEventHandler warningHandler;
		[Description("Shows the Warning-Status")]
		public event CancelEventHandler Warning
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add{ warningHandler += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove{ warningHandler -= value; }
		}
		/// <summary>
		/// Holds the last e.Cancel seen. Starting at true means the first non-warning status raises
		/// nothing, while the first Warn (Cancel false) does.
		/// </summary>
		bool LastWarning = true;
		public virtual void OnWarning(CancelEventArgs e)
		{
			// Raises Warning only on transitions, so repeated updates with the same status fire
			// once.
			if(LastWarning != e.Cancel)
			{
				LastWarning = e.Cancel;
				if(warningHandler != null)
				{
					warningHandler(this, e);
				}
			}
		}
		
		//--------------------------------------------------------------------------
		// Service
		//--------------------------------------------------------------------------
		MercalliMediaServiceComponent mService;
		[Category("Linking"),DefaultValue(typeof(MercalliMediaServiceComponent), "null")]
		public MercalliMediaServiceComponent Service
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return mService; }
			set
			{
				// The old service is unhooked before the new one is hooked, so re-linking never
				// leaves duplicate handlers; assigning the same instance does nothing.
				if( mService != value )
				{
					if( mService != null )
					{
						mService.MediaChanged -= new EventHandler(mService_MediaChanged);
						mService.TimePositionChanged -= new EventHandler(mService_TimePositionChanged);
						mService.RollingShutterCompenstationEnabledChanged -= new EventHandler(mService_RollingShutterCompenstationEnabledChanged);
						mService.RollingShutterModeChanged -= new EventHandler(mService_RollingShutterModeChanged);
					}
					mService = value;
					if( mService != null )
					{
						mService.MediaChanged += new EventHandler(mService_MediaChanged);
						mService.TimePositionChanged += new EventHandler(mService_TimePositionChanged);
						mService.RollingShutterCompenstationEnabledChanged += new EventHandler(mService_RollingShutterCompenstationEnabledChanged);
						mService.RollingShutterModeChanged += new EventHandler(mService_RollingShutterModeChanged);
					}
				}
			}
		}
		private void mService_RollingShutterModeChanged(object sender, EventArgs e)
		{
			if(Initialized && !DesignMode)
			{
				Invalidate();
			}
		}
		private void mService_RollingShutterCompenstationEnabledChanged(object sender, EventArgs e)
		{
			if(Initialized && !DesignMode)
			{
				Invalidate();
			}
		}
		private void mService_TimePositionChanged(object sender, EventArgs e)
		{
			if(Initialized && !DesignMode)
			{
				Invalidate();
			}
		}
		/// <summary>
		/// The cached stream info is refreshed only when media is present; otherwise the previous
		/// value is kept.
		/// </summary>
		private void mService_MediaChanged(object sender, EventArgs e)
		{
			if(Initialized && !DesignMode)
			{
				if(Service != null && Service.Media != null)
				{
					VideoStreamInf = Service.Media.VideoStreamInf;
				}
				Invalidate();
			}
		}
		//--------------------------------------------------------------------------
		int mMode;
		[Category("Edit"),DefaultValue(0)]
		public int Mode
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return mMode; }
			set
			{
				if(mMode != value)
				{
					mMode = value;
					// Changing Mode only redraws; label and AmatureType are chosen from Mode in
					// EndInit.
					if(Initialized)
					{
						Invalidate();
					}
				}
			}
		}
		protected override void OnClick(EventArgs e)
		{
			melveLia.MedullaClr.Medulla.VerboseEvent("AmatureFlightSensorControl::OnClick");
			if(Service != null)
			{
				// Flips the service's compensation flag; without a linked service the click only
				// reaches the base handler.
				Service.SetRollingShutterCompenstationEnabled(!Service.RollingShutterCompenstationEnabled);
			}
			base.OnClick (e);
		}
		private void Invalidate()
		{
			flighAmatureControl.Invalidate();
		}
		
		//--------------------------------------------------------------------------
		private void SetStatus(FlighAmatureStatus status)
		{
			flighAmatureControl.Status = status;
			// Cancel is true for every status except Warn, so a false Cancel signals a warning to
			// OnWarning.
			OnWarning(new CancelEventArgs(status != FlighAmatureStatus.Warn));
		}
		
		//--------------------------------------------------------------------------
		private void UpdateAmature()
		{
			// Without a service nothing is reset, so the inner control keeps its previous values
			// and enabled state.
			if(Service == null)
			{
				return;
			}
			bool shutterEnabled = Service.RollingShutterCompenstationEnabled;
			DeshakeFrameInfo deshakeInf =Service.GetCurrentDeshakeFrameInfo();
			UnjelloFrameInfo unjelloInf = null;
			// Data is shown only with a current deshake frame, compensation enabled and a known
			// non-empty video size; any other case clears the parameters and sets Normal.
			if(deshakeInf != null && shutterEnabled && VideoStreamInf != null && VideoStreamInf.Size != Size.Empty)
			{
				if(Mode == 0)
				{
					//
					// Mode: default
					//
					if(Service.RollingShutterMode != MercalliParam.RollingShutter_RS &&
						Service.RollingShutterMode != MercalliParam.RollingShutter_Disabled)
					{
						// Requested only when the rolling-shutter mode is neither RS nor Disabled;
						// in those two modes unjelloInf stays null and the fallback branch runs.
						unjelloInf = Service.GetUnjelloFrameInfo();
					}
					if(unjelloInf == null)
					{
						flighAmatureControl.ParamMapUX = null;
						flighAmatureControl.ParamMapUY = null;
						flighAmatureControl.ParamMapVX = null;
						flighAmatureControl.ParamMapVY = null;
						// Log-compresses the raw translation and keeps its sign: RSTranslateX 1
						// gives 0.5*ln(18) ≈ 1.445, -1 gives -1.445 and 0 gives 0.
						flighAmatureControl.TranslateXParam = Math.Sign(deshakeInf.RSTranslateX) * 0.5f * (float)Math.Log(1 + 17 * Math.Abs(deshakeInf.RSTranslateX));
						flighAmatureControl.TranslateYParam = Math.Sign(deshakeInf.RSTranslateY) * 0.5f * (float)Math.Log(1 + 17 * Math.Abs(deshakeInf.RSTranslateY));
					}
					else
					{
						flighAmatureControl.ParamMapUX = unjelloInf.MapUX;
						flighAmatureControl.ParamMapUY = unjelloInf.MapUY;
						flighAmatureControl.ParamMapVX = unjelloInf.MapVX;
						flighAmatureControl.ParamMapVY = unjelloInf.MapVY;
						if(VideoStreamInf != null)
						{
							// With maps present the translation is scaled linearly as a percentage
							// of frame size: 0.5 on a 1920-wide stream gives 9.6.
							flighAmatureControl.TranslateXParam = deshakeInf.RSTranslateX * VideoStreamInf.Size.Width * 0.01f;
							flighAmatureControl.TranslateYParam = deshakeInf.RSTranslateY * VideoStreamInf.Size.Height * 0.01f;
						}
					}
					// Error is scaled by frame height and then log-compressed: RSError 0.01 at
					// height 1080 gives 0.075*ln(11.8) ≈ 0.185.
					flighAmatureControl.ErrorParam = 0.075f * (float)Math.Log(1 + deshakeInf.RSError * VideoStreamInf.Size.Height);
					// RSSpeed 1 maps to 0; larger speeds give positive values and smaller ones
					// negative values.
					flighAmatureControl.ParamA = 0.4f * (float)Math.Log(deshakeInf.RSSpeed);

					// RSError above 3000 switches to Warn, which raises Warning.
					SetStatus(deshakeInf.RSError > 3000.0 ? FlighAmatureStatus.Warn : FlighAmatureStatus.Active);
					flighAmatureControl.ImageA = null;
				}
				else if(Mode == 1)
				{
					//
					// Mode: CMOS Map
					//
					if(Service.RollingShutterMode != MercalliParam.RollingShutter_RS)
					{
						// The bitmap is requested at a quarter of the control size and drawn at
						// full size: a 200x120 control yields a 50x30 image.
						Size imageSize = new Size(Width / 4, Height / 4);
						Bitmap image = Service.GetRollingShutterVisualFrame(imageSize, Service.TimeCodePosition);
						flighAmatureControl.ImageASize = new Size(Width, Height);
						flighAmatureControl.ImageA = image;

						if(Service.RollingShutterMode != MercalliParam.RollingShutter_RS &&
							Service.RollingShutterMode != MercalliParam.RollingShutter_Disabled)
						{
							unjelloInf = Service.GetUnjelloFrameInfo();
						}
						if(unjelloInf == null)
						{
							flighAmatureControl.ParamMapUX = null;
							flighAmatureControl.ParamMapUY = null;
						}
						else
						{
							// Mode 1 reuses ParamMapUX/UY for the trajectory arrays instead of the
							// unjello maps.
							flighAmatureControl.ParamMapUX = unjelloInf.TrajTx;
							flighAmatureControl.ParamMapUY = unjelloInf.TrajTy;
						}
					}
					else
					{
						// In RS mode no visual frame is fetched, and any earlier image is removed.
						flighAmatureControl.ImageA = null;
					}
				}
				else if(Mode == 2)
				{
					//
					// Mode: vibrations
					//
					if(Service.RollingShutterMode != MercalliParam.RollingShutter_RS &&
						Service.RollingShutterMode != MercalliParam.RollingShutter_Disabled)
					{
						unjelloInf = Service.GetUnjelloFrameInfo();
					}
					if(unjelloInf == null)
					{
						flighAmatureControl.ParamMapUX = null;
						flighAmatureControl.ParamMapUY = null;
						flighAmatureControl.ParamMapUZ = null;
					}
					else
					{
						flighAmatureControl.ParamMapUX = unjelloInf.TrajTx;
						flighAmatureControl.ParamMapUY = unjelloInf.TrajTy;
						// The rotation trajectory goes through ParamMapUZ, which only Mode 2 sets.
						flighAmatureControl.ParamMapUZ = unjelloInf.TrajRz;
					}
				}
			}
			else
			{
				flighAmatureControl.ParamMapUX = null;
				flighAmatureControl.ParamMapUY = null;
				flighAmatureControl.ParamMapVX = null;
				flighAmatureControl.ParamMapVY = null;
				flighAmatureControl.TranslateXParam = 0;
				flighAmatureControl.TranslateYParam = 0;
				flighAmatureControl.ErrorParam = 0;
				flighAmatureControl.ParamA = 0;
				// Normal is not Warn, so a preceding Warn is reported as cleared through Warning.
				SetStatus(FlighAmatureStatus.Normal);
			}
			// The inner control is disabled whenever compensation is off, whatever the Mode.
			flighAmatureControl.Enabled = shutterEnabled;
		}

		private void flighAmatureControl_Click(object sender, EventArgs e)
		{
			melveLia.MedullaClr.Medulla.VerboseEvent("AmatureFlightSensorControl::flighAmatureControl_Click");
			if(Service != null)
			{
				Service.SetRollingShutterCompenstationEnabled(!Service.RollingShutterCompenstationEnabled);
			}
		}

		private void flighAmatureControl_RequestProperty(object sender, EventArgs e)
		{
			UpdateAmature();
		}
	}
}
