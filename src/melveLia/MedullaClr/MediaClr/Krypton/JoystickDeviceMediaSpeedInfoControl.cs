/*
 * Shows which input device drives the playback speed and the last step its shuttle gave, and
 * raises Setup when the link is clicked. Two device components, a plain one and a MIDI one, are
 * linked through Relink, which hooks DeviceChanged and registers a shuttle event item on each;
 * both events lead to UpdateInfo. ActiveDevice picks the device shown. Between BeginInit and
 * EndInit redraws are held back, and EndInit redraws once. Dispose unlinks both devices, so their
 * event items are removed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.MedullaClr.MediaClr.Krypton {
	/// <summary>
	/// The input device page: which device (joystick or MIDI controller) drives the playback
	/// speed, and the last speed step its shuttle gave. Without a device it says so. The setup link
	/// raises Setup, where the owner opens the device settings.
	/// </summary>
	public class JoystickDeviceMediaSpeedInfoControl : UserControl, ISupportInitialize {
		/// <summary>
		/// The ID under which this page listens to the shuttle of a device.
		/// </summary>
		public static readonly Guid ShuttleEventID = new Guid("D2B4C7E1-5A38-4F0B-9E61-7A0C3F5B2D84");

		private Label deviceLabel;
		private Label speedLabel;
		private LinkLabel setupLinkLabel;
		private bool Initialized = true;
		/// <summary>
		/// ShuttleItem belongs to MediaInputDevice and MidiShuttleItem to MediaMidiInputDevice;
		/// each is null while its device is unlinked.
		/// </summary>
		private MediaInputDeviceEventItem ShuttleItem;
		private MediaInputDeviceEventItem MidiShuttleItem;

		public event EventHandler Setup;

		public JoystickDeviceMediaSpeedInfoControl() {
			deviceLabel = new Label();
			speedLabel = new Label();
			setupLinkLabel = new LinkLabel();
			SuspendLayout();
			deviceLabel.Dock = DockStyle.Top;
			deviceLabel.AutoSize = false;
			deviceLabel.Height = 18;
			deviceLabel.ForeColor = Color.White;
			deviceLabel.Name = "deviceLabel";
			speedLabel.Dock = DockStyle.Top;
			speedLabel.AutoSize = false;
			speedLabel.Height = 18;
			speedLabel.ForeColor = Color.Silver;
			speedLabel.Name = "speedLabel";
			// The rest of the page: the workspace cell leaves room for only two lines.
			setupLinkLabel.Dock = DockStyle.Fill;
			setupLinkLabel.Text = "Setup...";
			setupLinkLabel.LinkColor = Color.LightSkyBlue;
			setupLinkLabel.Name = "setupLinkLabel";
			setupLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(setupLinkLabel_LinkClicked);
			// Added in reverse order because docking lays out the last added control first:
			// deviceLabel ends up on top, speedLabel under it, and the link fills what is left.
			Controls.Add(setupLinkLabel);
			Controls.Add(speedLabel);
			Controls.Add(deviceLabel);
			Name = "JoystickDeviceMediaSpeedInfoControl";
			Size = new Size(110, 50);
			ResumeLayout(false);
			// Runs here so the page reads "No input device" before any device is linked.
			UpdateInfo();
		}

		private MediaInputDeviceComponent mMediaInputDevice;
		[DefaultValue(null)]
		[Category("Linking")]
		public MediaInputDeviceComponent MediaInputDevice {
			get { return mMediaInputDevice; }
			set { Relink(ref mMediaInputDevice, ref ShuttleItem, value); }
		}

		private MediaInputDeviceComponent mMediaMidiInputDevice;
		[DefaultValue(null)]
		[Category("Linking")]
		public MediaInputDeviceComponent MediaMidiInputDevice {
			get { return mMediaMidiInputDevice; }
			set { Relink(ref mMediaMidiInputDevice, ref MidiShuttleItem, value); }
		}

		/// <summary>
		/// The ref parameters let both device properties share this routine. The old device's
		/// handler and event item are removed before the new device is taken, so an unlinked device
		/// keeps nothing of this page; setting the same device again does nothing.
		/// </summary>
		private void Relink(ref MediaInputDeviceComponent field, ref MediaInputDeviceEventItem item, MediaInputDeviceComponent value) {
			if (field == value)
				return;
			if (field != null) {
				field.DeviceChanged -= new EventHandler(device_DeviceChanged);
				if (item != null) {
					item.Changed -= new EventHandler(shuttleItem_Changed);
					field.RemoveEventItem(item);
					item = null;
				}
			}
			field = value;
			if (field != null) {
				field.DeviceChanged += new EventHandler(device_DeviceChanged);
				// Both devices register under the same ShuttleEventID, but each item lives on its
				// own device.
				item = field.CreateEventItem(ShuttleEventID);
				item.Name = "Shuttle";
				item.Changed += new EventHandler(shuttleItem_Changed);
			}
			if (Initialized)
				UpdateInfo();
		}

		public void BeginInit() {
			Initialized = false;
		}

		public void EndInit() {
			Initialized = true;
			UpdateInfo();
		}

		/// <summary>
		/// The plain device wins when both are started; a linked device that is not started counts
		/// as none, so the result can be null.
		/// </summary>
		private MediaInputDeviceComponent ActiveDevice {
			get {
				if (mMediaInputDevice != null && mMediaInputDevice.Started)
					return mMediaInputDevice;
				if (mMediaMidiInputDevice != null && mMediaMidiInputDevice.Started)
					return mMediaMidiInputDevice;
				return null;
			}
		}

		private void UpdateInfo() {
			MediaInputDeviceComponent device = ActiveDevice;
			// Without a device there is no speed line, so the setup link moves up into view.
			speedLabel.Visible = device != null;
			if (device == null) {
				deviceLabel.Text = "No input device";
				speedLabel.Text = string.Empty;
			}
			else {
				deviceLabel.Text = device.DeviceName;
				MediaInputDeviceEventItem item = device == mMediaInputDevice ? ShuttleItem : MidiShuttleItem;
				// A missing item reads as 0. Delta -3 shows "Speed -3", 2 shows "Speed +2", and 0
				// shows "Speed 0".
				int delta = item == null ? 0 : item.Delta;
				speedLabel.Text = "Speed " + (delta > 0 ? "+" : string.Empty) + delta;
			}
		}

		private void device_DeviceChanged(object sender, EventArgs e) {
			if (Initialized)
				UpdateInfo();
		}

		private void shuttleItem_Changed(object sender, EventArgs e) {
			if (Initialized)
				UpdateInfo();
		}

		private void setupLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			if (Setup != null)
				Setup(this, EventArgs.Empty);
		}

		protected override void Dispose(bool disposing) {
			if (disposing) {
				// Setting null goes through Relink, which unhooks the events and removes the event
				// items from the device.
				MediaInputDevice = null;
				MediaMidiInputDevice = null;
			}
			base.Dispose(disposing);
		}
	}
}
