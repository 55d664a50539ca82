using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.MedullaClr.MediaClr.Krypton {
	/// <summary>
	/// The keyframe switch beside an instant parameter control. Checked means the parameter is
	/// keyframed (its value follows the media time); unchecked means it holds one value for the
	/// whole clip. A click switches the editor service between the two; Update shows the
	/// service's state again when it changed.
	/// </summary>
	public class InstantKeyframeGadgetControl : UserControl, ISupportInitialize {
		private CheckBox keyframeCheck;
		private bool Initialized = true;
		private int DisableNotifyCount = 0;
		/// <summary>
		/// Starts at uint.MaxValue so the first Update after linking reads the service.
		/// </summary>
		private uint LastModifyCount = uint.MaxValue;

		public InstantKeyframeGadgetControl() {
			keyframeCheck = new CheckBox();
			SuspendLayout();
			keyframeCheck.Name = "keyframeCheck";
			keyframeCheck.Appearance = Appearance.Button;
			keyframeCheck.AutoSize = false;
			keyframeCheck.Size = new Size(22, 22);
			keyframeCheck.Margin = new Padding(0);
			keyframeCheck.Text = "\u25C6";
			keyframeCheck.TextAlign = ContentAlignment.MiddleCenter;
			keyframeCheck.FlatStyle = FlatStyle.Flat;
			keyframeCheck.FlatAppearance.BorderSize = 0;
			keyframeCheck.Enabled = false;
			keyframeCheck.CheckedChanged += new EventHandler(keyframeCheck_CheckedChanged);
			Controls.Add(keyframeCheck);
			Name = "InstantKeyframeGadgetControl";
			Size = new Size(24, 24);
			BackColor = Color.Transparent;
			ResumeLayout(false);
		}

		private IMediaKeyframeInstantEditorService mInstantEditorService;
		[DefaultValue(typeof(IMediaKeyframeInstantEditorService), "null")]
		[Category("Linking")]
		public IMediaKeyframeInstantEditorService InstantEditorService {
			[System.Diagnostics.DebuggerStepThrough]
			get { return mInstantEditorService; }
			set {
				if (mInstantEditorService != value) {
					mInstantEditorService = value;
					LastModifyCount = uint.MaxValue;
					if (Initialized)
						Update();
				}
			}
		}

		private MediaPropertyComponent mMediaProperty;
		[DefaultValue(typeof(MediaPropertyComponent), "null")]
		[Category("Linking")]
		public MediaPropertyComponent MediaProperty {
			[System.Diagnostics.DebuggerStepThrough]
			get { return mMediaProperty; }
			set {
				if (mMediaProperty != value) {
					if (mMediaProperty != null)
						mMediaProperty.OnlineChanged -= new EventHandler(mMediaProperty_OnlineChanged);
					mMediaProperty = value;
					if (mMediaProperty != null)
						mMediaProperty.OnlineChanged += new EventHandler(mMediaProperty_OnlineChanged);
					if (Initialized)
						Update();
				}
			}
		}

		/// <summary>
		/// True while the parameter is keyframed, that is while the service is not time invariant.
		/// </summary>
		[Browsable(false)]
		public bool Keyframed {
			get { return keyframeCheck.Checked; }
		}

		public void BeginInit() {
			Initialized = false;
		}

		public void EndInit() {
			Initialized = true;
			Update();
		}

		/// <summary>
		/// Reads the service's state when its modify count moved. The switch can be used only with
		/// a service and, when a media property is linked, only while its media is online.
		/// </summary>
		public new void Update() {
			IMediaKeyframeInstantEditorService service = mInstantEditorService;
			bool usable = service != null && (mMediaProperty == null || mMediaProperty.Online);
			keyframeCheck.Enabled = usable && Enabled;
			if (service == null) {
				LastModifyCount = uint.MaxValue;
				SetChecked(false);
				return;
			}
			uint modifyCount = service.ModifyCount;
			if (modifyCount != LastModifyCount) {
				LastModifyCount = modifyCount;
				SetChecked(!service.TimeInvariant);
			}
		}

		private void SetChecked(bool value) {
			try {
				DisableNotifyCount++;
				keyframeCheck.Checked = value;
				keyframeCheck.ForeColor = value ? Color.Orange : Color.Gray;
			}
			finally {
				DisableNotifyCount--;
			}
		}

		protected override void OnEnabledChanged(EventArgs e) {
			base.OnEnabledChanged(e);
			keyframeCheck.Enabled = Enabled && mInstantEditorService != null && (mMediaProperty == null || mMediaProperty.Online);
		}

		private void mMediaProperty_OnlineChanged(object sender, EventArgs e) {
			if (Initialized)
				Update();
		}

		private void keyframeCheck_CheckedChanged(object sender, EventArgs e) {
			if (!Initialized || DisableNotifyCount != 0 || DesignMode)
				return;
			IMediaKeyframeInstantEditorService service = mInstantEditorService;
			if (service == null)
				return;
			service.TimeInvariant = !keyframeCheck.Checked;
			keyframeCheck.ForeColor = keyframeCheck.Checked ? Color.Orange : Color.Gray;
			LastModifyCount = service.ModifyCount;
		}

		protected override void Dispose(bool disposing) {
			if (disposing) {
				InstantEditorService = null;
				MediaProperty = null;
			}
			base.Dispose(disposing);
		}
	}
}
