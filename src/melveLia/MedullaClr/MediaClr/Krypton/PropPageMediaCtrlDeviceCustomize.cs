/*
 * Lets the user turn the linked MediaInputDeviceComponent on or off. The MediaInputDevice setter
 * moves a DeviceChanged subscription along with the property, and Dispose drops it by setting the
 * property to null. ReadDevice shows the device state and stores whether it is started in
 * mShownUse, and Modified compares the check box against that. Apply starts or stops the device
 * and then reads the state back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.MedullaClr.MediaClr.Krypton {
	/// <summary>
	/// The input device (joystick, jog/shuttle): shows the connected device and whether it is
	/// used. Apply starts the device when the box is checked (and reports when none is found) or
	/// stops it when the box is cleared.
	/// </summary>
	public class PropPageMediaCtrlDeviceCustomize : UserControl, IPropertryPage {
		/// <summary>
		/// The setter does nothing when given the current value, so the handler is never added
		/// twice.
		/// </summary>
		private MediaInputDeviceComponent mMediaInputDevice;
		private bool mShownUse;
		private FlowLayoutPanel flow;
		private KryptonLabel deviceLabel;
		private KryptonCheckBox useDeviceCheckBox;

		public PropPageMediaCtrlDeviceCustomize() {
			InitializeComponent();
		}

		private void InitializeComponent() {
			flow = new FlowLayoutPanel();
			deviceLabel = new KryptonLabel();
			useDeviceCheckBox = new KryptonCheckBox();
			SuspendLayout();
			flow.Dock = DockStyle.Fill;
			flow.FlowDirection = FlowDirection.TopDown;
			flow.WrapContents = false;
			flow.Padding = new Padding(4);
			flow.Name = "flow";
			deviceLabel.AutoSize = true;
			deviceLabel.Name = "deviceLabel";
			useDeviceCheckBox.AutoSize = true;
			useDeviceCheckBox.Text = "Use the input device";
			useDeviceCheckBox.Name = "useDeviceCheckBox";
			flow.Controls.Add(deviceLabel);
			flow.Controls.Add(useDeviceCheckBox);
			Controls.Add(flow);
			MinimumSize = new Size(260, 80);
			Name = "PropPageMediaCtrlDeviceCustomize";
			Size = new Size(260, 80);
			ResumeLayout(false);
		}

		protected override void Dispose(bool disposing) {
			if (disposing)
				MediaInputDevice = null;
			base.Dispose(disposing);
		}

		[Category("Linking")]
		[DefaultValue(null)]
		public MediaInputDeviceComponent MediaInputDevice {
			get { return mMediaInputDevice; }
			set {
				if (mMediaInputDevice != value) {
					if (mMediaInputDevice != null)
						mMediaInputDevice.DeviceChanged -= new EventHandler(mMediaInputDevice_DeviceChanged);
					mMediaInputDevice = value;
					if (mMediaInputDevice != null)
						mMediaInputDevice.DeviceChanged += new EventHandler(mMediaInputDevice_DeviceChanged);
				}
			}
		}

		#region IPropertryPage

		public bool Modified {
			// Without a linked device the page never reports a change.
			get { return mMediaInputDevice != null && useDeviceCheckBox.Checked != mShownUse; }
		}

		public bool UndoAble {
			get { return false; }
		}

		public void Setup() {
			// Without a device the check box cannot be changed.
			useDeviceCheckBox.Enabled = mMediaInputDevice != null;
			ReadDevice();
		}

		public void Undo() {
		}

		/// <summary>Throws when the device is to be used and none is connected; the box stays checked.</summary>
		public void Apply() {
			if (mMediaInputDevice == null)
				return;
			if (useDeviceCheckBox.Checked) {
				// AutoStart is tried only when the device is not already started. If it fails, the
				// throw skips ReadDevice, so the box stays checked.
				if (!mMediaInputDevice.Started && !mMediaInputDevice.AutoStart())
					throw new InvalidOperationException("No input device is connected.");
			}
			else {
				mMediaInputDevice.Stop();
			}
			ReadDevice();
		}

		#endregion

		private void ReadDevice() {
			// The check box follows whether the device is started, not what the user last chose.
			// The label names the device only when it is started and has a non-empty name.
			bool started = mMediaInputDevice != null && mMediaInputDevice.Started;
			string name = mMediaInputDevice != null ? mMediaInputDevice.DeviceName : "";
			deviceLabel.Text = started && !string.IsNullOrEmpty(name) ? "Device: " + name : "No input device connected";
			mShownUse = started;
			useDeviceCheckBox.Checked = started;
		}

		private void mMediaInputDevice_DeviceChanged(object sender, EventArgs e) {
			// A change from outside refreshes the snapshot, which also discards an edit made on
			// the page but not yet applied.
			ReadDevice();
		}
	}
}
