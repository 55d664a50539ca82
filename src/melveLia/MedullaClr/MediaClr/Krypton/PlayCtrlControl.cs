using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.MedullaClr.MediaClr.Krypton {
	/// <summary>
	/// The transport buttons under the viewer: start, previous clip, frame back, play/pause,
	/// frame forward, next clip, end, go to cut in/out, repeat and playback speed. Play and pause
	/// go through the playback service; stepping and jumping move the media time of the media
	/// property (playback stops first). With repeat on, a playback that reaches the end of the
	/// range starts again at its beginning.
	/// </summary>
	public class PlayCtrlControl : UserControl {
		private static readonly double[] Speeds = new double[] { 1.0, 2.0, 4.0, 0.5 };

		private FlowLayoutPanel buttonPanel;
		private Button startButton;
		private Button predClipButton;
		private Button frameBackwardButton;
		private Button playButton;
		private Button frameForwardButton;
		private Button nextClipButton;
		private Button endButton;
		private Button gotoCutInButton;
		private Button gotoCutOutButton;
		private CheckBox repeatCheckBox;
		private Button speedButton;
		private ToolTip toolTip;
		private int SpeedIndex = 0;

		public PlayCtrlControl() {
			toolTip = new ToolTip();
			buttonPanel = new FlowLayoutPanel();
			SuspendLayout();
			buttonPanel.Dock = DockStyle.Fill;
			buttonPanel.FlowDirection = FlowDirection.LeftToRight;
			buttonPanel.WrapContents = false;
			buttonPanel.Margin = new Padding(0);
			buttonPanel.BackColor = Color.Transparent;

			startButton = MakeButton("startButton", "|\u25C0\u25C0", "Start", startButton_Click);
			predClipButton = MakeButton("predClipButton", "\u25B2", "Previous clip", predClipButton_Click);
			frameBackwardButton = MakeButton("frameBackwardButton", "\u25C0|", "Frame back", frameBackwardButton_Click);
			playButton = MakeButton("playButton", "\u25B6", "Play", playButton_Click);
			frameForwardButton = MakeButton("frameForwardButton", "|\u25B6", "Frame forward", frameForwardButton_Click);
			nextClipButton = MakeButton("nextClipButton", "\u25BC", "Next clip", nextClipButton_Click);
			endButton = MakeButton("endButton", "\u25B6\u25B6|", "End", endButton_Click);
			gotoCutInButton = MakeButton("gotoCutInButton", "[", "Go to cut in", gotoCutInButton_Click);
			gotoCutOutButton = MakeButton("gotoCutOutButton", "]", "Go to cut out", gotoCutOutButton_Click);
			speedButton = MakeButton("speedButton", "1x", "Playback speed", speedButton_Click);
			speedButton.Width = 34;
			repeatCheckBox = new CheckBox();
			repeatCheckBox.Name = "repeatCheckBox";
			repeatCheckBox.Appearance = Appearance.Button;
			repeatCheckBox.Text = "\u21BB";
			repeatCheckBox.TextAlign = ContentAlignment.MiddleCenter;
			repeatCheckBox.Size = new Size(26, 26);
			repeatCheckBox.Margin = new Padding(1);
			repeatCheckBox.FlatStyle = FlatStyle.Flat;
			toolTip.SetToolTip(repeatCheckBox, "Repeat");

			buttonPanel.Controls.AddRange(new Control[] {
				gotoCutInButton, startButton, predClipButton, frameBackwardButton, playButton,
				frameForwardButton, nextClipButton, endButton, gotoCutOutButton, repeatCheckBox, speedButton });
			Controls.Add(buttonPanel);
			Name = "PlayCtrlControl";
			Size = new Size(295, 41);
			ResumeLayout(false);
			UpdateButtonVisibility();
			UpdateControlState();
		}

		private Button MakeButton(string name, string text, string toolTipText, EventHandler click) {
			Button b = new Button();
			b.Name = name;
			b.Text = text;
			b.Size = new Size(26, 26);
			b.Margin = new Padding(1);
			b.FlatStyle = FlatStyle.Flat;
			b.TabStop = false;
			b.Font = new Font(FontFamily.GenericSansSerif, 7f);
			b.Click += click;
			toolTip.SetToolTip(b, toolTipText);
			return b;
		}

		#region Linking

		private MediaPropertyComponent mMediaProperty;
		[DefaultValue(typeof(MediaPropertyComponent), "null")]
		[Category("Linking")]
		public MediaPropertyComponent MediaProperty {
			[System.Diagnostics.DebuggerStepThrough]
			get { return mMediaProperty; }
			set {
				if (mMediaProperty != value) {
					if (mMediaProperty != null) {
						mMediaProperty.PlayingChanged -= new EventHandler(mMediaProperty_PlayingChanged);
						mMediaProperty.OnlineChanged -= new EventHandler(mMediaProperty_OnlineChanged);
					}
					mMediaProperty = value;
					if (mMediaProperty != null) {
						mMediaProperty.PlayingChanged += new EventHandler(mMediaProperty_PlayingChanged);
						mMediaProperty.OnlineChanged += new EventHandler(mMediaProperty_OnlineChanged);
					}
					UpdateControlState();
				}
			}
		}

		private MediaPlaybackComponent mMediaPlaybackService;
		[DefaultValue(typeof(MediaPlaybackComponent), "null")]
		[Category("Linking")]
		public MediaPlaybackComponent MediaPlaybackService {
			[System.Diagnostics.DebuggerStepThrough]
			get { return mMediaPlaybackService; }
			set {
				if (mMediaPlaybackService != value) {
					mMediaPlaybackService = value;
					UpdateControlState();
				}
			}
		}

		private MediaBinComponent mMediaBinService;
		[DefaultValue(typeof(MediaBinComponent), "null")]
		[Category("Linking")]
		public MediaBinComponent MediaBinService {
			[System.Diagnostics.DebuggerStepThrough]
			get { return mMediaBinService; }
			set {
				mMediaBinService = value;
				UpdateControlState();
			}
		}

		#endregion

		#region Configuration

		private bool mShowGotoCutIOButton;
		[DefaultValue(false)]
		[Category("Conf")]
		public bool ShowGotoCutIOButton {
			get { return mShowGotoCutIOButton; }
			set { mShowGotoCutIOButton = value; UpdateButtonVisibility(); }
		}

		private bool mShowPageNavButton;
		[DefaultValue(false)]
		[Category("Conf")]
		public bool ShowPageNavButton {
			get { return mShowPageNavButton; }
			set { mShowPageNavButton = value; UpdateButtonVisibility(); }
		}

		private bool mShowRepeatingButton;
		[DefaultValue(false)]
		[Category("Conf")]
		public bool ShowRepeatingButton {
			get { return mShowRepeatingButton; }
			set { mShowRepeatingButton = value; UpdateButtonVisibility(); }
		}

		private bool mShowSpeedButton;
		[DefaultValue(false)]
		[Category("Conf")]
		public bool ShowSpeedButton {
			get { return mShowSpeedButton; }
			set { mShowSpeedButton = value; UpdateButtonVisibility(); }
		}

		#endregion

		private bool Playing {
			get { return mMediaPlaybackService != null && mMediaPlaybackService.Playing; }
		}

		private bool Online {
			get { return mMediaProperty != null && mMediaProperty.Online; }
		}

		private void UpdateButtonVisibility() {
			gotoCutInButton.Visible = gotoCutOutButton.Visible = mShowGotoCutIOButton;
			predClipButton.Visible = nextClipButton.Visible = mShowPageNavButton;
			repeatCheckBox.Visible = mShowRepeatingButton;
			speedButton.Visible = mShowSpeedButton;
		}

		private void UpdateControlState() {
			bool online = Online;
			bool canPlay = online && mMediaPlaybackService != null;
			playButton.Enabled = canPlay;
			playButton.Text = Playing ? "\u275A\u275A" : "\u25B6";
			toolTip.SetToolTip(playButton, Playing ? "Pause" : "Play");
			startButton.Enabled = endButton.Enabled = online;
			frameBackwardButton.Enabled = frameForwardButton.Enabled = online;
			gotoCutInButton.Enabled = gotoCutOutButton.Enabled = online;
			predClipButton.Enabled = nextClipButton.Enabled = mMediaBinService != null;
			speedButton.Enabled = mMediaPlaybackService != null;
		}

		/// <summary>
		/// Stops a running playback before the media time is moved by a button.
		/// </summary>
		private void StopPlayback() {
			if (Playing)
				mMediaPlaybackService.Stop();
		}

		private void playButton_Click(object sender, EventArgs e) {
			if (mMediaPlaybackService == null || !Online)
				return;
			mMediaPlaybackService.TogglePlayback();
			UpdateControlState();
		}

		private void startButton_Click(object sender, EventArgs e) {
			if (!Online) return;
			StopPlayback();
			mMediaProperty.GotoIn();
		}

		private void endButton_Click(object sender, EventArgs e) {
			if (!Online) return;
			StopPlayback();
			mMediaProperty.GotoOut();
		}

		private void frameBackwardButton_Click(object sender, EventArgs e) {
			if (!Online) return;
			StopPlayback();
			mMediaProperty.FrameBackward();
		}

		private void frameForwardButton_Click(object sender, EventArgs e) {
			if (!Online) return;
			StopPlayback();
			mMediaProperty.FrameForward();
		}

		private void gotoCutInButton_Click(object sender, EventArgs e) {
			if (!Online) return;
			StopPlayback();
			mMediaProperty.GotoCutIn();
		}

		private void gotoCutOutButton_Click(object sender, EventArgs e) {
			if (!Online) return;
			StopPlayback();
			mMediaProperty.GotoCutOut();
		}

		private void predClipButton_Click(object sender, EventArgs e) {
			if (mMediaBinService == null) return;
			StopPlayback();
			mMediaBinService.SelectPredOrFirstClip();
		}

		private void nextClipButton_Click(object sender, EventArgs e) {
			if (mMediaBinService == null) return;
			StopPlayback();
			mMediaBinService.SelectNextOrFirstClip();
		}

		private void speedButton_Click(object sender, EventArgs e) {
			if (mMediaPlaybackService == null) return;
			SpeedIndex = (SpeedIndex + 1) % Speeds.Length;
			mMediaPlaybackService.PlaybackSpeed = Speeds[SpeedIndex];
			speedButton.Text = Speeds[SpeedIndex].ToString("0.#", System.Globalization.CultureInfo.InvariantCulture) + "x";
		}

		private void mMediaProperty_PlayingChanged(object sender, EventArgs e) {
			UpdateControlState();
			// With repeat on, a playback that stopped at the end of the range starts again.
			if (repeatCheckBox.Checked && mMediaPlaybackService != null && Online && !Playing) {
				TimeCode last = mMediaProperty.ClipTimeCode(mMediaProperty.EditTimeRange.End);
				if (mMediaProperty.MediaTimeCode >= last) {
					mMediaProperty.GotoIn();
					BeginInvokeIfCreated(new MethodInvoker(mMediaPlaybackService.Play));
				}
			}
		}

		private void BeginInvokeIfCreated(MethodInvoker action) {
			if (IsHandleCreated)
				BeginInvoke(action);
			else
				action();
		}

		private void mMediaProperty_OnlineChanged(object sender, EventArgs e) {
			UpdateControlState();
		}

		protected override void Dispose(bool disposing) {
			if (disposing) {
				MediaProperty = null;
				MediaPlaybackService = null;
				MediaBinService = null;
				toolTip.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
