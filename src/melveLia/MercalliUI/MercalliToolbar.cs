/*
 * Shows undo and redo buttons on a tool strip. They are visible only when ShowUndoButtons is true
 * and a Service is attached, and their enabled states come from the service's UndoEnabled and
 * RedoEnabled. The Service setter moves the UndoableChanged subscription from the old service to
 * the new one, and that event refreshes the enabled states. BeginInit clears Initialized so the
 * property setters skip button updates until EndInit applies layout, tooltips and the first undo
 * state. Clicks call Service.Undo or Service.Redo, and disposing clears Service so the event is
 * unhooked.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;

namespace melveLia.MercalliUI
{
	using Medulla = melveLia.MedullaClr.Medulla;

	/// <summary>
	/// Undo and redo buttons that reflect the service's undo state.
	/// </summary>
	[ SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable") ]
	public class MercalliToolbar : UserControl, ISupportInitialize
	{
		public MercalliToolbar()
		{
			InitializeComponent();

			// In the designer there is no EndInit call, so layout is applied here.
			if(DesignMode || Medulla.IsInDesigner)
			{
				UpdateLayout();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				PrvDispose();

				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void PrvDispose()
		{
			// Clearing Service unhooks UndoableChanged, so the service stops referencing this
			// control.
			Service = null;
		}

		private void InitializeComponent()
		{
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.undoToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.redoToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStrip.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.undoToolStripButton,
            this.redoToolStripButton});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(150, 33);
            this.toolStrip.TabIndex = 0;
            this.toolStrip.Text = "toolStrip";
            // 
            // undoToolStripButton
            // 
            this.undoToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.undoToolStripButton.Image = Properties.Resources.arrow_return_180_left;
            this.undoToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.undoToolStripButton.Name = "undoToolStripButton";
            this.undoToolStripButton.Size = new System.Drawing.Size(23, 30);
            this.undoToolStripButton.Text = "Undo";
            this.undoToolStripButton.Click += new System.EventHandler(this.undoToolStripButton_Click);
            // 
            // redoToolStripButton
            // 
            this.redoToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.redoToolStripButton.Image = Properties.Resources.arrow_return;
            this.redoToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.redoToolStripButton.Name = "redoToolStripButton";
            this.redoToolStripButton.Size = new System.Drawing.Size(23, 30);
            this.redoToolStripButton.Text = "Redo";
            this.redoToolStripButton.Click += new System.EventHandler(this.redoToolStripButton_Click);
            // 
            // MercalliToolbar
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.toolStrip);
            this.Name = "MercalliToolbar";
            this.Size = new System.Drawing.Size(150, 33);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#region Component

		[ SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode") ]
		public
		void BeginInit()
		{
			// Until EndInit, the Service and ShowUndoButtons setters only store their values, so
			// the order in which the designer assigns them does not matter.
			Initialized = false;
		}

		[ SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode") ]
		public
		void EndInit()
		{
			Initialized = true;

			// Visibility is computed here, in the designer constructor and when
			// ShowUndoButtons or Service changes.
			UpdateLayout();

			if(!DesignMode && !Medulla.IsInDesigner)
			{
				OnLocalize();

				// The same conditions as UpdateLayout's visibility test, so enabled states are
				// read only when a service exists and the buttons can be shown.
				if(ShowUndoButtons == true && Service != null)
				{
					// Enabled states are read once here, and after that only when UndoableChanged
					// fires.
					UpdateUndoState();
				}
			}
		}

		#endregion
		#region Localization

		void OnLocalize()
		{
			// localize  tooltips
			undoToolStripButton.ToolTipText = Localize.ToolTip_Undo_BAB90D684CE949949B21F4263B6E5269;
			redoToolStripButton.ToolTipText = Localize.ToolTip_Redo_1A518E004463414B8F589A0CD6073FF1;
		}

		#endregion
		#region Properties

		[Category("Linking")]
        [DefaultValue(typeof(MercalliMediaServiceComponent), "null")]
		public 
		MercalliMediaServiceComponent
					Service
		{
			[DebuggerStepThrough]
			get
			{
				return mService;
			}
			set
			{
				// Assigning the same instance does nothing, so the handler is never attached twice
				// to one service.
				if(mService != value)
				{
					if(mService != null)
					{
						mService.UndoableChanged			-= mService_UndoableChanged;
					}

					mService = value;

					if(mService != null)
					{
						mService.UndoableChanged			+= mService_UndoableChanged;
					}

					// Only visibility is refreshed here. The enabled states change on the next
					// UndoableChanged or in EndInit.
					if(Initialized)
					{
						UpdateLayout();
					}
				}
			}
		}

		void mService_UndoableChanged(object sender, EventArgs e)
		{
			// UpdateUndoState reads the service, so events are ignored before EndInit, while the
			// buttons are hidden, and in the designer.
			if(Initialized && ShowUndoButtons && !DesignMode && !Medulla.IsInDesigner)
			{
				UpdateUndoState();
			}
		}

		[ SuppressMessage("Microsoft.Design", "CA1307:SpecifyStringComparison", MessageId="System.String.Compare(System.String,System.String,System.Boolean)") ]
		void UpdateLayout()
		{
			// Both buttons stay hidden without a service, so the click handlers run only when
			// Service is set.
			undoToolStripButton.Visible		= ShowUndoButtons && (Service != null);
			redoToolStripButton.Visible		= ShowUndoButtons && (Service != null);
		}


		[ SuppressMessage("Microsoft.Design", "CA1307:SpecifyStringComparison", MessageId="System.String.Compare(System.String,System.String,System.Boolean)") ]
		void UpdateUndoState()
		{
			// Service must be set. The callers only reach this after EndInit with undo buttons
			// shown.
			undoToolStripButton.Enabled 				= Service.UndoEnabled;
			redoToolStripButton.Enabled 				= Service.RedoEnabled;
		}

		[Category("Config")]	
		[DefaultValue(false)]
		public
		bool				ShowUndoButtons
		{
			[DebuggerStepThrough]
			get
			{
				return mShowUndoButtons;
			}
			set
			{
				// Same pattern as Service: layout is recomputed only after initialization and only
				// on a real change.
				if(mShowUndoButtons != value)
				{
					mShowUndoButtons = value;

					if(Initialized)
					{
						UpdateLayout();
					}
				}
			}
		}

		#endregion
		#region Event handler MenuBar

		void undoToolStripButton_Click(object sender, EventArgs e)
		{
			// Service is not null here, because the buttons are visible only while it is set.
			Service.Undo();
		}

		void redoToolStripButton_Click(object sender, EventArgs e)
		{
			Service.Redo();
		}

		#endregion

		#region Variables

		/// <summary>
		/// Starts true, so a toolbar created in code without BeginInit and EndInit updates its
		/// buttons as soon as properties are set.
		/// </summary>
		Boolean				Initialized							= true;

        private IContainer components;
        private System.Windows.Forms.ToolStrip toolStrip;
        private MercalliMediaServiceComponent	mService;
        private ToolStripButton undoToolStripButton;
        private ToolStripButton redoToolStripButton;

        /// <summary>
        /// Defaults to false, matching DefaultValue, so both buttons stay hidden unless this is
        /// turned on.
        /// </summary>
        private Boolean mShowUndoButtons;

		#endregion
	}
}
