/*
 * Shows frames from a Mercalli media service component in a frame view that fills the whole
 * control. Assigning Service moves the preview-changed and info-changed subscriptions from the old
 * component to the new one. When either event fires, the handler pulls a new frame sized to the
 * view and repaints, but only if View matches that event. Frame pulls are skipped between
 * BeginInit and EndInit and in design mode, and Dispose clears Service so both handlers are
 * detached.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;

using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;
using melveLia.MedullaClr.MediaClr.FormControls;

namespace melveLia.MercalliUI
{
	///<summary>
	///</summary>
	public class AnalyzeViewFrameControl : UserControl, ISupportInitialize
	{
		/// <summary>
		/// Only set when the control has an owning container; Dispose releases it only when set.
		/// </summary>
		private System.ComponentModel.IContainer components;

		///<summary>
		///</summary>
		public enum ViewType
		{	AnalyzingPreview = 0
		,	AnalyzingInfo
		}

		/// <summary>
		/// Receives each frame pulled from the service, rendered at this view's current client
		/// size.
		/// </summary>
		private FrameViewControl frameView;

		///<summary>
		///</summary>
		protected override void Dispose( bool disposing )
		{	if( disposing )
			{	PrvDispose();

				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.frameView = new FrameViewControl();
			this.SuspendLayout();
			// 
			// frameView
			// 
			this.frameView.AllowDrop = true;
			this.frameView.AsynRefresh = false;
			this.frameView.BackColor = Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.frameView.Dock = DockStyle.Fill;
			this.frameView.ForeColor = Color.White;
			this.frameView.Location = new System.Drawing.Point(0, 0);
			this.frameView.Name = "frameView";
			this.frameView.Size = new System.Drawing.Size(308, 306);
			this.frameView.TabIndex = 0;
			// 
			// AnalyzeViewFrameControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.frameView);
			this.Name = "AnalyzeViewFrameControl";
			this.Size = new System.Drawing.Size(308, 306);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Starts true, so a control created in code without BeginInit/EndInit reacts to service
		/// events at once; it is false only between BeginInit and EndInit.
		/// </summary>
		private bool Initialized = true;

		///<summary>
		///</summary>
		public AnalyzeViewFrameControl()
		{	// This call is required by the Windows.UserControl control.
			InitializeComponent();

			PrvInit();
		}
		private void PrvInit()
		{	// Needed for controls with a translated rectangle, since the parent background isn't transparent by default
			SetStyle( ControlStyles.SupportsTransparentBackColor, true );
			base.BackColor = Color.Transparent;
		}

		/// <summary>
		/// Assigning null runs the Service setter, which unsubscribes both handlers, so the
		/// component no longer calls into this control after disposal.
		/// </summary>
		private void PrvDispose()
		{	Service = null;
		}

		///<summary>
		///</summary>
		public void BeginInit()
		{	Initialized = false;
		}
		///<summary>
		///</summary>
		public void EndInit()
		{	Initialized = true;
		}

		private MercalliMediaServiceComponent mService;

		///<summary>
		///</summary>
		[Category("Linking")]
		[DefaultValue(typeof(MercalliMediaServiceComponent), "null")]
		public MercalliMediaServiceComponent Service
		{	[System.Diagnostics.DebuggerStepThrough]
			get
			{	return mService;
			}
			// Re-assigning the same component does nothing, so a handler is never subscribed
			// twice; a new component first loses nothing, the old one first loses both handlers,
			// then the new one gains both.
			set
			{	if( mService != value )
				{	if( mService != null )
					{	mService.AnalyzingPreviewFrameChanged -= new EventHandler( mService_AnalyzingPreviewFrameChanged );
						mService.AnalyzingInfoFrameChanged -= new EventHandler( mService_AnalyzingInfoFrameChanged );
					}

					mService = value;

					if( mService != null )
					{	mService.AnalyzingPreviewFrameChanged += new EventHandler( mService_AnalyzingPreviewFrameChanged );
						mService.AnalyzingInfoFrameChanged += new EventHandler( mService_AnalyzingInfoFrameChanged );
					}
				}
			}
		}

		/// <summary>
		/// Both events share one frame view; checking View keeps the inactive kind from overwriting
		/// the shown frame.
		/// </summary>
		void mService_AnalyzingInfoFrameChanged( object sender, EventArgs e )
		{	if
			(	Initialized &&
				!DesignMode &&
				View == ViewType.AnalyzingInfo
			)
			{	frameView.DisplayFrame = Service.GetAnalyzingInfoFrame( frameView.ClientSize );
				// Refresh repaints at once instead of waiting for the next paint cycle.
				frameView.Refresh();
			}
		}

		void mService_AnalyzingPreviewFrameChanged( object sender, EventArgs e )
		{	if
			(	Initialized &&
				!DesignMode &&
				View == ViewType.AnalyzingPreview
			)
			{	frameView.DisplayFrame = Service.GetAnalyzingPreviewFrame( frameView.ClientSize );
				frameView.Refresh();
			}
		}

		///<summary>
		///</summary>
		
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		public new Color BackColor
		{	get { return base.BackColor; }
		}

		/// <summary>
		/// Defaults to AnalyzingPreview, the enum's zero value, matching the DefaultValue
		/// attribute.
		/// </summary>
		private ViewType		mView;

		///<summary>
		///</summary>
		[Category("Style")]
		[DefaultValue(typeof(ViewType), "AnalyzingPreview")]
		public ViewType View
		{	[System.Diagnostics.DebuggerStepThrough]
			get
			{	return mView;
			}
			// Only stores the value; the display changes on the next event that matches the new
			// View.
			set
			{	mView = value;
			}
		}

	}
}
