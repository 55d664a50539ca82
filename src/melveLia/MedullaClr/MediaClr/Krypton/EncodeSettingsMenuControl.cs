/*
 * Builds a panel of labelled boxes for a transcode service's export settings and keeps it in step
 * with the service's Settings in both directions. UpdateControlValues reads the settings into the
 * boxes while DisableNotifyCount is raised, so the selection-changed handlers it sets off return
 * at once. Each handler writes its choice into the settings, then calls UpdateControlValues to
 * show the result, including what the write changed elsewhere. UpdateControlStates then enables
 * the audio box and shows the width and height row from the settings and the chosen size entry.
 * With no service the whole panel is disabled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.MedullaClr.MediaClr.Krypton {
	/// <summary>
	/// The export settings of a transcode service, edited in place (the panel of
	/// EncodeSettingsToolStripItem): video or image format, audio, quality profile, the pixel
	/// depth the chosen codec writes and the frame size. Every change goes straight into
	/// TranscodeService.Settings; UpdateControlValues shows them again.
	/// </summary>
	public class EncodeSettingsMenuControl : UserControl {
		private MediaTranscodeServiceComponent mTranscodeService;
		/// <summary>
		/// Raised while the code itself moves the boxes, and every handler returns while it is
		/// above zero. It is a counter rather than a flag because UpdateControlValues and
		/// SelectCustom run inside handlers, and each undoes only its own increment.
		/// </summary>
		private int DisableNotifyCount = 0;
		private bool mKeepPixelSizeAspect;
		private TableLayoutPanel table;
		private KryptonLabel videoLabel;
		private EncodeFormatCombobox videoComboBox;
		private KryptonLabel audioLabel;
		private EncodeFormatCombobox audioComboBox;
		private KryptonLabel qualityLabel;
		private ComboBox qualityComboBox;
		private KryptonLabel pixelDepthLabel;
		private KryptonLabel pixelDepthValueLabel;
		private KryptonLabel pixelSizeLabel;
		private ComboBox pixelSizeComboBox;
		private FlowLayoutPanel pixelSizeFlow;
		private KryptonNumericUpDown widthUpDown;
		private KryptonLabel byLabel;
		private KryptonNumericUpDown heightUpDown;

		/// <summary>The quality profiles in list order.</summary>
		private static readonly Guid[] Profiles = new Guid[] {
			MediaParam.MediaObjectValue_EncodeProfile_NormalLow,
			MediaParam.MediaObjectValue_EncodeProfile_NormalMedium,
			MediaParam.MediaObjectValue_EncodeProfile_NormalHigh,
		};

		/// <summary>The frame sizes offered; the first (empty) keeps the source's size.</summary>
		private static readonly Size[] PixelSizes = new Size[] {
			Size.Empty,
			new Size(3840, 2160),
			new Size(2704, 1520),
			new Size(1920, 1080),
			new Size(1280, 720),
			new Size(854, 480),
		};

		public EncodeSettingsMenuControl() {
			InitializeComponent();
		}

		private void InitializeComponent() {
			table = new TableLayoutPanel();
			videoLabel = new KryptonLabel();
			videoComboBox = new EncodeFormatCombobox();
			audioLabel = new KryptonLabel();
			audioComboBox = new EncodeFormatCombobox();
			qualityLabel = new KryptonLabel();
			qualityComboBox = new ComboBox();
			pixelDepthLabel = new KryptonLabel();
			pixelDepthValueLabel = new KryptonLabel();
			pixelSizeLabel = new KryptonLabel();
			pixelSizeComboBox = new ComboBox();
			pixelSizeFlow = new FlowLayoutPanel();
			widthUpDown = new KryptonNumericUpDown();
			byLabel = new KryptonLabel();
			heightUpDown = new KryptonNumericUpDown();
			table.SuspendLayout();
			SuspendLayout();
			table.ColumnCount = 2;
			table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			table.AutoSize = true;
			table.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			table.Location = new Point(0, 0);
			table.Padding = new Padding(4);
			table.Name = "table";
			videoLabel.Text = "Format";
			audioLabel.Text = "Audio";
			qualityLabel.Text = "Quality";
			pixelDepthLabel.Text = "Pixel depth";
			pixelSizeLabel.Text = "Frame size";
			byLabel.Text = "x";
			foreach (KryptonLabel label in new KryptonLabel[] { videoLabel, audioLabel, qualityLabel, pixelDepthLabel, pixelDepthValueLabel, pixelSizeLabel, byLabel }) {
				label.AutoSize = true;
				label.Anchor = AnchorStyles.Left;
			}
			videoComboBox.Name = "videoComboBox";
			videoComboBox.Width = 200;
			videoComboBox.Type = EncodeFormatCombobox.FormatType.VideoOrImage;
			videoComboBox.SelectedIndexChanged += new EventHandler(videoComboBox_SelectedIndexChanged);
			audioComboBox.Name = "audioComboBox";
			audioComboBox.Width = 200;
			audioComboBox.Type = EncodeFormatCombobox.FormatType.AudioOrNone;
			audioComboBox.SelectedIndexChanged += new EventHandler(audioComboBox_SelectedIndexChanged);
			qualityComboBox.Name = "qualityComboBox";
			qualityComboBox.Width = 200;
			qualityComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			foreach (Guid profile in Profiles)
				qualityComboBox.Items.Add(MediaTranscodeServiceComponent.EncodeProfileText(profile));
			qualityComboBox.SelectedIndexChanged += new EventHandler(qualityComboBox_SelectedIndexChanged);
			pixelDepthValueLabel.Name = "pixelDepthValueLabel";
			pixelSizeComboBox.Name = "pixelSizeComboBox";
			pixelSizeComboBox.Width = 200;
			pixelSizeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			pixelSizeComboBox.Items.Add("Source size");
			for (int i = 1; i < PixelSizes.Length; i++)
				pixelSizeComboBox.Items.Add(PixelSizes[i].Width + " x " + PixelSizes[i].Height);
			pixelSizeComboBox.Items.Add("Custom");
			pixelSizeComboBox.SelectedIndexChanged += new EventHandler(pixelSizeComboBox_SelectedIndexChanged);
			foreach (KryptonNumericUpDown upDown in new KryptonNumericUpDown[] { widthUpDown, heightUpDown }) {
				upDown.Minimum = 16;
				upDown.Maximum = 8192;
				upDown.Increment = 2;
				upDown.Width = 70;
				upDown.ValueChanged += new EventHandler(pixelSizeUpDown_ValueChanged);
			}
			widthUpDown.Name = "widthUpDown";
			heightUpDown.Name = "heightUpDown";
			pixelSizeFlow.AutoSize = true;
			pixelSizeFlow.Margin = Padding.Empty;
			pixelSizeFlow.Name = "pixelSizeFlow";
			pixelSizeFlow.Controls.Add(widthUpDown);
			pixelSizeFlow.Controls.Add(byLabel);
			pixelSizeFlow.Controls.Add(heightUpDown);
			table.Controls.Add(videoLabel, 0, 0);
			table.Controls.Add(videoComboBox, 1, 0);
			table.Controls.Add(audioLabel, 0, 1);
			table.Controls.Add(audioComboBox, 1, 1);
			table.Controls.Add(qualityLabel, 0, 2);
			table.Controls.Add(qualityComboBox, 1, 2);
			table.Controls.Add(pixelDepthLabel, 0, 3);
			table.Controls.Add(pixelDepthValueLabel, 1, 3);
			table.Controls.Add(pixelSizeLabel, 0, 4);
			table.Controls.Add(pixelSizeComboBox, 1, 4);
			table.Controls.Add(pixelSizeFlow, 1, 5);
			table.RowCount = 6;
			for (int i = 0; i < table.RowCount; i++)
				table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			// the panel takes the size of its table, which follows the rows shown
			table.SizeChanged += new EventHandler(table_SizeChanged);
			Controls.Add(table);
			Name = "EncodeSettingsMenuControl";
			table.ResumeLayout(false);
			table.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
			Size = table.PreferredSize;
		}

		/// <summary>
		/// Keeps the control exactly as large as the auto-sized table, so hiding or showing rows
		/// resizes the menu entry.
		/// </summary>
		private void table_SizeChanged(object sender, EventArgs e) {
			Size = table.Size;
		}

		#region Options

		[Category("Linking")]
		[DefaultValue(null)]
		public MediaTranscodeServiceComponent TranscodeService {
			get { return mTranscodeService; }
			// Setting a service, or null, shows its settings at once; null disables the panel.
			set {
				mTranscodeService = value;
				UpdateControlValues();
			}
		}

		[DefaultValue(EncodeFormatCombobox.FormatType.VideoOrImage)]
		public EncodeFormatCombobox.FormatType VideoFormatType {
			get { return videoComboBox.Type; }
			set {
				videoComboBox.Type = value;
				UpdateControlValues();
			}
		}

		[DefaultValue(EncodeFormatCombobox.FormatType.AudioOrNone)]
		public EncodeFormatCombobox.FormatType AudioFormatType {
			get { return audioComboBox.Type; }
			set {
				audioComboBox.Type = value;
				UpdateControlValues();
			}
		}

		[DefaultValue(true)]
		public bool QualityVisible {
			get { return mQualityVisible; }
			set {
				mQualityVisible = value;
				qualityLabel.Visible = qualityComboBox.Visible = value;
			}
		}
		private bool mQualityVisible = true;

		[DefaultValue(true)]
		public bool PixelDepthVisible {
			get { return mPixelDepthVisible; }
			set {
				mPixelDepthVisible = value;
				pixelDepthLabel.Visible = pixelDepthValueLabel.Visible = value;
			}
		}
		private bool mPixelDepthVisible = true;

		[DefaultValue(true)]
		public bool PixelSizeVisible {
			get { return mPixelSizeVisible; }
			set {
				mPixelSizeVisible = value;
				pixelSizeLabel.Visible = pixelSizeComboBox.Visible = value;
				UpdateControlStates();
			}
		}
		private bool mPixelSizeVisible = true;

		/// <summary>Editing the width or height of a custom frame size keeps its aspect ratio.</summary>
		[DefaultValue(false)]
		public bool KeepPixelSizeAspect {
			get { return mKeepPixelSizeAspect; }
			set { mKeepPixelSizeAspect = value; }
		}

		#endregion

		private MediaEncodeSettings Settings {
			get { return mTranscodeService != null ? mTranscodeService.Settings : null; }
		}

		/// <summary>Shows the service's settings.</summary>
		public void UpdateControlValues() {
			try {
				// The increment is inside the try, so the finally also undoes it on the early
				// return for a missing service.
				DisableNotifyCount++;
				MediaEncodeSettings s = Settings;
				Enabled = s != null;
				if (s == null)
					return;
				if (!videoComboBox.SelectFormat(s.ContainerType, s.VideoCodec, true))
					videoComboBox.SelectedIndex = -1;
				// The audio box is given the container before the audio codec is matched against
				// it.
				audioComboBox.Container = s.ContainerType;
				if (!audioComboBox.SelectFormat(Guid.Empty, s.AudioCodec, s.AudioEnabled))
					audioComboBox.SelectedIndex = -1;
				qualityComboBox.SelectedIndex = Array.IndexOf(Profiles, s.EncodeProfile);
				// Array.IndexOf compares sizes by value, so 1280 x 720 gives index 4. A size that
				// is not offered, such as 1000 x 500, gives -1 and selects index PixelSizes.Length
				// (6), the Custom entry added after the six sizes.
				int sizeIndex = Array.IndexOf(PixelSizes, s.PixelSize);
				pixelSizeComboBox.SelectedIndex = sizeIndex >= 0 ? sizeIndex : PixelSizes.Length;
				// An empty size (source size) leaves the width and height boxes at their last
				// values, which can later seed a custom size.
				if (!s.PixelSize.IsEmpty) {
					// Clamp brings the value into the boxes' range of 16 to 8192, so a stored
					// width of 10000 shows as 8192 while the settings keep 10000.
					widthUpDown.Value = Clamp(widthUpDown, s.PixelSize.Width);
					heightUpDown.Value = Clamp(heightUpDown, s.PixelSize.Height);
				}
				pixelDepthValueLabel.Text = PixelDepthText(s);
				UpdateControlStates();
			}
			finally {
				DisableNotifyCount--;
			}
		}

		/// <summary>
		/// What the engine writes for the settings: H.264 and H.265 8 bit 4:2:0, Motion JPEG 8 bit
		/// 4:2:2, ProRes 10 bit 4:2:2, still images 8 bit RGB.
		/// </summary>
		public static string PixelDepthText(MediaEncodeSettings s) {
			if (s.IsImageContainer)
				return "8 bit RGB";
			if (s.VideoCodec == MediaParam.MediaCodec_PRORES)
				return "10 bit YUV 4:2:2";
			if (s.VideoCodec == MediaParam.MediaCodec_MJPEG)
				return "8 bit YUV 4:2:2";
			return "8 bit YUV 4:2:0";
		}

		/// <summary>
		/// Bounds the value by the box's own Minimum and Maximum, returned as decimal to match
		/// NumericUpDown.Value.
		/// </summary>
		private static decimal Clamp(NumericUpDown upDown, int value) {
			return Math.Max(upDown.Minimum, Math.Min(upDown.Maximum, value));
		}

		private void UpdateControlStates() {
			MediaEncodeSettings s = Settings;
			// Audio is off for still-image containers and when there is no service.
			audioComboBox.Enabled = s != null && !s.IsImageContainer;
			// The width and height row appears only while frame sizes are visible and the Custom
			// entry, one past the last offered size, is chosen.
			pixelSizeFlow.Visible = mPixelSizeVisible && pixelSizeComboBox.SelectedIndex == PixelSizes.Length;
		}

		private void videoComboBox_SelectedIndexChanged(object sender, EventArgs e) {
			EncodeFormatCombobox.Format f = videoComboBox.SelectedFormat;
			if (DisableNotifyCount > 0 || f == null || Settings == null)
				return;
			MediaEncodeSettings s = Settings;
			s.ContainerType = f.Container;
			s.VideoCodec = f.Codec;
			// The audio follows the container: a codec it does not hold gives way to the first
			// one it does.
			if (!s.IsImageContainer && !EncodeFormatCombobox.AudioFits(s.ContainerType, s.AudioCodec)) {
				// The first entry is read only after the box knows the new container. An empty
				// codec in that entry stands for no audio, which turns audio off.
				audioComboBox.Container = s.ContainerType;
				EncodeFormatCombobox.Format first = audioComboBox.Items.Count > 0 ? (EncodeFormatCombobox.Format)audioComboBox.Items[0] : null;
				if (first != null && first.Codec != Guid.Empty)
					s.AudioCodec = first.Codec;
				else
					s.AudioEnabled = false;
			}
			// Redraws from the settings so the audio box and the pixel depth text follow the new
			// format.
			UpdateControlValues();
		}

		private void audioComboBox_SelectedIndexChanged(object sender, EventArgs e) {
			EncodeFormatCombobox.Format f = audioComboBox.SelectedFormat;
			if (DisableNotifyCount > 0 || f == null || Settings == null)
				return;
			// An entry with an empty codec means no audio, and the stored codec is then left as it
			// was.
			Settings.AudioEnabled = f.Codec != Guid.Empty;
			if (f.Codec != Guid.Empty)
				Settings.AudioCodec = f.Codec;
			UpdateControlValues();
		}

		private void qualityComboBox_SelectedIndexChanged(object sender, EventArgs e) {
			if (DisableNotifyCount > 0 || qualityComboBox.SelectedIndex < 0 || Settings == null)
				return;
			// The list index maps straight into Profiles because the items were added in that
			// order.
			Settings.EncodeProfile = Profiles[qualityComboBox.SelectedIndex];
			UpdateControlValues();
		}

		private void pixelSizeComboBox_SelectedIndexChanged(object sender, EventArgs e) {
			if (DisableNotifyCount > 0 || pixelSizeComboBox.SelectedIndex < 0 || Settings == null)
				return;
			// Indices 0 to 5 are the offered sizes, with 0 (Size.Empty) meaning the source size,
			// and index 6 is Custom. Choosing Custom keeps a size already set. From Source size it
			// takes the boxes' values, except that a box still at its minimum of 16 gives 1920 or
			// 1080.
			int index = pixelSizeComboBox.SelectedIndex;
			if (index < PixelSizes.Length) {
				Settings.PixelSize = PixelSizes[index];
			}
			else if (Settings.PixelSize.IsEmpty) {
				// A custom size starts from the values shown (1920 x 1080 the first time).
				Settings.PixelSize = new Size(widthUpDown.Value > widthUpDown.Minimum ? (int)widthUpDown.Value : 1920,
											  heightUpDown.Value > heightUpDown.Minimum ? (int)heightUpDown.Value : 1080);
			}
			UpdateControlValues();
			// a custom entry stays chosen even when its values match an offered size
			if (index == PixelSizes.Length)
				SelectCustom();
		}

		private void SelectCustom() {
			DisableNotifyCount++;
			// Needed because UpdateControlValues selects an offered entry whenever the size equals
			// one, for example 1920 x 1080 as index 3. Notifications are held so this selection
			// does not run the handler again.
			pixelSizeComboBox.SelectedIndex = PixelSizes.Length;
			UpdateControlStates();
			DisableNotifyCount--;
		}

		private void pixelSizeUpDown_ValueChanged(object sender, EventArgs e) {
			if (DisableNotifyCount > 0 || Settings == null)
				return;
			Size old = Settings.PixelSize;
			int width = (int)widthUpDown.Value;
			int height = (int)heightUpDown.Value;
			// The aspect comes from the size stored before this edit. With 1920 x 1080 and width
			// set to 1000, height becomes round(1000 * 1080 / 1920 / 2) * 2 = round(281.25) * 2 =
			// 562.
			if (mKeepPixelSizeAspect && !old.IsEmpty) {
				// The other side follows at the old aspect, rounded to an even number.
				if (sender == widthUpDown)
					height = (int)Clamp(heightUpDown, (int)Math.Round(width * (double)old.Height / old.Width / 2) * 2);
				else
					width = (int)Clamp(widthUpDown, (int)Math.Round(height * (double)old.Width / old.Height / 2) * 2);
			}
			// Every edit goes straight into the settings, without waiting for the menu to close.
			Settings.PixelSize = new Size(width, height);
			UpdateControlValues();
			SelectCustom();
		}
	}
}
