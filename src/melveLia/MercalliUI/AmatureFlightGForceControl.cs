/*
 * Drives a G-force gauge from the deshake data of a linked Mercalli media service. Setting Service
 * subscribes to the service's media, time-position and pathology events, and each event recomputes
 * the gauge's X/Y offsets from the translation difference between the current and preceding
 * deshake frames. The video size cached on media change scales that difference. Updates are held
 * back between BeginInit and EndInit and in the designer.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using melveLia.MedullaClr.MediaClr;
using MercalliServiceClr = melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;

namespace melveLia.MercalliUI
{
	public class AmatureFlightGForceControl
		: UserControl
		, ISupportInitialize
	{		
		#region Fields

		private IContainer components;
		private FlighAmatureControl flighAmatureControl;
		private VideoStreamInfo						VideoStreamInf;
		MercalliServiceClr.MercalliMediaServiceComponent       mService;

		#endregion Fields

		#region Constructor and Destructor

		/// <summary>
		/// Clearing Service through PrvDispose unsubscribes the event handlers, so a disposed
		/// control is no longer called back by a service that outlives it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				PrvDispose();
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion Constructor and Destructor

		#region Private Methods

		private void InitializeComponent()
		{
			flighAmatureControl = new FlighAmatureControl();
			SuspendLayout();
			// 
			// flighAmatureControl
			// 
			flighAmatureControl.AmatureType = FlighAmatureType.GForce;
			flighAmatureControl.BackColor = System.Drawing.Color.Transparent;
			flighAmatureControl.Dock = System.Windows.Forms.DockStyle.Fill;
			flighAmatureControl.GlassGlossBounds = new System.Drawing.Rectangle(0, -90, 900, 800);
            flighAmatureControl.LabelText = "G-Force";
			flighAmatureControl.Location = new System.Drawing.Point(0, 0);
			flighAmatureControl.Name = "flighAmatureControl";
			flighAmatureControl.Size = new System.Drawing.Size(150, 150);
			flighAmatureControl.SymbolFillColor = System.Drawing.Color.Red;
			flighAmatureControl.SymbolHairLineColor = System.Drawing.Color.Goldenrod;
			flighAmatureControl.Symmetric = false;
			flighAmatureControl.TabIndex = 0;
			flighAmatureControl.TranslateXParam = 0.2f;
			flighAmatureControl.TranslateYParam = -0.6f;
			// 
			// DeshakeFlightGForceAmatureControl
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			BackColor = System.Drawing.Color.Transparent;
			Controls.Add(flighAmatureControl);
			Name = "DeshakeFlightGForceAmatureControl";
			ResumeLayout(false);
		}

		public AmatureFlightGForceControl()
		{
			InitializeComponent();
            // Replaces the designer's fixed label with the localized title.
            flighAmatureControl.LabelText = Localize.Title_GForce_6267B0AC8F654E4EB4ABDC8C404E2E48;
		}

		void PrvDispose()
		{
			Service = null;
		}

		#endregion Private Methods

		// ISupportInitialize

		#region ISupportInitialize

		private Boolean Initialized = true;

		void ISupportInitialize.BeginInit()
		{
			// While false, the service event handlers skip UpdateAmature, so property assignments
			// during designer initialization trigger no recomputation.
			Initialized = false;
		}

		void ISupportInitialize.EndInit()
		{
			Initialized = true;
			if (!DesignMode)
			{
				// Runs one refresh once initialization ends, since events raised meanwhile were
				// ignored.
				UpdateAmature();
			}
		}

		#endregion ISupportInitialize

		// Public

		#region Public

		#region Public Properties

		[Category("Linking")]
		[DefaultValue(typeof(MercalliServiceClr.MercalliMediaServiceComponent), "null")]
		public MercalliServiceClr.MercalliMediaServiceComponent Service
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return mService;
			}

			set
			{
				// The equality check avoids subscribing twice to the same service. The old service
				// is detached before the new one is attached, so only one service ever feeds the
				// gauge.
				if (mService != value)
				{
					if (mService != null)
					{
						mService.MediaChanged -= mService_MediaChanged;
						mService.TimePositionChanged -= mService_TimePositionChanged;
						mService.PathologyChanged -= mService_PathologyChanged;
					}

					mService = value;

					if (mService != null)
					{
						mService.MediaChanged += mService_MediaChanged;
						mService.TimePositionChanged += mService_TimePositionChanged;
						mService.PathologyChanged += mService_PathologyChanged;
					}
				}
			}
		}

		#endregion Public Properties

		#region Public Methods

		private void mService_PathologyChanged(Object sender, EventArgs e)
		{
			if (Initialized && !DesignMode)
			{
				UpdateAmature();
			}
		}

		private void mService_TimePositionChanged(Object sender, EventArgs e)
		{
			if (Initialized && !DesignMode)
			{
				UpdateAmature();
			}
		}

		private void mService_MediaChanged(Object sender, EventArgs e)
		{
			if (Initialized && !DesignMode)
			{
				if (Service != null && Service.Media != null)
				{
					// If Media is null, the previously cached stream info stays in use.
					this.VideoStreamInf = Service.Media.VideoStreamInf;
				}
				UpdateAmature();
			}
		}

		private void UpdateAmature()
		{
			if (Service == null) return;

			var curFrameInfo = Service.GetCurrentDeshakeFrameInfo();
			var preFrameInfo = Service.GetPredDeshakeFrameInfo();

			// Without both frames and a non-empty frame size there is nothing to scale, so the
			// gauge is reset to zero.
			if (curFrameInfo != null && preFrameInfo != null && this.VideoStreamInf != null && this.VideoStreamInf.Size != System.Drawing.Size.Empty )
			{
				var tramsX = curFrameInfo.XTranslate - preFrameInfo.XTranslate;
				var tramsY = curFrameInfo.YTranslate - preFrameInfo.YTranslate;

				// The log curve compresses large shifts while Sign keeps direction. A shift equal
				// to the full frame width gives ln(1 + 23) ≈ 3.18, and no shift gives 0.
				this.flighAmatureControl.TranslateXParam = Math.Sign( tramsX ) * (Single)Math.Log(1 + 23 * Math.Abs(tramsX / this.VideoStreamInf.Size.Width ) );
				this.flighAmatureControl.TranslateYParam = Math.Sign( tramsY ) * (Single)Math.Log(1 + 23 * Math.Abs(tramsY / this.VideoStreamInf.Size.Height ) );
			}
			else
			{
				this.flighAmatureControl.TranslateXParam = 0f;
				this.flighAmatureControl.TranslateYParam = 0f;
			}			
		}

		#endregion Public Methods

		#endregion Public
	}
}
