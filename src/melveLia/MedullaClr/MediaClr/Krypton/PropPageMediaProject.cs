/*
 * Edits two settings: the time code format held by MediaSingletonComponent.Singleton, and the
 * linked ProjectManagerComponent's auto-save switch and interval. ReadValues loads both into the
 * controls and keeps copies in the mShown* fields. Modified compares the visible, editable
 * controls against those copies. Apply writes the settings the Edit* switches allow, saves the
 * project manager's settings, and reads everything back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.pProject;

namespace melveLia.MedullaClr.MediaClr.Krypton {
	/// <summary>
	/// Project settings: how time codes are shown (the program-wide MediaSingletonComponent, which
	/// a project stores) and the project manager's auto-save. The Edit* switches choose what the
	/// page shows; Setup reads the values, Apply writes them back.
	/// </summary>
	public class PropPageMediaProject : UserControl, IPropertryPage {
		private ProjectManagerComponent mProjectManager;
		/// <summary>
		/// Values as last read, so that Modified can compare the controls against them.
		/// </summary>
		private TimeCodeFormatType mShownFormat;
		private bool mShownAutoSave;
		private int mShownMinutes;
		private FlowLayoutPanel flow;
		private KryptonLabel timecodeLabel;
		private ComboBox timecodeComboBox;
		private KryptonCheckBox autoSaveCheckBox;
		private KryptonLabel minutesLabel;
		private KryptonNumericUpDown minutesUpDown;

		/// <summary>The time code formats in list order.</summary>
		private static readonly TimeCodeFormatType[] Formats = new TimeCodeFormatType[] {
			TimeCodeFormatType.Unspecified,
			TimeCodeFormatType.SmpteDropped,
			TimeCodeFormatType.SmpteNonDropped,
		};

		public PropPageMediaProject() {
			InitializeComponent();
		}

		private void InitializeComponent() {
			flow = new FlowLayoutPanel();
			timecodeLabel = new KryptonLabel();
			timecodeComboBox = new ComboBox();
			autoSaveCheckBox = new KryptonCheckBox();
			minutesLabel = new KryptonLabel();
			minutesUpDown = new KryptonNumericUpDown();
			SuspendLayout();
			flow.Dock = DockStyle.Fill;
			flow.FlowDirection = FlowDirection.TopDown;
			flow.WrapContents = false;
			flow.Padding = new Padding(4);
			flow.Name = "flow";
			timecodeLabel.AutoSize = true;
			timecodeLabel.Text = "Time code format";
			timecodeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			timecodeComboBox.Width = 260;
			timecodeComboBox.Name = "timecodeComboBox";
			timecodeComboBox.Items.AddRange(new object[] {
				"As the media (drop-frame at 29.97 and 59.94)",
				"SMPTE drop-frame",
				"SMPTE non-drop-frame" });
			autoSaveCheckBox.AutoSize = true;
			autoSaveCheckBox.Text = "Save the project automatically";
			autoSaveCheckBox.Name = "autoSaveCheckBox";
			autoSaveCheckBox.CheckedChanged += new EventHandler(autoSaveCheckBox_CheckedChanged);
			minutesLabel.AutoSize = true;
			minutesLabel.Text = "Every (minutes)";
			minutesUpDown.Minimum = 1;
			minutesUpDown.Maximum = 240;
			minutesUpDown.Value = 10;
			minutesUpDown.Width = 80;
			minutesUpDown.Name = "minutesUpDown";
			flow.Controls.Add(timecodeLabel);
			flow.Controls.Add(timecodeComboBox);
			flow.Controls.Add(autoSaveCheckBox);
			flow.Controls.Add(minutesLabel);
			flow.Controls.Add(minutesUpDown);
			Controls.Add(flow);
			MinimumSize = new Size(300, 160);
			Name = "PropPageMediaProject";
			Size = new Size(300, 160);
			ResumeLayout(false);
		}

		[DefaultValue(false)]
		public bool EditTimecodeFormat { get; set; }

		[DefaultValue(false)]
		public bool EditProjectAutoSave { get; set; }

		/// <summary>The project manager whose auto-save the page edits.</summary>
		[Category("Linking")]
		[DefaultValue(null)]
		public ProjectManagerComponent ProjectManager {
			get { return mProjectManager; }
			set { mProjectManager = value; }
		}

		/// <summary>
		/// Auto-save can be edited only with the switch on and a project manager linked; when the
		/// switch is on but no manager is linked, its controls show but stay disabled.
		/// </summary>
		private bool AutoSaveEditable {
			get { return EditProjectAutoSave && mProjectManager != null; }
		}

		private TimeCodeFormatType ChosenFormat {
			// Formats is indexed in the same order as the combo box Items. With no selection this
			// falls back to the shown format, which Modified then counts as unchanged.
			get { return timecodeComboBox.SelectedIndex >= 0 ? Formats[timecodeComboBox.SelectedIndex] : mShownFormat; }
		}

		#region IPropertryPage

		public bool Modified {
			get {
				if (EditTimecodeFormat && ChosenFormat != mShownFormat)
					return true;
				if (AutoSaveEditable && (autoSaveCheckBox.Checked != mShownAutoSave || (int)minutesUpDown.Value != mShownMinutes))
					return true;
				return false;
			}
		}

		public bool UndoAble {
			get { return false; }
		}

		public void Setup() {
			timecodeLabel.Visible = timecodeComboBox.Visible = EditTimecodeFormat;
			autoSaveCheckBox.Visible = minutesLabel.Visible = minutesUpDown.Visible = EditProjectAutoSave;
			autoSaveCheckBox.Enabled = AutoSaveEditable;
			ReadValues();
		}

		public void Undo() {
		}

		public void Apply() {
			if (EditTimecodeFormat)
				MediaSingletonComponent.Singleton.TimeCodeFormat = ChosenFormat;
			if (AutoSaveEditable) {
				// The interval and flag are set on the manager before SaveSettings is called.
				mProjectManager.AutoSaveMinutes = (int)minutesUpDown.Value;
				mProjectManager.AutoSave = autoSaveCheckBox.Checked;
				mProjectManager.SaveSettings();
			}
			ReadValues();
		}

		#endregion

		private void ReadValues() {
			mShownFormat = MediaSingletonComponent.Singleton.TimeCodeFormat;
			// IndexOf gives -1 for a format missing from Formats, which leaves the box with no
			// selection.
			timecodeComboBox.SelectedIndex = Array.IndexOf(Formats, mShownFormat);
			if (mProjectManager != null) {
				mShownAutoSave = mProjectManager.AutoSave;
				mShownMinutes = mProjectManager.AutoSaveMinutes;
				// Clamps the stored interval to the 1..240 range of the control, so a stored 500
				// shows as 240. The snapshot then takes the clamped value, so the clamping alone
				// is not reported as a change, although Apply would write 240.
				minutesUpDown.Value = Math.Max(minutesUpDown.Minimum, Math.Min(minutesUpDown.Maximum, mShownMinutes));
				mShownMinutes = (int)minutesUpDown.Value;
				autoSaveCheckBox.Checked = mShownAutoSave;
			}
			UpdateControlStates();
		}

		private void UpdateControlStates() {
			// The interval can be changed only while auto-save is editable and checked.
			minutesUpDown.Enabled = AutoSaveEditable && autoSaveCheckBox.Checked;
		}

		private void autoSaveCheckBox_CheckedChanged(object sender, EventArgs e) {
			UpdateControlStates();
		}
	}
}
