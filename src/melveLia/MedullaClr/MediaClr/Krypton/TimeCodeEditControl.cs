using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.MedullaClr.MediaClr.Krypton {
	/// <summary>
	/// Shows the media time of its MediaPropertyComponent as SMPTE time code and takes a typed
	/// one: Enter (or leaving the field) moves the media time there, clipped into the clip's range;
	/// text that is no time code is refused and the current time shown again. Escape drops the
	/// typing.
	/// </summary>
	[DefaultEvent("TimeCodeEntered")]
	public class TimeCodeEditControl : UserControl, ISupportInitialize {
		private TextBox timeCodeTextBox;
		private bool Initialized = true;
		private int DisableNotifyCount = 0;
		private bool Editing;

		/// <summary>
		/// Raised after a typed time code was taken.
		/// </summary>
		public event EventHandler TimeCodeEntered;

		public TimeCodeEditControl() {
			timeCodeTextBox = new TextBox();
			SuspendLayout();
			timeCodeTextBox.BorderStyle = BorderStyle.None;
			timeCodeTextBox.BackColor = Color.Black;
			timeCodeTextBox.ForeColor = Color.Turquoise;
			timeCodeTextBox.TextAlign = HorizontalAlignment.Center;
			timeCodeTextBox.Dock = DockStyle.Fill;
			timeCodeTextBox.Margin = new Padding(0);
			timeCodeTextBox.Name = "timeCodeTextBox";
			timeCodeTextBox.KeyDown += new KeyEventHandler(timeCodeTextBox_KeyDown);
			timeCodeTextBox.TextChanged += new EventHandler(timeCodeTextBox_TextChanged);
			timeCodeTextBox.Leave += new EventHandler(timeCodeTextBox_Leave);
			Controls.Add(timeCodeTextBox);
			BackColor = Color.Black;
			Padding = new Padding(2);
			Name = "TimeCodeEditControl";
			Size = new Size(123, 30);
			ResumeLayout(false);
			ShowTimeCode();
		}

		private MediaPropertyComponent mMediaProperty;
		[DefaultValue(typeof(MediaPropertyComponent), "null")]
		[Category("Linking")]
		public MediaPropertyComponent MediaProperty {
			[System.Diagnostics.DebuggerStepThrough]
			get { return mMediaProperty; }
			set {
				if (mMediaProperty != value) {
					if (mMediaProperty != null) {
						mMediaProperty.MediaTimeChanged -= new EventHandler(mMediaProperty_Changed);
						mMediaProperty.MediaChanged -= new EventHandler(mMediaProperty_Changed);
						mMediaProperty.OnlineChanged -= new EventHandler(mMediaProperty_Changed);
						mMediaProperty.FrameRateChanged -= new EventHandler(mMediaProperty_Changed);
						mMediaProperty.OffsetTimeCodeChanged -= new EventHandler(mMediaProperty_Changed);
					}
					mMediaProperty = value;
					if (mMediaProperty != null) {
						mMediaProperty.MediaTimeChanged += new EventHandler(mMediaProperty_Changed);
						mMediaProperty.MediaChanged += new EventHandler(mMediaProperty_Changed);
						mMediaProperty.OnlineChanged += new EventHandler(mMediaProperty_Changed);
						mMediaProperty.FrameRateChanged += new EventHandler(mMediaProperty_Changed);
						mMediaProperty.OffsetTimeCodeChanged += new EventHandler(mMediaProperty_Changed);
					}
					if (Initialized)
						ShowTimeCode();
				}
			}
		}

		/// <summary>
		/// The text the field shows.
		/// </summary>
		[Browsable(false)]
		public string TimeCodeText {
			get { return timeCodeTextBox.Text; }
		}

		public override Font Font {
			get { return base.Font; }
			set { base.Font = value; timeCodeTextBox.Font = value; }
		}

		public void BeginInit() {
			Initialized = false;
		}

		public void EndInit() {
			Initialized = true;
			ShowTimeCode();
		}

		/// <summary>
		/// Takes a typed time code (relative to the clip's start time code, as shown). Returns false
		/// and changes nothing when there is no online media or the text is no time code at the
		/// media's frame rate.
		/// </summary>
		public bool EnterTimeCode(string text) {
			bool taken = false;
			MediaPropertyComponent mp = mMediaProperty;
			TimeCode tc;
			if (mp != null && mp.Online && !string.IsNullOrEmpty(text)
				&& MedullaMedia.TryParseSmpteTimeCode(out tc, text.Trim(), mp.FrameRate)) {
				mp.MediaTimeCode = mp.ClipTimeCode(tc - mp.RelativeMediaStartTimeCode);
				taken = true;
			}
			Editing = false;
			ShowTimeCode();
			if (taken) {
				if (TimeCodeEntered != null)
					TimeCodeEntered(this, EventArgs.Empty);
			}
			else if (mp != null && mp.Online) {
				System.Media.SystemSounds.Beep.Play();
			}
			return taken;
		}

		private void ShowTimeCode() {
			if (Editing)
				return;
			string text = "--:--:--:--";
			MediaPropertyComponent mp = mMediaProperty;
			if (mp != null && mp.Online)
				text = MedullaMedia.SmpteTimeCodeTextFrom(mp.RelativeMediaTimeCode);
			try {
				DisableNotifyCount++;
				timeCodeTextBox.Text = text;
				timeCodeTextBox.ReadOnly = mp == null || !mp.Online;
			}
			finally {
				DisableNotifyCount--;
			}
		}

		private void mMediaProperty_Changed(object sender, EventArgs e) {
			if (Initialized)
				ShowTimeCode();
		}

		private void timeCodeTextBox_TextChanged(object sender, EventArgs e) {
			if (DisableNotifyCount == 0)
				Editing = true;
		}

		private void timeCodeTextBox_KeyDown(object sender, KeyEventArgs e) {
			if (e.KeyCode == Keys.Enter) {
				EnterTimeCode(timeCodeTextBox.Text);
				timeCodeTextBox.SelectAll();
				e.Handled = e.SuppressKeyPress = true;
			}
			else if (e.KeyCode == Keys.Escape) {
				Editing = false;
				ShowTimeCode();
				e.Handled = e.SuppressKeyPress = true;
			}
		}

		private void timeCodeTextBox_Leave(object sender, EventArgs e) {
			if (Editing)
				EnterTimeCode(timeCodeTextBox.Text);
		}

		protected override void Dispose(bool disposing) {
			if (disposing)
				MediaProperty = null;
			base.Dispose(disposing);
		}
	}
}
