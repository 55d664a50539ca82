/*
 * Edits the basic properties of media clips in a table of label, value and button rows. Setup
 * picks the rows to show from the Edit* switches and enables them by clip count and frame rate,
 * recording the enabled value controls in mEditable. ReadClips then fills the controls and
 * snapshots each shown value in mShownValues. Changed compares a control against that snapshot,
 * and both Modified and Apply depend on it, so Setup must run before either. Apply first validates
 * the rows that only one clip can have. It then writes those rows to that clip, writes title,
 * description and privacy to every clip whose value differs, and reads everything back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.MedullaClr.MediaClr.Krypton {
	/// <summary>
	/// The basic properties of media clips: media file, cut range and time code offset (these for
	/// one clip), title, description and privacy (for all given clips at once). The Edit*
	/// switches choose the rows the page shows. Setup reads the clips; Apply writes the rows the
	/// user changed back to every clip. With several clips a row shows a value only when all
	/// clips share it.
	/// </summary>
	public class PropPageMediaClipBasics : UserControl, IPropertryPage {
		/// <summary>The privacy values stored under MediaParam.ID_Privacy, in list order.</summary>
		public enum PrivacyType {
			/// <summary>
			/// These values double as combo box indexes: PrivacyProperty returns the stored int and
			/// Apply stores SelectedIndex, so this order must match the Items list built in
			/// InitializeComponent.
			/// </summary>
			Public = 0,
			Unlisted = 1,
			Private = 2,
		}

		/// <summary>
		/// Never null, because the Clips setter turns null into an empty array; with no clips,
		/// Setup disables the title, description and privacy rows.
		/// </summary>
		private MediaClip[] mClips = new MediaClip[0];
		/// <summary>
		/// Maps each value control to the value ValueOf reported right after ReadClips showed it; a
		/// combo box is stored as its index text, or "" when nothing is selected.
		/// </summary>
		private readonly Dictionary<Control, string> mShownValues = new Dictionary<Control, string>();
		/// <summary>The value controls of the rows shown and open to edits.</summary>
		private readonly List<Control> mEditable = new List<Control>();
		private TableLayoutPanel table;
		private KryptonLabel fileLabel;
		private KryptonTextBox fileTextBox;
		private KryptonButton fileBrowseButton;
		private KryptonLabel cutInLabel;
		private KryptonTextBox cutInTextBox;
		private KryptonLabel cutOutLabel;
		private KryptonTextBox cutOutTextBox;
		private KryptonLabel offsetLabel;
		private KryptonTextBox offsetTextBox;
		private KryptonLabel titleLabel;
		private KryptonTextBox titleTextBox;
		private KryptonLabel descriptionLabel;
		private KryptonTextBox descriptionTextBox;
		private KryptonLabel privacyLabel;
		private ComboBox privacyComboBox;

		public PropPageMediaClipBasics() {
			InitializeComponent();
		}

		private void InitializeComponent() {
			table = new TableLayoutPanel();
			fileLabel = new KryptonLabel();
			fileTextBox = new KryptonTextBox();
			fileBrowseButton = new KryptonButton();
			cutInLabel = new KryptonLabel();
			cutInTextBox = new KryptonTextBox();
			cutOutLabel = new KryptonLabel();
			cutOutTextBox = new KryptonTextBox();
			offsetLabel = new KryptonLabel();
			offsetTextBox = new KryptonTextBox();
			titleLabel = new KryptonLabel();
			titleTextBox = new KryptonTextBox();
			descriptionLabel = new KryptonLabel();
			descriptionTextBox = new KryptonTextBox();
			privacyLabel = new KryptonLabel();
			privacyComboBox = new ComboBox();
			table.SuspendLayout();
			SuspendLayout();
			//
			// table: label, value, extra button
			//
			table.ColumnCount = 3;
			table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			table.Dock = DockStyle.Fill;
			table.Name = "table";
			table.Padding = new Padding(4);
			fileLabel.Text = "Media file";
			cutInLabel.Text = "Cut in";
			cutOutLabel.Text = "Cut out";
			offsetLabel.Text = "Time code offset";
			titleLabel.Text = "Title";
			descriptionLabel.Text = "Description";
			privacyLabel.Text = "Privacy";
			foreach (KryptonLabel label in new KryptonLabel[] { fileLabel, cutInLabel, cutOutLabel, offsetLabel, titleLabel, descriptionLabel, privacyLabel }) {
				label.Anchor = AnchorStyles.Left;
				label.AutoSize = true;
			}
			foreach (Control box in new Control[] { fileTextBox, cutInTextBox, cutOutTextBox, offsetTextBox, titleTextBox, descriptionTextBox, privacyComboBox })
				box.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			fileTextBox.Name = "fileTextBox";
			fileBrowseButton.Name = "fileBrowseButton";
			fileBrowseButton.Text = "...";
			fileBrowseButton.Size = new Size(28, 22);
			fileBrowseButton.Click += new EventHandler(fileBrowseButton_Click);
			cutInTextBox.Name = "cutInTextBox";
			cutOutTextBox.Name = "cutOutTextBox";
			offsetTextBox.Name = "offsetTextBox";
			titleTextBox.Name = "titleTextBox";
			descriptionTextBox.Name = "descriptionTextBox";
			descriptionTextBox.Multiline = true;
			descriptionTextBox.ScrollBars = ScrollBars.Vertical;
			descriptionTextBox.Height = 80;
			privacyComboBox.Name = "privacyComboBox";
			privacyComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			privacyComboBox.Items.AddRange(new object[] { "Public", "Unlisted", "Private" });
			table.Controls.Add(fileLabel, 0, 0);
			table.Controls.Add(fileTextBox, 1, 0);
			table.Controls.Add(fileBrowseButton, 2, 0);
			table.Controls.Add(cutInLabel, 0, 1);
			table.Controls.Add(cutInTextBox, 1, 1);
			table.Controls.Add(cutOutLabel, 0, 2);
			table.Controls.Add(cutOutTextBox, 1, 2);
			table.Controls.Add(offsetLabel, 0, 3);
			table.Controls.Add(offsetTextBox, 1, 3);
			table.Controls.Add(titleLabel, 0, 4);
			table.Controls.Add(titleTextBox, 1, 4);
			table.Controls.Add(descriptionLabel, 0, 5);
			table.Controls.Add(descriptionTextBox, 1, 5);
			table.Controls.Add(privacyLabel, 0, 6);
			table.Controls.Add(privacyComboBox, 1, 6);
			table.RowCount = 8;
			for (int i = 0; i < table.RowCount; i++)
				table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			descriptionLabel.Anchor = AnchorStyles.Left | AnchorStyles.Top;
			//
			// PropPageMediaClipBasics
			//
			Controls.Add(table);
			MinimumSize = new Size(380, 220);
			Name = "PropPageMediaClipBasics";
			Size = new Size(380, 220);
			table.ResumeLayout(false);
			table.PerformLayout();
			ResumeLayout(false);
		}

		#region Settings of the page

		/// <summary>The clips the page edits.</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public MediaClip[] Clips {
			get { return mClips; }
			set { mClips = value ?? new MediaClip[0]; }
		}

		[DefaultValue(false)]
		public bool EditFilePath { get; set; }

		[DefaultValue(false)]
		public bool EditCutRange { get; set; }

		[DefaultValue(false)]
		public bool EditTimeCodeOffset { get; set; }

		[DefaultValue(false)]
		public bool EditTitle { get; set; }

		[DefaultValue(false)]
		public bool EditDescription { get; set; }

		[DefaultValue(false)]
		public bool EditPrivacy { get; set; }

		#endregion

		/// <summary>
		/// File, cut and time code offset apply only when exactly one clip is given.
		/// </summary>
		private bool SingleClip {
			get { return mClips.Length == 1; }
		}

		/// <summary>The frame rate of the single clip; Disabled without one (e.g. a still image).</summary>
		private Rational ClipFrameRate {
			get {
				if (SingleClip && mClips[0].VideoStreamInf != null)
					return mClips[0].VideoStreamInf.FrameRate;
				return Rational.Disabled;
			}
		}

		private static TimeCodeFormatType TimeCodeFormat {
			get { return MediaSingletonComponent.Singleton.TimeCodeFormat; }
		}

		/// <summary>
		/// Disabled or invalid time codes show as empty text, which ParseTimeCode reads back as
		/// Disabled, so an untouched empty box round-trips.
		/// </summary>
		private static string TimeCodeText(TimeCode tc) {
			return TimeCode.IsDisabledOrInvalid(tc) ? "" : MedullaMedia.SmpteTimeCodeTextFrom(tc, TimeCodeFormat);
		}

		/// <summary>
		/// A missing key and a non-string value both read as "", so an unset title compares equal
		/// to an empty one.
		/// </summary>
		private static string StringProperty(MediaClip clip, Guid key) {
			object value;
			if (clip.Properties.TryGetValue(key, out value) && value is string)
				return (string)value;
			return "";
		}

		/// <summary>
		/// Reads as Public when the key is missing or holds something other than an int.
		/// </summary>
		private static int PrivacyProperty(MediaClip clip) {
			object value;
			if (clip.Properties.TryGetValue(MediaParam.ID_Privacy, out value) && value is int)
				return (int)value;
			return (int)PrivacyType.Public;
		}

		/// <summary>The value all clips share, or "" when they differ.</summary>
		private string Shared(Func<MediaClip, string> valueOf) {
			// For example, titles "A","A" give "A"; "A","B" give "" at the second clip; no clips
			// give "". For privacy, "0","2" give "", which the combo box shows as no selection.
			string shared = null;
			foreach (MediaClip clip in mClips) {
				string v = valueOf(clip);
				if (shared == null)
					shared = v;
				else if (shared != v)
					return "";
			}
			return shared ?? "";
		}

		/// <summary>
		/// For a combo box the text is parsed as an index, and non-numbers or out-of-range values
		/// select -1. The snapshot is taken through ValueOf after the control is set, so it has the
		/// same form that Changed later reads.
		/// </summary>
		private void ShowValue(Control value, string text) {
			if (value is ComboBox) {
				int index;
				((ComboBox)value).SelectedIndex = int.TryParse(text, out index) && index >= 0 && index < ((ComboBox)value).Items.Count ? index : -1;
			}
			else {
				value.Text = text;
			}
			mShownValues[value] = ValueOf(value);
		}

		private static string ValueOf(Control value) {
			if (value is ComboBox)
				return ((ComboBox)value).SelectedIndex < 0 ? "" : ((ComboBox)value).SelectedIndex.ToString();
			return value.Text;
		}

		/// <summary>
		/// Only controls in mEditable count, so a hidden or disabled row never reports a change
		/// even if its text differs from the snapshot.
		/// </summary>
		private bool Changed(Control value) {
			string shown;
			return mEditable.Contains(value) && mShownValues.TryGetValue(value, out shown) && shown != ValueOf(value);
		}

		/// <summary>
		/// Sets all three columns of the row alike, but registers only the value control in column
		/// 1, and only when the row is both visible and enabled.
		/// </summary>
		private void ShowRow(int row, bool visible, bool enabled) {
			for (int column = 0; column < table.ColumnCount; column++) {
				Control c = table.GetControlFromPosition(column, row);
				if (c != null) {
					c.Visible = visible;
					c.Enabled = enabled;
					if (column == 1 && visible && enabled)
						mEditable.Add(c);
				}
			}
		}

		#region IPropertryPage

		public bool Modified {
			get {
				foreach (Control value in mShownValues.Keys) {
					if (Changed(value))
						return true;
				}
				return false;
			}
		}

		/// <summary>Nothing takes effect before Apply.</summary>
		public bool UndoAble {
			get { return false; }
		}

		public void Setup() {
			bool single = SingleClip;
			// A clip without a video stream has a Disabled frame rate, so its cut and offset rows
			// may be shown but stay disabled.
			bool timed = single && !Rational.IsDisabledOrInvalid(ClipFrameRate);
			// Cleared first because ShowRow only adds to the list.
			mEditable.Clear();
			ShowRow(0, EditFilePath, single);
			ShowRow(1, EditCutRange, timed);
			ShowRow(2, EditCutRange, timed);
			ShowRow(3, EditTimeCodeOffset, timed);
			ShowRow(4, EditTitle, mClips.Length > 0);
			ShowRow(5, EditDescription, mClips.Length > 0);
			ShowRow(6, EditPrivacy, mClips.Length > 0);
			ReadClips();
		}

		public void Undo() {
		}

		/// <summary>
		/// Checks every changed row first and writes nothing when one is wrong (the exception tells
		/// which); then writes the changed rows to the clips.
		/// </summary>
		public void Apply() {
			// The first phase parses and checks everything; an exception here leaves every clip
			// untouched, because nothing is written until the second phase.
			string fileName = null;
			TimeCode cutIn = TimeCode.Disabled, cutOut = TimeCode.Disabled, offset = TimeCode.Disabled;
			bool fileChanged = ChangedForSingleClip(fileTextBox);
			// A change in either cut box makes both boxes get parsed and written together through
			// SetCutInOut.
			bool cutChanged = ChangedForSingleClip(cutInTextBox) || ChangedForSingleClip(cutOutTextBox);
			bool offsetChanged = ChangedForSingleClip(offsetTextBox);
			if (fileChanged) {
				fileName = fileTextBox.Text.Trim();
				// A directory is accepted as well as a file.
				if (!File.Exists(fileName) && !Directory.Exists(fileName))
					throw new FileNotFoundException("The media file does not exist: " + fileName, fileName);
			}
			if (cutChanged) {
				MediaClip clip = mClips[0];
				cutIn = ParseTimeCode(cutInTextBox.Text, cutInLabel.Text);
				cutOut = ParseTimeCode(cutOutTextBox.Text, cutOutLabel.Text);
				// Cut in must lie in 0 up to but not including the duration, and cut out in 1 up
				// to and including it. With a duration of 00:01:00:00, a cut in of 00:01:00:00 is
				// rejected and a cut out of 00:01:00:00 is accepted. An empty box skips its check.
				TimeCode duration = clip.VideoDurationTimeCode;
				if (!TimeCode.IsDisabledOrInvalid(cutIn) && (cutIn < TimeCode.Zero || cutIn >= duration))
					throw new ArgumentOutOfRangeException(cutInLabel.Text, "Cut in lies outside the clip (" + TimeCodeText(duration) + ")");
				if (!TimeCode.IsDisabledOrInvalid(cutOut) && (cutOut <= TimeCode.Zero || cutOut > duration))
					throw new ArgumentOutOfRangeException(cutOutLabel.Text, "Cut out lies outside the clip (" + TimeCodeText(duration) + ")");
				// When both are set, equal values are rejected.
				if (!TimeCode.IsDisabledOrInvalid(cutIn) && !TimeCode.IsDisabledOrInvalid(cutOut) && cutOut <= cutIn)
					throw new ArgumentException("Cut out must come after cut in");
			}
			if (offsetChanged)
				offset = ParseTimeCode(offsetTextBox.Text, offsetLabel.Text);

			if (fileChanged) {
				mClips[0].FileName = fileName;
				// Runs after FileName is set, so the stream info update works on the new file.
				MediaBinComponent.PerformUpdateClipStreamInfo(mClips[0]);
			}
			if (cutChanged)
				mClips[0].SetCutInOut(cutIn, cutOut);
			if (offsetChanged)
				mClips[0].OffsetTimeCode = offset;
			bool titleChanged = Changed(titleTextBox);
			bool descriptionChanged = Changed(descriptionTextBox);
			// Nothing is written when nothing is selected, for example when the clips disagreed
			// and the user left the box unchosen.
			bool privacyChanged = Changed(privacyComboBox) && privacyComboBox.SelectedIndex >= 0;
			foreach (MediaClip clip in mClips) {
				bool changed = false;
				// Only clips whose value differs are written. For clips titled "A","B","A" with
				// the shared title changed to "B", the first and third are written and the second
				// is left alone.
				if (titleChanged && StringProperty(clip, MediaParam.ID_Title) != titleTextBox.Text) {
					clip.Properties[MediaParam.ID_Title] = titleTextBox.Text;
					changed = true;
				}
				if (descriptionChanged && StringProperty(clip, MediaParam.ID_Description) != descriptionTextBox.Text) {
					clip.Properties[MediaParam.ID_Description] = descriptionTextBox.Text;
					changed = true;
				}
				if (privacyChanged && PrivacyProperty(clip) != privacyComboBox.SelectedIndex) {
					clip.Properties[MediaParam.ID_Privacy] = privacyComboBox.SelectedIndex;
					changed = true;
				}
				// Each clip gets at most one notification and one Touch, however many of the three
				// fields changed.
				if (changed) {
					clip.OnPropertiesChanged(EventArgs.Empty);
					clip.Touch();
				}
			}
			// Re-reading refreshes the snapshot, so Modified is false after a successful Apply.
			ReadClips();
		}

		#endregion

		/// <summary>A changed row that only one clip has.</summary>
		private bool ChangedForSingleClip(Control value) {
			return SingleClip && Changed(value);
		}

		/// <summary>Empty text: not set (Disabled); otherwise SMPTE text on the clip's frame grid.</summary>
		private TimeCode ParseTimeCode(string text, string what) {
			// Whitespace-only text also means not set.
			if (string.IsNullOrEmpty(text) || text.Trim().Length == 0)
				return TimeCode.Disabled;
			TimeCode tc;
			// Parsed on the single clip's frame rate, because ClipFrameRate is Disabled for any
			// other clip count.
			if (!MedullaMedia.TryParseSmpteTimeCode(out tc, text, ClipFrameRate, TimeCodeFormat))
				throw new FormatException(what + ": '" + text + "' is no time code (HH:MM:SS:FF)");
			return tc;
		}

		private void ReadClips() {
			mShownValues.Clear();
			if (SingleClip) {
				MediaClip clip = mClips[0];
				ShowValue(fileTextBox, clip.FileName ?? "");
				ShowValue(cutInTextBox, TimeCodeText(clip.CutInTimeCode));
				ShowValue(cutOutTextBox, TimeCodeText(clip.CutOutTimeCode));
				ShowValue(offsetTextBox, TimeCodeText(clip.OffsetTimeCode));
			}
			else {
				// With three clips the disabled file box reads "3 clips"; with none it is empty.
				ShowValue(fileTextBox, mClips.Length > 1 ? mClips.Length + " clips" : "");
				ShowValue(cutInTextBox, "");
				ShowValue(cutOutTextBox, "");
				ShowValue(offsetTextBox, "");
			}
			ShowValue(titleTextBox, Shared(c => StringProperty(c, MediaParam.ID_Title)));
			ShowValue(descriptionTextBox, Shared(c => StringProperty(c, MediaParam.ID_Description)));
			// Privacy passes through Shared as number text, which ShowValue parses back into a
			// combo box index.
			ShowValue(privacyComboBox, Shared(c => PrivacyProperty(c).ToString()));
		}

		private void fileBrowseButton_Click(object sender, EventArgs e) {
			using (OpenFileDialog dlg = new OpenFileDialog()) {
				// An unusable path is only logged, and the dialog then opens without a start
				// folder or file name.
				string current = fileTextBox.Text.Trim();
				try {
					if (current.Length > 0) {
						dlg.InitialDirectory = Path.GetDirectoryName(Path.GetFullPath(current));
						dlg.FileName = Path.GetFileName(current);
					}
				}
				catch (Exception ex) {
					Medulla.VerboseException(ex);
				}
				dlg.CheckFileExists = true;
				// Only the text box changes here; the clip keeps its file until Apply.
				if (dlg.ShowDialog(this) == DialogResult.OK)
					fileTextBox.Text = dlg.FileName;
			}
		}
	}
}
