using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace melveLia.MedullaClr.MediaClr.Krypton {
	/// <summary>
	/// A band laid over the viewer: a comment line and one large button. A click on the button
	/// raises the control's own Click, so the owner hooks the action there.
	/// </summary>
	public class OverlayButtonControl : UserControl {
		private Label commentLabel;
		private Button actionButton;

		public OverlayButtonControl() {
			commentLabel = new Label();
			actionButton = new Button();
			SuspendLayout();
			commentLabel.Dock = DockStyle.Top;
			commentLabel.AutoSize = false;
			commentLabel.Height = 24;
			commentLabel.TextAlign = ContentAlignment.MiddleCenter;
			commentLabel.ForeColor = Color.White;
			commentLabel.BackColor = Color.Transparent;
			commentLabel.Visible = false;
			commentLabel.Name = "commentLabel";
			actionButton.Dock = DockStyle.Fill;
			actionButton.FlatStyle = FlatStyle.Flat;
			actionButton.ForeColor = Color.White;
			actionButton.BackColor = Color.FromArgb(64, 64, 64);
			actionButton.TextImageRelation = TextImageRelation.ImageBeforeText;
			actionButton.Name = "actionButton";
			actionButton.Click += new EventHandler(actionButton_Click);
			Controls.Add(actionButton);
			Controls.Add(commentLabel);
			BackColor = Color.FromArgb(48, 48, 48);
			Padding = new Padding(8, 4, 8, 8);
			Size = new Size(300, 80);
			Name = "OverlayButtonControl";
			ResumeLayout(false);
		}

		[DefaultValue(null)]
		public string CommentText {
			get { return commentLabel.Text; }
			set {
				commentLabel.Text = value;
				commentLabel.Visible = !string.IsNullOrEmpty(value);
			}
		}

		[DefaultValue(null)]
		public string ButtonText {
			get { return actionButton.Text; }
			set { actionButton.Text = value; }
		}

		[DefaultValue(null)]
		public Image ButtonImage {
			get { return actionButton.Image; }
			set { actionButton.Image = value; }
		}

		private void actionButton_Click(object sender, EventArgs e) {
			OnClick(e);
		}
	}
}
