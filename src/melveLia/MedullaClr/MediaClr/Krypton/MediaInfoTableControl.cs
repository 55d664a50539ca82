/*
 * Shows the media properties of a linked MediaPropertyComponent as a scrolling caption/value
 * table, one row per InfoRow, and hides any row whose value is empty. Linking the component
 * subscribes six of its change events to one handler. Like the setter and EndInit, that handler
 * recomputes every row through UpdateTable; between BeginInit and EndInit the refresh is skipped.
 * While no component is linked, or while its media is offline, every value is empty, so all rows
 * are hidden.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.MedullaClr.MediaClr.Krypton {
	/// <summary>
	/// The properties of the clip its MediaPropertyComponent shows, one row each: file, video
	/// format, frame size, codec, rate, field order, duration, range, audio codec, format and
	/// sample rate. Rows without a value are hidden; the table follows every change of the media,
	/// its texts and its range.
	/// </summary>
	public class MediaInfoTableControl : UserControl, ISupportInitialize {
		/// <summary>
		/// Each value is an index into RowCaptions, captionLabels and valueLabels, so its order
		/// must match RowCaptions.
		/// </summary>
		public enum InfoRow {
			File,
			VideoFormat,
			VideoPixel,
			VideoCodec,
			VideoRate,
			VideoFieldOrder,
			Duration,
			Range,
			AudioCodec,
			AudioFormat,
			AudioSampleRate
		}

		/// <summary>
		/// One caption per InfoRow, in the same order.
		/// </summary>
		private static readonly string[] RowCaptions = new string[] {
			"File", "Video", "Frame", "Codec", "Rate", "Fields", "Duration", "Range", "Audio", "Channels", "Sample Rate"
		};

		private TableLayoutPanel tableLayoutPanel;
		private Label[] captionLabels;
		private Label[] valueLabels;
		/// <summary>
		/// False between BeginInit and EndInit; changes during that time are shown once in EndInit.
		/// </summary>
		private bool Initialized = true;

		public MediaInfoTableControl() {
			tableLayoutPanel = new TableLayoutPanel();
			SuspendLayout();
			tableLayoutPanel.Dock = DockStyle.Fill;
			tableLayoutPanel.ColumnCount = 2;
			tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			tableLayoutPanel.BackColor = Color.Transparent;
			// Lets the rows be scrolled to when they are taller than the control.
			tableLayoutPanel.AutoScroll = true;
			int rows = RowCaptions.Length;
			// One extra percent-sized row takes the spare height, so the auto-sized rows stay
			// together at the top.
			tableLayoutPanel.RowCount = rows + 1;
			captionLabels = new Label[rows];
			valueLabels = new Label[rows];
			for (int i = 0; i < rows; i++) {
				tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
				// The enum cast names the labels after their rows, for example captionDuration and
				// valueDuration for index 6.
				captionLabels[i] = MakeLabel("caption" + (InfoRow)i, RowCaptions[i], Color.Silver);
				valueLabels[i] = MakeLabel("value" + (InfoRow)i, string.Empty, Color.White);
				valueLabels[i].AutoEllipsis = true;
				tableLayoutPanel.Controls.Add(captionLabels[i], 0, i);
				tableLayoutPanel.Controls.Add(valueLabels[i], 1, i);
			}
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			Controls.Add(tableLayoutPanel);
			Name = "MediaInfoTableControl";
			Size = new Size(125, 293);
			ResumeLayout(false);
			// With nothing linked yet, this hides every row.
			UpdateTable();
		}

		/// <summary>
		/// Gives captions and values the same transparent background, margin and auto size; only
		/// the name, text and colour differ.
		/// </summary>
		private static Label MakeLabel(string name, string text, Color color) {
			Label label = new Label();
			label.Name = name;
			label.Text = text;
			label.ForeColor = color;
			label.AutoSize = true;
			label.Margin = new Padding(1);
			label.BackColor = Color.Transparent;
			return label;
		}

		private MediaPropertyComponent mMediaProperty;
		[DefaultValue(typeof(MediaPropertyComponent), "null")]
		[Category("Linking")]
		public MediaPropertyComponent MediaProperty {
			[System.Diagnostics.DebuggerStepThrough]
			get { return mMediaProperty; }
			set {
				if (mMediaProperty != value) {
					// The six handlers leave the old component before the new one is subscribed,
					// so a replaced component no longer refreshes this table.
					if (mMediaProperty != null) {
						mMediaProperty.MediaChanged -= new EventHandler(mMediaProperty_Changed);
						mMediaProperty.OnlineChanged -= new EventHandler(mMediaProperty_Changed);
						mMediaProperty.VideoTextChanged -= new EventHandler(mMediaProperty_Changed);
						mMediaProperty.AudioTextChanged -= new EventHandler(mMediaProperty_Changed);
						mMediaProperty.MediaRangeTextChanged -= new EventHandler(mMediaProperty_Changed);
						mMediaProperty.MediaDurationTextChanged -= new EventHandler(mMediaProperty_Changed);
					}
					mMediaProperty = value;
					if (mMediaProperty != null) {
						mMediaProperty.MediaChanged += new EventHandler(mMediaProperty_Changed);
						mMediaProperty.OnlineChanged += new EventHandler(mMediaProperty_Changed);
						mMediaProperty.VideoTextChanged += new EventHandler(mMediaProperty_Changed);
						mMediaProperty.AudioTextChanged += new EventHandler(mMediaProperty_Changed);
						mMediaProperty.MediaRangeTextChanged += new EventHandler(mMediaProperty_Changed);
						mMediaProperty.MediaDurationTextChanged += new EventHandler(mMediaProperty_Changed);
					}
					if (Initialized)
						UpdateTable();
				}
			}
		}

		/// <summary>
		/// The value a row shows, empty when the shown clip has none.
		/// </summary>
		public string GetRowText(InfoRow row) {
			return valueLabels[(int)row].Text;
		}

		public void BeginInit() {
			Initialized = false;
		}

		public void EndInit() {
			Initialized = true;
			UpdateTable();
		}

		private void UpdateTable() {
			MediaPropertyComponent mp = mMediaProperty;
			// Offline media is treated like no media: every text below becomes null and its row is
			// hidden.
			bool online = mp != null && mp.Online;
			string fileName = null;
			if (online) {
				// The file of the media shown; the caret clip names it when the service does not.
				if (mp.MediaService != null && !string.IsNullOrEmpty(mp.MediaService.FileName))
					fileName = Path.GetFileName(mp.MediaService.FileName);
				else if (mp.CaretClip != null && !string.IsNullOrEmpty(mp.CaretClip.FileName))
					fileName = Path.GetFileName(mp.CaretClip.FileName);
			}
			// fileName stays null when neither the media service nor the caret clip names a file,
			// which hides the File row.
			SetRow(InfoRow.File, fileName);
			// Each property text is read only while online; mp cannot be null here, because online
			// is false whenever mp is null.
			SetRow(InfoRow.VideoFormat, online ? mp.VideoFormatText : null);
			SetRow(InfoRow.VideoPixel, online ? mp.VideoPixelText : null);
			SetRow(InfoRow.VideoCodec, online ? mp.VideoCodecText : null);
			SetRow(InfoRow.VideoRate, online ? mp.VideoRateText : null);
			SetRow(InfoRow.VideoFieldOrder, online ? mp.VideoFieldOrderText : null);
			SetRow(InfoRow.Duration, online ? mp.MediaDurationText : null);
			SetRow(InfoRow.Range, online ? mp.MediaRangeText : null);
			SetRow(InfoRow.AudioCodec, online ? mp.AudioCodecText : null);
			SetRow(InfoRow.AudioFormat, online ? mp.AudioFormatText : null);
			SetRow(InfoRow.AudioSampleRate, online ? mp.AudioSampleRateText : null);
		}

		/// <summary>
		/// Null and empty text both hide the caption and its value together. For example, "48 kHz"
		/// shows the Sample Rate row, while null stores an empty string and hides it. GetRowText
		/// therefore returns an empty string, never null, for a hidden row.
		/// </summary>
		private void SetRow(InfoRow row, string text) {
			int i = (int)row;
			valueLabels[i].Text = text ?? string.Empty;
			bool visible = !string.IsNullOrEmpty(text);
			captionLabels[i].Visible = visible;
			valueLabels[i].Visible = visible;
		}

		/// <summary>
		/// Shared by all six subscribed events; any one of them recomputes the whole table.
		/// </summary>
		private void mMediaProperty_Changed(object sender, EventArgs e) {
			if (Initialized)
				UpdateTable();
		}

		protected override void Dispose(bool disposing) {
			// Clearing the link through the setter unsubscribes from a component that may outlive
			// this control.
			if (disposing)
				MediaProperty = null;
			base.Dispose(disposing);
		}
	}
}
