/*
 * Shows three file counts in a two-column table: clips in the source bin, clips still to be
 * transcoded, and clips that are ready. The counts come from two service components and a clip
 * collection. Setting MediaTranscodeService hooks its count and clip-collection events and may
 * adopt its SourceClips, whose Modifiled event is hooked in turn. The count and Modifiled handlers
 * call UpdateValues, which reads all three sources and rewrites the labels. Between BeginInit and
 * EndInit these refreshes are suppressed, and EndInit does one catch-up refresh. Disposal clears
 * all three properties so no handler outlives the control.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.pSystemClr.ContainerClr;

namespace melveLia.MercalliUI
{
	public class ExportInformationControl
		: UserControl
		, ISupportInitialize
	{
		#region Fields

		private IContainer components;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel mediaBinLabel;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel mediaBinText;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel needExportLabel;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel needExportText;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel readyMediaLabel;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel readyMediaText;
		private Boolean Disposing;
		MediaExportBinServiceComponent mMediaExportBinService;
		MediaTranscodeServiceComponent mMediaTranscodeService;
		/// <summary>
		/// This is usually the transcode service's SourceClips, and its Count is the base for the
		/// ready figure.
		/// </summary>
		IMediaClipCollection mSourceClips;

		#endregion Fields

		#region Constructor and Destructor

		/// <summary>
		/// PrvDispose runs only on a managed dispose and before the designer components are
		/// released.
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
			this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.mediaBinLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.mediaBinText = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.needExportLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.needExportText = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.readyMediaLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.readyMediaText = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.tableLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel
			// 
			this.tableLayoutPanel.AutoSize = true;
			this.tableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
			this.tableLayoutPanel.ColumnCount = 2;
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel.Controls.Add(this.mediaBinLabel, 0, 0);
			this.tableLayoutPanel.Controls.Add(this.mediaBinText, 1, 0);
			this.tableLayoutPanel.Controls.Add(this.needExportLabel, 0, 1);
			this.tableLayoutPanel.Controls.Add(this.needExportText, 1, 1);
			this.tableLayoutPanel.Controls.Add(this.readyMediaLabel, 0, 2);
			this.tableLayoutPanel.Controls.Add(this.readyMediaText, 1, 2);
			this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			this.tableLayoutPanel.RowCount = 3;
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel.Size = new System.Drawing.Size(521, 383);
			this.tableLayoutPanel.TabIndex = 0;
			// 
			// mediaBinLabel
			// 
			this.mediaBinLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
			this.mediaBinLabel.Location = new System.Drawing.Point(1, 1);
			this.mediaBinLabel.Margin = new System.Windows.Forms.Padding(1);
			this.mediaBinLabel.Name = "mediaBinLabel";
			this.mediaBinLabel.Size = new System.Drawing.Size(45, 19);
			this.mediaBinLabel.TabIndex = 0;
			this.mediaBinLabel.Values.Text = "Media:";
			// 
			// mediaBinText
			// 
			this.mediaBinText.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
			this.mediaBinText.Location = new System.Drawing.Point(65, 1);
			this.mediaBinText.Margin = new System.Windows.Forms.Padding(1);
			this.mediaBinText.Name = "mediaBinText";
			this.mediaBinText.Size = new System.Drawing.Size(15, 19);
			this.mediaBinText.TabIndex = 1;
			this.mediaBinText.Values.Text = "-";
			// 
			// needExportLabel
			// 
			this.needExportLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
			this.needExportLabel.Location = new System.Drawing.Point(1, 22);
			this.needExportLabel.Margin = new System.Windows.Forms.Padding(1);
			this.needExportLabel.Name = "needExportLabel";
			this.needExportLabel.Size = new System.Drawing.Size(62, 19);
			this.needExportLabel.TabIndex = 2;
			this.needExportLabel.Values.Text = "To Export:";
			// 
			// needExportText
			// 
			this.needExportText.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
			this.needExportText.Location = new System.Drawing.Point(65, 22);
			this.needExportText.Margin = new System.Windows.Forms.Padding(1);
			this.needExportText.Name = "needExportText";
			this.needExportText.Size = new System.Drawing.Size(15, 19);
			this.needExportText.TabIndex = 3;
			this.needExportText.Values.Text = "-";
			// 
			// readyMediaLabel
			// 
			this.readyMediaLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
			this.readyMediaLabel.Location = new System.Drawing.Point(1, 43);
			this.readyMediaLabel.Margin = new System.Windows.Forms.Padding(1);
			this.readyMediaLabel.Name = "readyMediaLabel";
			this.readyMediaLabel.Size = new System.Drawing.Size(44, 19);
			this.readyMediaLabel.TabIndex = 4;
			this.readyMediaLabel.Values.Text = "Ready:";
			// 
			// readyMediaText
			// 
			this.readyMediaText.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
			this.readyMediaText.Location = new System.Drawing.Point(65, 43);
			this.readyMediaText.Margin = new System.Windows.Forms.Padding(1);
			this.readyMediaText.Name = "readyMediaText";
			this.readyMediaText.Size = new System.Drawing.Size(15, 19);
			this.readyMediaText.TabIndex = 5;
			this.readyMediaText.Values.Text = "-";
			// 
			// ExportInformationControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.tableLayoutPanel);
			this.Name = "ExportInformationControl";
			this.Size = new System.Drawing.Size(521, 383);
			this.tableLayoutPanel.ResumeLayout(false);
			this.tableLayoutPanel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		public ExportInformationControl()
		{
			InitializeComponent();
			// The designer's fixed English captions are replaced here with localized titles, each
			// followed by a colon.
			this.mediaBinLabel.Values.Text = Localize.Title_TotalMedia_9BBAC40E1E4D474D9A0E946A822E0193 + ":";
			this.needExportLabel.Values.Text = Localize.Title_MediaToCreate_BCE89A72268840008CBCD4333DB986AE + ":";
			this.readyMediaLabel.Values.Text = Localize.Title_ReadyMedia_ACD4F80A66FA4C7CAC53A00959018E32 + ":";
		}

		void PrvDispose()
		{
			// The properties are cleared below to unhook every event subscription before the base
			// dispose.
			Disposing = true;

			MediaExportBinService = null;
			MediaTranscodeService = null;
			SourceClips = null;
		}

		#endregion Private Methods

		// ISupportInitialize

		#region ISupportInitialize
		private Boolean Initialized = true;

		/// <summary>
		/// While Initialized is false, the setters and event handlers skip UpdateValues, so a batch
		/// of property assignments does not refresh the labels repeatedly.
		/// </summary>
		public void BeginInit()
		{
			Initialized = false;
		}

		public void EndInit()
		{
			Initialized = true;
			if (!DesignMode)
			{
				UpdateValues();
			}
		}

		#endregion ISupportInitialize

		// Public

		#region Public

		#region Public Properties

		[DefaultValue(typeof(MediaExportBinServiceComponent), "null")]
		[Category("Linking")]
		public MediaExportBinServiceComponent MediaExportBinService
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return mMediaExportBinService;
			}

			set
			{
				if (mMediaExportBinService != value)
				{
					// There are no events on this service, so the counts refresh only when it is
					// reassigned or another source triggers UpdateValues.
					mMediaExportBinService = value;

					if (Initialized && !DesignMode)
					{
						UpdateValues();
					}
				}
			}
		}

		[Category("Linking")]
		[DefaultValue(typeof(MediaTranscodeServiceComponent), "null")]
		public MediaTranscodeServiceComponent MediaTranscodeService
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return mMediaTranscodeService;
			}

			set
			{
				// The order matters: the old service's clips and events are detached before the
				// new service is stored, so the clip comparison is made against the outgoing
				// service.
				if (mMediaTranscodeService != value)
				{
					if (mMediaTranscodeService != null)
					{
						// The clip collection is dropped only if it came from the outgoing
						// service. A collection set from elsewhere is kept.
						if (mMediaTranscodeService.SourceClips == SourceClips)
						{
							SourceClips = null;
						}

						mMediaTranscodeService.TranscodeRequiredClipCountChanged -= mMediaTranscodeService_TranscodeRequiredClipCountChanged;
						mMediaTranscodeService.SourceClipsChanged -= mMediaTranscodeService_SourceClipsChanged;
					}
					mMediaTranscodeService = value;
					if (mMediaTranscodeService != null)
					{
						// The new service's clips are adopted only when none are tracked yet.
						if (SourceClips == null)
						{
							SourceClips = mMediaTranscodeService.SourceClips;
						}
						mMediaTranscodeService.TranscodeRequiredClipCountChanged += mMediaTranscodeService_TranscodeRequiredClipCountChanged;
						mMediaTranscodeService.SourceClipsChanged += mMediaTranscodeService_SourceClipsChanged;
					}
					// The refresh runs after both the unhooking and the hooking, so the counts
					// reflect the new service, or zeros when it is null.
					if (Initialized && !DesignMode)
					{
						UpdateValues();
					}
				}
			}
		}

		/// <summary>
		/// The SourceClips setter does no refresh of its own, so the labels change on the next
		/// count or Modifiled event, or on an explicit UpdateValues.
		/// </summary>
		void mMediaTranscodeService_SourceClipsChanged(object sender, EventArgs e)
		{
			// This goes through the property so the Modifiled handler moves to the new collection.
			SourceClips = mMediaTranscodeService.SourceClips;
		}

		void mMediaTranscodeService_TranscodeRequiredClipCountChanged(object sender, EventArgs e)
		{
			if (Initialized && !DesignMode)
			{
				UpdateValues();
			}
		}

		/// <summary>
		/// This property is private and is set only from within this class.
		/// </summary>
		IMediaClipCollection SourceClips
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return mSourceClips;
			}

			// The collection's Modifiled event is hooked and unhooked here, so assigning null
			// detaches it.
			set
			{
				if (mSourceClips != value)
				{
					if (mSourceClips != null)
					{
						mSourceClips.Modifiled -= mSourceClips_Modifiled;
					}
					mSourceClips = value;
					if (mSourceClips != null)
					{
						mSourceClips.Modifiled += mSourceClips_Modifiled;
					}
				}
			}
		}

		void mSourceClips_Modifiled(object sender, EventArgs e)
		{
			if (Initialized && !DesignMode)
			{
				UpdateValues();
			}
		}

		#endregion Public Properties

		#region Public Methods

		String NumFilesText(Int32 cnt)
		{
			// Zero and negative counts both show "-". For example, 1 gives "1 " plus the singular
			// word and 3 gives "3 " plus the plural.
			if (cnt <= 0)
			{
				return "-";
			}
			else
			{
				// Only an exact count of 1 takes the singular word.
				return cnt.ToString() + " " + (cnt == 1 ? Localize.Standard_File_0C425A44CFE648869E04074431CCF19E : Localize.Standard_Files_743DB78C3F994DCE91AF3F2D7D4D6C89);
			}
		}

		/// <summary>
		/// All three counts start at 0 and stay there when their source is missing, which
		/// NumFilesText shows as "-". For example, with 10 source clips and a required count of 4,
		/// the labels read 10, 4 and 6 files.
		/// </summary>
		public void UpdateValues()
		{
			Int32 totalFiles = 0;

			Int32 readyMedia = 0;
			Int32 needExport = 0;
			// The transcode service's bin takes priority, and the export bin is used only when the
			// transcode bin is unavailable.
			if (MediaTranscodeService != null && MediaTranscodeService.SourceMediaBin != null && MediaTranscodeService.SourceMediaBin.BinClips != null)
			{
				totalFiles = MediaTranscodeService.SourceMediaBin.BinClips.Count;
			}
			else
				if (MediaExportBinService != null && MediaExportBinService.SourceMediaBin != null && MediaExportBinService.SourceMediaBin.BinClips != null)
				{
					totalFiles = MediaExportBinService.SourceMediaBin.BinClips.Count;
				}

			if (MediaTranscodeService != null)
			{
				// Without a transcode service nothing is subtracted, so every source clip counts
				// as ready.
				needExport = MediaTranscodeService.TranscodeRequiredClipCount;
			}
			if (SourceClips != null)
			{
				// This can go negative if the required count exceeds the clip count. NumFilesText
				// then shows "-" as for zero.
				readyMedia = SourceClips.Count - needExport;
			}

			// The labels are rewritten in full on each call, so repeated calls are harmless.
			this.mediaBinText.Text = NumFilesText(totalFiles);
			this.needExportText.Text = NumFilesText(needExport);
			this.readyMediaText.Text = NumFilesText(readyMedia);
		}

		#endregion Public Methods

		#endregion Public
	}
}
