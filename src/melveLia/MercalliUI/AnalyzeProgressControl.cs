/*
 * Shows the analysis progress of a linked MercalliMediaServiceComponent in a docked progress bar.
 * The bar is refreshed when Service is assigned and on each AnalyzingProgressChanged event from
 * it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;


namespace melveLia.MercalliUI
{
	public class AnalyzeProgressControl : System.Windows.Forms.UserControl
	{
		//--------------------------------------------------------------------------
		// protected API
		//--------------------------------------------------------------------------
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				PrvDispose();
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#region Designer-Code
		private void InitializeComponent()
		{
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.SuspendLayout();
			// 
			// progressBar
			// 
			this.progressBar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.progressBar.Location = new System.Drawing.Point(0, 0);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(357, 18);
			this.progressBar.TabIndex = 0;
			this.progressBar.Value = 30;
			// 
			// AnalyzeProgressControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.progressBar);
			this.Name = "AnalyzeProgressControl";
			this.Size = new System.Drawing.Size(357, 18);
			this.ResumeLayout(false);
		}
		#endregion
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ProgressBar progressBar;
		
		//--------------------------------------------------------------------------
		// API
		//--------------------------------------------------------------------------
		public AnalyzeProgressControl()
		{
			InitializeComponent();
		}
		private void PrvDispose()
		{
			// Going through the setter unhooks the progress handler and, outside design mode,
			// empties the bar.
			Service = null;
		}
		
		//--------------------------------------------------------------------------
		// Service
		//--------------------------------------------------------------------------
		MercalliMediaServiceComponent mService;
		[System.ComponentModel.Category("Linking"),System.ComponentModel.DefaultValue(typeof(MercalliMediaServiceComponent), "null")]
		public MercalliMediaServiceComponent Service
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return mService; }
			set
			{
				// The same instance is ignored. Otherwise the old handler is removed before the
				// new one is added, and the bar is refreshed immediately instead of waiting for
				// the next event.
				if( mService != value )
				{
					if( mService != null )
					{
						mService.AnalyzingProgressChanged -= new EventHandler(mService_AnalyzingProgressChanged);
					}
					mService = value;
					if( mService != null )
					{
						mService.AnalyzingProgressChanged += new EventHandler(mService_AnalyzingProgressChanged);
					}
					
					if( !DesignMode )
					{
						UpdateStatus();
					}
				}
			}
		}
		private void mService_AnalyzingProgressChanged(object sender, EventArgs e)
		{
			if( !DesignMode )
			{
				UpdateStatus();
			}
		}
		
		//--------------------------------------------------------------------------
		private void UpdateStatus()
		{
			if( Service == null )
			{
				// Without a service the bar is shown empty.
				progressBar.Value = 0;
				return;
			}
		
			// AnalyzingProgress is treated as a fraction of Maximum, which the designer leaves at
			// the default of 100: 0.42 gives 42, and the cast truncates. The result must lie
			// within Minimum..Maximum, because ProgressBar.Value throws otherwise.
			this.progressBar.Value = (int)( this.progressBar.Maximum * Service.AnalyzingProgress );
		}
	}
}
