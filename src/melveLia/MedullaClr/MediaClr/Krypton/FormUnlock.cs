using System;
using System.Drawing;
using System.Windows.Forms;

namespace melveLia.MedullaClr.MediaClr.Krypton {
	/// <summary>
	/// Asks for the activation of the program: the user enters a product key and activates
	/// online or, where OfflineSupported, with the response code of an offline activation, through
	/// the activation service (PAV2ServiceComponentClr). A refusal is shown with its reason; an
	/// activation closes the dialog with OK. (The service's stand-in refuses every request, so the
	/// program stays unregistered.)
	/// </summary>
	public class FormUnlock : Form {
		private static string mOfflineProductName;

		/// <summary>
		/// The product name an offline activation request names.
		/// </summary>
		public static string OfflineProductName {
			get { return mOfflineProductName ?? FormAbout.AssemblyTitle; }
			set { mOfflineProductName = value; }
		}

		/// <summary>
		/// Whether the dialog offers the offline activation.
		/// </summary>
		public static bool OfflineSupported { get; set; }

		private TextBox keyTextBox;
		private TextBox responseTextBox;
		private Label statusLabel;

		public FormUnlock() {
			Label keyLabel = new Label();
			Label responseLabel = new Label();
			Button onlineButton = new Button();
			Button offlineButton = new Button();
			Button cancelButton = new Button();
			keyTextBox = new TextBox();
			responseTextBox = new TextBox();
			statusLabel = new Label();
			SuspendLayout();
			keyLabel.Text = "Product key:";
			keyLabel.AutoSize = true;
			keyLabel.Location = new Point(12, 16);
			keyTextBox.Location = new Point(12, 36);
			keyTextBox.Width = 330;
			keyTextBox.Name = "keyTextBox";
			onlineButton.Text = "Activate online";
			onlineButton.Location = new Point(222, 64);
			onlineButton.Width = 120;
			onlineButton.Name = "onlineButton";
			onlineButton.Click += new EventHandler(onlineButton_Click);
			responseLabel.Text = "Offline response code for " + OfflineProductName + ":";
			responseLabel.AutoSize = true;
			responseLabel.Location = new Point(12, 100);
			responseTextBox.Location = new Point(12, 120);
			responseTextBox.Width = 330;
			responseTextBox.Name = "responseTextBox";
			offlineButton.Text = "Activate offline";
			offlineButton.Location = new Point(222, 148);
			offlineButton.Width = 120;
			offlineButton.Name = "offlineButton";
			offlineButton.Click += new EventHandler(offlineButton_Click);
			responseLabel.Visible = responseTextBox.Visible = offlineButton.Visible = OfflineSupported;
			statusLabel.Location = new Point(12, 184);
			statusLabel.Size = new Size(330, 36);
			statusLabel.ForeColor = Color.DarkRed;
			statusLabel.Name = "statusLabel";
			cancelButton.Text = "Close";
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.Location = new Point(267, 226);
			cancelButton.Name = "cancelButton";
			Controls.AddRange(new Control[] { keyLabel, keyTextBox, onlineButton, responseLabel, responseTextBox, offlineButton, statusLabel, cancelButton });
			CancelButton = cancelButton;
			ClientSize = new Size(354, 262);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Activate " + FormAbout.AssemblyProduct;
			Name = "FormUnlock";
			ResumeLayout(false);
			PerformLayout();
		}

		/// <summary>
		/// The status text after the last attempt.
		/// </summary>
		public string StatusText {
			get { return statusLabel.Text; }
		}

		/// <summary>
		/// Hands a key (and, offline, a response code) to the activation service. Returns whether
		/// it activated; a refusal shows its reason.
		/// </summary>
		public bool Activate(string productKey, string offlineResponse) {
			if (string.IsNullOrEmpty(productKey) || productKey.Trim().Length == 0) {
				statusLabel.Text = "Enter a product key.";
				return false;
			}
			if (offlineResponse != null && !OfflineSupported) {
				statusLabel.Text = "Offline activation is not offered.";
				return false;
			}
			string reason;
			if (!PAV2ServiceComponentClr.Activate(productKey.Trim(), offlineResponse, out reason)) {
				statusLabel.Text = reason + " " + OfflineProductName + " stays unregistered.";
				return false;
			}
			statusLabel.Text = string.Empty;
			DialogResult = DialogResult.OK;
			return true;
		}

		private void onlineButton_Click(object sender, EventArgs e) {
			Activate(keyTextBox.Text, null);
		}

		private void offlineButton_Click(object sender, EventArgs e) {
			Activate(keyTextBox.Text, responseTextBox.Text);
		}
	}
}
