/*
 * Shows the progress of a media transcode or analysis job in a small dialog and lets the user ask
 * for a stop. The form subscribes to the service set through MediaTranscodeService. Its
 * StatusChanged event refreshes clip names, bars, the cancel button and bar visibility, while
 * ProgressChanged refreshes only the bars, the title and the remaining-time label. Display values
 * are read back from the service on each event, and only the time estimate and its five-second
 * throttle are kept here. Load runs every update once and decides which output rows are shown.
 * Closing during Processing becomes a Stop request, and disposing the form detaches it from the
 * service.
 */
namespace melveLia.MercalliUI
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.ComponentModel;
	using melveLia.MedullaClr;
	using melveLia.MedullaClr.MediaClr;
	using melveLia.MedullaClr.MediaClr.Service;
	using melveLia.MedullaClr.MediaClr.FormControls;

	/// <summary>
	/// Transcode form displays the current progress of a transcode process and allows the user to stop or cancel it.
	/// </summary>
	public class FormTranscode : ComponentFactory.Krypton.Toolkit.KryptonForm, IMediaTranscodeProgressForm
	{
		/// <summary>
		/// Receives the total fraction and a timestamp on each Processing update in UpdateProgress.
		/// Its AverageSpeed, in fraction per second, drives the remaining-time estimate.
		/// </summary>
		private melveLia.pMathClr.IEstimateProgress EstimateProgress = null;
		/// <summary>
		/// Clock value in seconds, from PerformanceTime, of the last remaining-time label decision.
		/// UpdateProgress compares against it to limit label changes to one every five seconds.
		/// </summary>
		private double LastRemainingTime = 0d;

		/// <summary>
		/// Transcode form constructor.
		/// </summary>
		public FormTranscode()
		{
			// The designer controls must exist before the localized captions below are written
			// into them.
			InitializeComponent();

			EstimateProgress = new melveLia.pMathClr.SimpleEstimateProgress();
			// Starting five seconds ahead delays the first remaining-time text until about ten
			// seconds have passed, since line 208 needs the clock to be five seconds past this
			// value. With a start at 100 s, this holds 105 and the label can first appear at 115.
			LastRemainingTime = melveLia.pSystemClr.Performence.PerformanceTime() + 5d;

			fileNameLabel.Values.Text = Localize.Status_Name_74E685E5FD30470B8B4C37CFDF601CBD + ":";
			pathLabel.Values.Text = Localize.Status_Folder_F10E4751974C49B2A8B89C7C1120799A + ":";
			this.sourceLabel.Text = Localize.Standard_SourcePath_864554D982ED43E29C9E59A50A1622C5 + ":";
			this.rangeLabel.Text = Localize.Standard_Range_F2815D6D5BC14CF6A42808DADEDFBBEB + ":";
			this.cancelButton.Values.Text = Localize.Button_Cancel_689B830B3168400789A26FCD30F786E5;
		}

		/// <summary>
		/// Unlinks the media transcode service from this form.
		/// </summary>
		private void PrvDispose()
		{
			// Going through the property setter detaches the event handlers.
			MediaTranscodeService = null;
		}

		/// <summary>
		/// The media service providing progress informations.
		/// </summary>
		[Category("Linking"), DefaultValue(typeof(MediaTranscodeServiceComponent), "null")]
 		public MediaTranscodeServiceComponent MediaTranscodeService
		{
			// Only the getter is marked, so stepping in the debugger still enters the setter,
			// where handlers are attached and detached.
			[System.Diagnostics.DebuggerStepThrough()]
			get { return mMediaTranscodeService; }
			set
			{
				// Assigning the same service again is ignored, so handlers are never attached
				// twice.
				if ( mMediaTranscodeService != value )
				{
					// Handlers are removed from the old service before the swap. Otherwise it
					// would keep calling into this form and keep it alive.
					if ( mMediaTranscodeService != null )
					{
						mMediaTranscodeService.ProgressChanged -= new EventHandler( mMediaTranscodeService_ProgressChanged );
						mMediaTranscodeService.StatusChanged -= new EventHandler( mMediaTranscodeService_StatusChanged );
					}
					mMediaTranscodeService = value;
					if ( mMediaTranscodeService != null )
					{
						mMediaTranscodeService.ProgressChanged += new EventHandler( mMediaTranscodeService_ProgressChanged );
						mMediaTranscodeService.StatusChanged += new EventHandler( mMediaTranscodeService_StatusChanged );
					}
				}
			}
		}
		/// <summary>
		/// Backing field. It should change only through the property so that event subscriptions
		/// always follow the current service.
		/// </summary>
		private MediaTranscodeServiceComponent mMediaTranscodeService = null;

		/// <summary>
		/// A status change can alter the clip, the buttons and the bar layout, so every part is
		/// refreshed. A progress change refreshes only the bars.
		/// </summary>
		private void mMediaTranscodeService_StatusChanged(object sender, EventArgs e)
		{
			UpdateFileName();
			UpdateProgress();
			UpdateCancelButton();
			UpdateProgressType();
		}

		/// <summary>
		/// Progress events arrive more often than status events, so only the progress display is
		/// recomputed here.
		/// </summary>
		private void mMediaTranscodeService_ProgressChanged(object sender, EventArgs e)
		{
			UpdateProgress();
		}

		/// <summary>
		/// Explicit interface member that calls base.Close, so FormClosing still runs. While the
		/// service is Processing, that handler turns the close into a Stop request and keeps the
		/// form open.
		/// </summary>
		void IMediaTranscodeProgressForm.Close()
		{
			base.Close();
		}

		public void Show(Form parentForm)
		{
			// The cast picks Form.Show(IWin32Window). Without it, this call would resolve to this
			// same Show(Form) method and recurse.
			Show(parentForm as IWin32Window); // isn't redundant
		}

		/// <summary>
		/// Fills the source, range, output name, folder and profile rows from the service's current
		/// source and target clips. Nothing happens when no service is linked.
		/// </summary>
		private void UpdateFileName()
		{
			if ( MediaTranscodeService != null )
			{
				// With no target clip, the names are cleared. The range and profile keep their
				// last text.
				if ( MediaTranscodeService.CurrentTranscodingTargetClip == null )
				{
					filenameText.Text = "";
					pathText.Text = "";
					this.sourceText.Text = "";
				}
				else
				{
					MediaClip sourceClip = MediaTranscodeService.CurrentTranscodingSourceClip;
					MediaClip clip = MediaTranscodeService.CurrentTranscodingTargetClip;

					this.sourceText.Text = System.IO.Path.GetFileName( sourceClip.FileName );
					// The range shows the source clip's cut-in and cut-out as SMPTE time-code text
					// joined by " - ".
					this.rangeText.Text = MedullaMedia.SmpteTimeCodeTextFrom( sourceClip.CutInTimeCode ) + " - " + MedullaMedia.SmpteTimeCodeTextFrom( sourceClip.CutOutTimeCode );

					// Output name, folder and profile are only filled when a file is written.
					// Otherwise those rows are hidden in Load.
					if ( MediaTranscodeService.WriteOutputFile )
					{
						filenameText.Text = System.IO.Path.GetFileName( clip.FileName );
						pathText.Text = System.IO.Path.GetDirectoryName( clip.FileName );
						this.profileText.Text = MediaTranscodeServiceComponent.EncodeProfileText( MediaTranscodeService.Profile );
					}
				}
				// Refresh repaints at once instead of waiting for the next paint message.
				filenameText.Refresh();
				pathText.Refresh();
			}
		}

		/// <summary>
		/// Shows the two bars and the processing-type label only while Processing. Any processing
		/// type other than the two listed leaves the label empty.
		/// </summary>
		private void UpdateProgressType()
		{
			if ( MediaTranscodeService != null )
			{
				MediaTranscodeServiceComponent.ProcessStatus status = MediaTranscodeService.CurrentStatus;
				switch ( status )
				{
					case MediaTranscodeServiceComponent.ProcessStatus.Processing:
						{
							localProgressBar.Visible = true;
							totalProgressBar.Visible = true;
							processingTypeLabel.Visible = true;

							MediaTranscodeServiceComponent.ProcessingType type = MediaTranscodeService.CurrentProcessingType;
							switch ( type )
							{
								case MediaTranscodeServiceComponent.ProcessingType.ExportConvert:
									processingTypeLabel.Text = Localize.Status_ExportMedia_3B622E3FB8734652BFFB2BAFD69EACDA;
									break;
								case MediaTranscodeServiceComponent.ProcessingType.VideoAnalyzing:
									processingTypeLabel.Text = Localize.Status_VideoAnalyzing_BDEC8EF99B7C4C53A760944491AE002B;
									break;
								default:
									processingTypeLabel.Text = "";
									break;
							}
						}
						break;
					default:
						{
							// Outside Processing, the bars are hidden and the total bar is put
							// back to Marquee, so it does not show a stale value when it
							// reappears.
							totalProgressBar.Style = ProgressBarStyle.Marquee;
							localProgressBar.Visible = false;
							totalProgressBar.Visible = false;
							processingTypeLabel.Visible = false;
						}
						break;
				}
				totalProgressBar.Refresh();
				localProgressBar.Refresh();
			}
		}

		/// <summary>
		/// Update pregress bars and progress related information.
		/// </summary>
		private void UpdateProgress()
		{
			if ( MediaTranscodeService != null )
			{
				MediaTranscodeServiceComponent.ProcessStatus status = MediaTranscodeService.CurrentStatus;
				switch ( status )
				{
					case MediaTranscodeServiceComponent.ProcessStatus.Processing:
						{
							// The clock is read once, so the estimate and the five-second throttle
							// below use the same instant.
							double time = pSystemClr.Performence.PerformanceTime();

							float progressTotal = MediaTranscodeService.ProgressTotal;
							int progressCurrent = MediaTranscodeService.ProgressCurrentClipNumber;
							int progressClipCount = MediaTranscodeService.ProgressTotalClipCount;

							// The bar switches back to Blocks because the other branches leave it
							// in Marquee.
							totalProgressBar.Style = ProgressBarStyle.Blocks;
							// ProgressTotal must stay within 0..1 or the bar rejects the value.
							// For example, 0.4235 * 1000 truncates to 423.
							totalProgressBar.Value = (int)(progressTotal * totalProgressBar.Maximum);

							localProgressBar.Style = ProgressBarStyle.Blocks;
							// This uses the total bar's Maximum. Both bars have Maximum 1000, so a
							// local progress of 0.25 gives 250 on either bar.
							localProgressBar.Value = (int)(MediaTranscodeService.ProgressLocal * totalProgressBar.Maximum);

							string modeText = MediaTranscodeService.WriteOutputFile ? Localize.Title_ExportMedia_727B66BDE3A840EDBB4D7055384B8828 : Localize.Title_VideoAnalyzing_E5224847DA5A48ECA30B1EC4632B065B;
							// For example, a total of 0.4235 on clip 3 of 7 gives "42.35% (3/7) -
							// " followed by the mode title.
							this.Text = String.Format( "{0:0.00}% ({1}/{2}) - {3}", progressTotal * 100f, progressCurrent, progressClipCount, modeText );

							EstimateProgress.Update( progressTotal, time );
							double averageSpeed = EstimateProgress.AverageSpeed;

							double remainingTime = -1d;
							if ( averageSpeed > 0d )
							{
								// Remaining time is the unfinished fraction divided by the speed
								// in fraction per second. For example, at 0.4 done and 0.01 per
								// second, (1 - 0.4) / 0.01 = 60 seconds. The value stays -1 while
								// no speed is known.
								remainingTime = (1d - progressTotal) / averageSpeed;
							}

							// The remaining-time label changes at most once every five seconds, so
							// the estimate does not flicker on every progress event.
							if ( time - this.LastRemainingTime >= 5d )
							{
								// The timestamp moves even when the label ends up hidden, so a
								// hidden label also waits five seconds before it can reappear.
								this.LastRemainingTime = time;

								// This covers both an unknown estimate (-1) and the last 15
								// seconds. In those cases the label is hidden instead of showing a
								// tiny or meaningless time.
								if ( remainingTime <= 15d )
								{
									bottomLabel.Visible = false;
								}
								else
								{
									string remainingTimeText = MedullaMedia.HumanDurationTimeText( remainingTime, null, Localize.Standard_Seconds_C718CD2A854F43A689D0C847F44950FF, null, Localize.Standard_Minutes_C09C9A72463E4725A42FA55CE5E27C67, null, Localize.Standard_Hours_721F3497ADE44A7AB3523B88CE4054CD );
									bottomLabel.Text = Localize.Status_RemainingTime_26BE07F9EC80487997C2DFC962FCA645 + ": " +  remainingTimeText;
									bottomLabel.Visible = true;
								}
							}
						}
						break;
					default:
						{
							// Outside Processing, the title loses its percentage and the
							// remaining-time label is hidden, so no stale estimate stays on
							// screen.
							totalProgressBar.Style = ProgressBarStyle.Marquee;

							this.Text = Localize.Title_ExportMedia_727B66BDE3A840EDBB4D7055384B8828;
							bottomLabel.Visible = false;
						}
						break;
				}
				totalProgressBar.Refresh();
				localProgressBar.Refresh();
			}
		}

		/// <summary>
		/// The cancel button is enabled only while Processing, the same condition under which
		/// cancelButton_Click and FormClosing ask the service to stop.
		/// </summary>
		private void UpdateCancelButton()
		{
			if ( MediaTranscodeService != null )
			{
				MediaTranscodeServiceComponent.ProcessStatus status = MediaTranscodeService.CurrentStatus;
				switch ( status )
				{
					case MediaTranscodeServiceComponent.ProcessStatus.Processing:
						{
							cancelButton.Enabled = true;
						}
						break;
					default:
						{
							cancelButton.Enabled = false;
						}
						break;
				}
				cancelButton.Refresh();
			}
		}

		/// <summary>
		/// Centers the form over its owner and does nothing when Owner is not a Form. For example,
		/// an owner at X 100 and 800 wide with this form 460 wide gives 100 + (800 - 460) / 2 =
		/// 270. An owner at X 0 and 300 wide gives -80, which is clamped to 0.
		/// </summary>
		private void CenterOnOwner()
		{
			Form ownerForm = Owner as Form;
			if ( ownerForm != null )
			{
				int x,y;
				x = ownerForm.Location.X + ((ownerForm.Size.Width - this.Size.Width) / 2);
				y = Owner.Location.Y + ((Owner.Size.Height - this.Size.Height) / 2);

				// Clamping at zero keeps the title bar reachable when the owner is smaller than
				// this form or sits near the left or top edge.
				if ( x < 0 ) x = 0;
				if ( y < 0 ) y = 0;

				this.Location = new Point( x, y );
			}
		}

		/// <summary>
		/// The service must be assigned before the form loads. Otherwise every update does nothing,
		/// the rows keep their designer visibility and the title stays at its designer text.
		/// </summary>
		private void FormTranscode_Load(object sender, EventArgs e)
		{
			// In the designer there is no service or owner, so all runtime setup is skipped.
			if ( !DesignMode )
			{
				// Centering runs before the updates, because Owner is already set by Show(Form)
				// when Load fires.
				CenterOnOwner();

				// Load runs every update once, so the form is correct before the first service
				// event arrives.
				UpdateProgressType();
				UpdateFileName();
				UpdateProgress();
				UpdateCancelButton();

				if ( MediaTranscodeService != null )
				{
					// Row visibility is decided only once here. A later change of WriteOutputFile
					// does not show or hide these rows.
					filenameText.Visible = MediaTranscodeService.WriteOutputFile;
					// The five rows all copy filenameText's visibility, so name, folder and
					// profile are shown or hidden together.
					fileNameLabel.Visible = filenameText.Visible;
					pathText.Visible = filenameText.Visible;
					pathLabel.Visible = filenameText.Visible;
					profileLabel.Visible = filenameText.Visible;
					profileText.Visible = filenameText.Visible;

					if ( MediaTranscodeService.WriteOutputFile )
						this.Text = Localize.Title_ExportMedia_727B66BDE3A840EDBB4D7055384B8828;
					else
						this.Text = Localize.Title_VideoAnalyzing_E5224847DA5A48ECA30B1EC4632B065B;
				}
			}
		}

		/// <summary>
		/// The click only requests Stop. The form stays open until the service leaves Processing
		/// and the form is closed again.
		/// </summary>
		private void cancelButton_Click(object sender, EventArgs e)
		{
			MedullaClr.Medulla.VerboseEvent( "FormTranscode::cancelButton_Click" );
			if ( MediaTranscodeService != null )
			{
				// Stop is only requested while Processing, so a late click after the job ends does
				// nothing.
				if ( MediaTranscodeService.CurrentStatus == MediaTranscodeServiceComponent.ProcessStatus.Processing )
				{
					MediaTranscodeService.Stop();
				}
			}
		}

		/// <summary>
		/// The window has no control box, so this handler mostly meets closes that come from code,
		/// such as the interface Close.
		/// </summary>
		private void FormAnalyze_FormClosing(object sender, FormClosingEventArgs e)
		{
			MedullaClr.Medulla.VerboseEvent( "FormTranscode::FormAnalyze_FormClosing" );
			if ( MediaTranscodeService != null )
			{
				// The Stop request is only sent during Processing, so closing an idle form is
				// never blocked.
				if ( MediaTranscodeService.CurrentStatus == MediaTranscodeServiceComponent.ProcessStatus.Processing )
				{
					MediaTranscodeService.Stop();
					// While a job runs, closing only requests Stop and keeps the form open.
					// Another Close is needed after the status leaves Processing.
					e.Cancel = true;
				}
			}
		}

		#region Window Est.-Dispose
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Handlers are detached first. A service that outlives the form then no longer raises
			// events into disposed controls.
			if ( disposing )
				PrvDispose();
			if ( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Builds the layout. Both progress bars get Maximum 1000, which the scaling in
		/// UpdateProgress relies on. Table rows 0 to 4 hold name, folder, source, range and
		/// profile, with captions in column 0 and values in column 1, and Load hides rows 0, 1 and
		/// 4 when no output file is written. Load, FormClosing and the cancel click are wired here
		/// too.
		/// </summary>
		private void InitializeComponent() {
			this.contentPanel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
			this.processingTypeLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.localProgressBar = new System.Windows.Forms.ProgressBar();
			this.totalProgressBar = new System.Windows.Forms.ProgressBar();
			this.infoGroup = new ComponentFactory.Krypton.Toolkit.KryptonGroup();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.fileNameLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.filenameText = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.pathLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.pathText = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.sourceLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.sourceText = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.rangeLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.rangeText = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.cancelButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.bottomPanel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
			this.bottomLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.profileLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.profileText = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			((System.ComponentModel.ISupportInitialize)(this.contentPanel)).BeginInit();
			this.contentPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.infoGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.infoGroup.Panel)).BeginInit();
			this.infoGroup.Panel.SuspendLayout();
			this.infoGroup.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).BeginInit();
			this.bottomPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// contentPanel
			// 
			this.contentPanel.Controls.Add(this.processingTypeLabel);
			this.contentPanel.Controls.Add(this.localProgressBar);
			this.contentPanel.Controls.Add(this.totalProgressBar);
			this.contentPanel.Controls.Add(this.infoGroup);
			this.contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.contentPanel.Location = new System.Drawing.Point(0, 0);
			this.contentPanel.Name = "contentPanel";
			this.contentPanel.Size = new System.Drawing.Size(448, 193);
			this.contentPanel.TabIndex = 0;
			// 
			// processingTypeLabel
			// 
			this.processingTypeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.processingTypeLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.RedHelpLabel;
			this.processingTypeLabel.Location = new System.Drawing.Point(13, 134);
			this.processingTypeLabel.Name = "processingTypeLabel";
			this.processingTypeLabel.Size = new System.Drawing.Size(33, 19);
			this.processingTypeLabel.TabIndex = 7;
			this.processingTypeLabel.Values.Text = "type";
			// 
			// localProgressBar
			// 
			this.localProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
			this.localProgressBar.Location = new System.Drawing.Point(13, 157);
			this.localProgressBar.Maximum = 1000;
			this.localProgressBar.Name = "localProgressBar";
			this.localProgressBar.Size = new System.Drawing.Size(423, 8);
			this.localProgressBar.TabIndex = 6;
			// 
			// totalProgressBar
			// 
			this.totalProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
			this.totalProgressBar.Location = new System.Drawing.Point(13, 175);
			this.totalProgressBar.Maximum = 1000;
			this.totalProgressBar.Name = "totalProgressBar";
			this.totalProgressBar.Size = new System.Drawing.Size(423, 12);
			this.totalProgressBar.TabIndex = 5;
			// 
			// infoGroup
			// 
			this.infoGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.infoGroup.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
			this.infoGroup.Location = new System.Drawing.Point(12, 12);
			this.infoGroup.Name = "infoGroup";
			// 
			// infoGroup.Panel
			// 
			this.infoGroup.Panel.Controls.Add(this.tableLayoutPanel1);
			this.infoGroup.Size = new System.Drawing.Size(424, 109);
			this.infoGroup.TabIndex = 4;
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.AutoSize = true;
			this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.fileNameLabel, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.filenameText, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.pathLabel, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.pathText, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.sourceLabel, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.sourceText, 1, 2);
			this.tableLayoutPanel1.Controls.Add(this.rangeLabel, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.rangeText, 1, 3);
			this.tableLayoutPanel1.Controls.Add(this.profileLabel, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this.profileText, 1, 4);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 6;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.Size = new System.Drawing.Size(422, 107);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// fileNameLabel
			// 
			this.fileNameLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.RedHelpLabel;
			this.fileNameLabel.Location = new System.Drawing.Point(1, 1);
			this.fileNameLabel.Margin = new System.Windows.Forms.Padding(1);
			this.fileNameLabel.Name = "fileNameLabel";
			this.fileNameLabel.Size = new System.Drawing.Size(44, 19);
			this.fileNameLabel.TabIndex = 0;
			this.fileNameLabel.Values.Text = "Name:";
			// 
			// filenameText
			// 
			this.filenameText.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.RedHelpLabel;
			this.filenameText.Location = new System.Drawing.Point(51, 1);
			this.filenameText.Margin = new System.Windows.Forms.Padding(1);
			this.filenameText.Name = "filenameText";
			this.filenameText.Size = new System.Drawing.Size(15, 19);
			this.filenameText.TabIndex = 1;
			this.filenameText.Values.Text = "-";
			// 
			// pathLabel
			// 
			this.pathLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.RedHelpLabel;
			this.pathLabel.Location = new System.Drawing.Point(1, 22);
			this.pathLabel.Margin = new System.Windows.Forms.Padding(1);
			this.pathLabel.Name = "pathLabel";
			this.pathLabel.Size = new System.Drawing.Size(45, 19);
			this.pathLabel.TabIndex = 2;
			this.pathLabel.Values.Text = "Folder:";
			// 
			// pathText
			// 
			this.pathText.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.RedHelpLabel;
			this.pathText.Location = new System.Drawing.Point(51, 22);
			this.pathText.Margin = new System.Windows.Forms.Padding(1);
			this.pathText.Name = "pathText";
			this.pathText.Size = new System.Drawing.Size(15, 19);
			this.pathText.TabIndex = 3;
			this.pathText.Values.Text = "-";
			// 
			// sourceLabel
			// 
			this.sourceLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.RedHelpLabel;
			this.sourceLabel.Location = new System.Drawing.Point(1, 43);
			this.sourceLabel.Margin = new System.Windows.Forms.Padding(1);
			this.sourceLabel.Name = "sourceLabel";
			this.sourceLabel.Size = new System.Drawing.Size(48, 19);
			this.sourceLabel.TabIndex = 4;
			this.sourceLabel.Values.Text = "Source:";
			// 
			// sourceText
			// 
			this.sourceText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.sourceText.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.RedHelpLabel;
			this.sourceText.Location = new System.Drawing.Point(51, 43);
			this.sourceText.Margin = new System.Windows.Forms.Padding(1);
			this.sourceText.Name = "sourceText";
			this.sourceText.Size = new System.Drawing.Size(370, 19);
			this.sourceText.TabIndex = 5;
			this.sourceText.Values.Text = "-";
			// 
			// rangeLabel
			// 
			this.rangeLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.RedHelpLabel;
			this.rangeLabel.Location = new System.Drawing.Point(1, 64);
			this.rangeLabel.Margin = new System.Windows.Forms.Padding(1);
			this.rangeLabel.Name = "rangeLabel";
			this.rangeLabel.Size = new System.Drawing.Size(45, 19);
			this.rangeLabel.TabIndex = 6;
			this.rangeLabel.Values.Text = "Range:";
			// 
			// rangeText
			// 
			this.rangeText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rangeText.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.RedHelpLabel;
			this.rangeText.Location = new System.Drawing.Point(51, 64);
			this.rangeText.Margin = new System.Windows.Forms.Padding(1);
			this.rangeText.Name = "rangeText";
			this.rangeText.Size = new System.Drawing.Size(370, 19);
			this.rangeText.TabIndex = 7;
			this.rangeText.Values.Text = "-";
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cancelButton.AutoSize = true;
			this.cancelButton.Location = new System.Drawing.Point(326, 13);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(110, 24);
			this.cancelButton.TabIndex = 0;
			this.cancelButton.Values.Text = "Cancel";
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// bottomPanel
			// 
			this.bottomPanel.Controls.Add(this.cancelButton);
			this.bottomPanel.Controls.Add(this.bottomLabel);
			this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.bottomPanel.Location = new System.Drawing.Point(0, 193);
			this.bottomPanel.Name = "bottomPanel";
			this.bottomPanel.Size = new System.Drawing.Size(448, 49);
			this.bottomPanel.TabIndex = 5;
			// 
			// bottomLabel
			// 
			this.bottomLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.bottomLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.RedHelpLabel;
			this.bottomLabel.Location = new System.Drawing.Point(16, 44);
			this.bottomLabel.Name = "bottomLabel";
			this.bottomLabel.Size = new System.Drawing.Size(6, 2);
			this.bottomLabel.TabIndex = 8;
			this.bottomLabel.Values.Text = "";
			// 
			// profileLabel
			// 
			this.profileLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.profileLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.RedHelpLabel;
			this.profileLabel.Location = new System.Drawing.Point(1, 85);
			this.profileLabel.Margin = new System.Windows.Forms.Padding(1);
			this.profileLabel.Name = "profileLabel";
			this.profileLabel.Size = new System.Drawing.Size(48, 19);
			this.profileLabel.TabIndex = 8;
			this.profileLabel.Values.Text = "Profile";
			// 
			// profileText
			// 
			this.profileText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.profileText.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.RedHelpLabel;
			this.profileText.Location = new System.Drawing.Point(51, 85);
			this.profileText.Margin = new System.Windows.Forms.Padding(1);
			this.profileText.Name = "profileText";
			this.profileText.Size = new System.Drawing.Size(370, 19);
			this.profileText.TabIndex = 9;
			this.profileText.Values.Text = "-";
			// 
			// FormTranscode
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(448, 242);
			this.ControlBox = false;
			this.Controls.Add(this.contentPanel);
			this.Controls.Add(this.bottomPanel);
			this.MaximizeBox = false;
			this.Name = "FormTranscode";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.StateCommon.Border.Color1 = System.Drawing.Color.Coral;
			this.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
				| ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
				| ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
			this.StateCommon.Border.Width = 2;
			this.StateCommon.Header.Back.Color1 = System.Drawing.Color.Coral;
			this.Text = "Export Video";
			this.Load += new System.EventHandler(this.FormTranscode_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormAnalyze_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.contentPanel)).EndInit();
			this.contentPanel.ResumeLayout(false);
			this.contentPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.infoGroup.Panel)).EndInit();
			this.infoGroup.Panel.ResumeLayout(false);
			this.infoGroup.Panel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.infoGroup)).EndInit();
			this.infoGroup.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).EndInit();
			this.bottomPanel.ResumeLayout(false);
			this.bottomPanel.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Designer-created controls. Their captions are replaced with localized text in the
		/// constructor, and their values are replaced by the update methods.
		/// </summary>
		private ComponentFactory.Krypton.Toolkit.KryptonPanel contentPanel;
		private ComponentFactory.Krypton.Toolkit.KryptonButton cancelButton;
		private ComponentFactory.Krypton.Toolkit.KryptonGroup infoGroup;
		private ComponentFactory.Krypton.Toolkit.KryptonPanel bottomPanel;
		private System.Windows.Forms.ProgressBar totalProgressBar;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel fileNameLabel;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel filenameText;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel pathLabel;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel pathText;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel processingTypeLabel;
		private System.Windows.Forms.ProgressBar localProgressBar;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel bottomLabel;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel sourceLabel;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel sourceText;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel rangeLabel;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel rangeText;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel profileLabel;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel profileText;
	}
}
