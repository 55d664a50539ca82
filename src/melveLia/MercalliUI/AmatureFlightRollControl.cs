/*
 * Shows the current roll (Z-rotation) correction of a linked MercalliMediaServiceComponent on a
 * child FlighAmatureControl set to the Roll type. The Service property subscribes to the service's
 * media, time-position, pathology and smoothing-toggle events, and each of them calls
 * UpdateAmature, which sets the child's two rotation parameters from the current deshake frame
 * info. Updates are held back during designer initialization and in design mode. Clicking this
 * control or its child flips the service's Z-rotation smoothing setting.
 */
#undef VerboseMercalliUI


using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;

namespace melveLia.MercalliUI
{
	/// <summary>
	///	Summary description for AmatureFlightRollControl.
	/// </summary>
	public class AmatureFlightRollControl : System.Windows.Forms.UserControl, ISupportInitialize
	{
		private System.ComponentModel.IContainer components;
		private FlighAmatureControl flighAmatureControl;
		private MercalliMediaServiceComponent mService;
		/// <summary>
		/// False only between ISupportInitialize.BeginInit and EndInit; the event handlers skip
		/// updates while it is false.
		/// </summary>
		private bool Initialized = true;

		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				// Clearing Service detaches this control's handlers from the service's events.
				PrvDispose();
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		/// <summary>
		/// The child fills this control; its five Param2D points come from the resource file, and
		/// Param1D starts as five zeros.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AmatureFlightRollControl));
			this.flighAmatureControl = new FlighAmatureControl();
			this.SuspendLayout();
			this.flighAmatureControl.AmatureType = FlighAmatureType.Roll;
			this.flighAmatureControl.BackColor = System.Drawing.Color.Transparent;
			this.flighAmatureControl.Dock = DockStyle.Fill;
			this.flighAmatureControl.GlassGlossBounds = new System.Drawing.Rectangle(0, -90, 900, 800);
			this.flighAmatureControl.LabelText = null;
			this.flighAmatureControl.Location = new System.Drawing.Point(0, 0);
			this.flighAmatureControl.Name = "flighAmatureControl";
			this.flighAmatureControl.Param1D = new float[5];
			this.flighAmatureControl.Param2D = new System.Drawing.PointF[] {
        ((System.Drawing.PointF)(resources.GetObject("flighAmatureControl.Param2D"))),
        ((System.Drawing.PointF)(resources.GetObject("flighAmatureControl.Param2D1"))),
        ((System.Drawing.PointF)(resources.GetObject("flighAmatureControl.Param2D2"))),
        ((System.Drawing.PointF)(resources.GetObject("flighAmatureControl.Param2D3"))),
        ((System.Drawing.PointF)(resources.GetObject("flighAmatureControl.Param2D4")))};
			this.flighAmatureControl.Size = new System.Drawing.Size(150, 150);
			this.flighAmatureControl.Click += new System.EventHandler(this.flighAmatureControl_Click);
			this.flighAmatureControl.TabIndex = 0;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.flighAmatureControl);
			this.Name = "AnalysisFlightRollAmatureControl";
			this.ResumeLayout(false);
		}

		public AmatureFlightRollControl()
		{
			InitializeComponent();
		}

		#region ISupportInitialize support

			void System.ComponentModel.ISupportInitialize.BeginInit()
			{
				Initialized = false;
			}

			void System.ComponentModel.ISupportInitialize.EndInit()
			{
				Initialized = true;
				// One update here stands in for any that were skipped while initialization was
				// running.
				if (! DesignMode)
				{
					UpdateAmature();
				}
			}

		#endregion
		#region Linking
			private void PrvDispose()
			{
				Service = null;
			}
			[Category("Linking")]
			[DefaultValue(typeof(MercalliMediaServiceComponent), "null")]
			public MercalliMediaServiceComponent Service
			{
				[System.Diagnostics.DebuggerStepThrough]
				get
				{
					return this.mService;
				}
				set
				{
					// Assigning the same instance does nothing, so handlers are never attached
					// twice; the old service is unhooked before the new one is hooked.
					if (this.mService != value)
					{
						if (this.mService != null)
						{
							mService.MediaChanged -= new System.EventHandler(mService_MediaChanged);
						    mService.ZRotationSmoothingEnabledChanged -= new System.EventHandler(mService_ZRotationSmoothingEnabledChanged);

							mService.TimePositionChanged -= new System.EventHandler(mService_TimePositionChanged);
							mService.PathologyChanged -= new System.EventHandler(mService_PathologyChanged);
						}
						this.mService = value;
						if (this.mService != null)
						{
							mService.MediaChanged += new System.EventHandler(mService_MediaChanged);
						    mService.ZRotationSmoothingEnabledChanged += new System.EventHandler(mService_ZRotationSmoothingEnabledChanged);

						    mService.TimePositionChanged += new System.EventHandler(mService_TimePositionChanged);
							mService.PathologyChanged += new System.EventHandler(mService_PathologyChanged);
						}
					}
				}
			}

			private void mService_PathologyChanged(object sender, EventArgs e)
			{
				if (Initialized && ! DesignMode)
				{
					UpdateAmature();
				}
			}

			private void mService_TimePositionChanged(object sender, EventArgs e)
			{
				if (Initialized && ! DesignMode)
				{
					UpdateAmature();
				}			
			}

		    private void mService_ZRotationSmoothingEnabledChanged(object sender, EventArgs e)
		    {
		        if (Initialized && !DesignMode)
		        {
		            UpdateAmature();
		        }
		    }

		    private void mService_MediaChanged(object sender, EventArgs e)
			{
				if (Initialized && ! DesignMode)
				{
					UpdateAmature();
				}
			}

		    protected override void OnClick(EventArgs e)
		    {
		        melveLia.MedullaClr.Medulla.VerboseEvent("AmatureFlightRollControl::OnClick");

		        // With no linked service, the click only raises the base Click event.
		        if (Service != null)
                {
                    Service.SetZRotationSmoothingEnabled(!Service.ZRotationSmoothingEnabled);
                }

                base.OnClick(e);
		    }

			private void UpdateAmature()
			{
                bool bSmoothingEnabled = true;
                
                // With no service, the child keeps the parameters it last had.
                if (Service == null)
                    return;
                    
                bSmoothingEnabled = Service.ZRotationSmoothingEnabled;

                DeshakeFrameInfo info = Service.GetCurrentDeshakeFrameInfo();
                // Missing frame info and disabled smoothing both show zero rotation.
                if (info != null && bSmoothingEnabled != false)
                {
                    // Converts ZRotation from radians to degrees, so 0.1 gives about 5.73.
                    flighAmatureControl.RotationAParam = info.ZRotation * 57.295784f;
                    // Log-compressed magnitude that keeps the sign: 0.1 gives 40 * ln(6.73), about
                    // 76.3, and -0.1 gives about -76.3.
                    flighAmatureControl.RotationBParam = Math.Sign(info.ZRotation) * 40 * (float) Math.Log(1f + 57.295784f * Math.Abs(info.ZRotation));
                }
                else
                {
                    flighAmatureControl.RotationAParam = 0;
                    flighAmatureControl.RotationBParam = 0;
                }
                
                // The enabled state follows only the smoothing setting, whether or not frame info
                // was found.
                flighAmatureControl.Enabled = bSmoothingEnabled;
			}
		#endregion

	    /// <summary>
	    /// Does the same as OnClick for clicks on the child, which fills this control, so those
	    /// clicks do not raise this control's own Click.
	    /// </summary>
	    private void flighAmatureControl_Click(object sender, EventArgs e)
	    {
            melveLia.MedullaClr.Medulla.VerboseEvent("AmatureFlightRollControl::flighAmatureControl_Click");

            if (Service != null)
            {
                Service.SetZRotationSmoothingEnabled(!Service.ZRotationSmoothingEnabled);
            }
	    }		
    }
}
