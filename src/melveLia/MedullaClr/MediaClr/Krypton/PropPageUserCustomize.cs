/*
 * Shows up to three check boxes for keyboard and mouse settings, chosen by the Edit* switches.
 * ReadValues loads the program-wide mouse wheel direction and two persistent settings into the
 * boxes and keeps copies in the mShown* fields. Modified compares only the visible boxes against
 * those copies, and Apply writes only those settings before reading back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.MedullaClr.MediaClr.Krypton {
	/// <summary>
	/// Keyboard and mouse: the mouse wheel's direction (the program-wide MediaSingletonComponent),
	/// navigation with the number block and the time span shown on the time line (stored
	/// settings under MediaParam.ID_NumBlockNavigation and ID_TimelineShowTimeSpan). The Edit*
	/// switches choose the check boxes the page shows; Apply writes the shown ones back.
	/// </summary>
	public class PropPageUserCustomize : UserControl, IPropertryPage {
		private FlowLayoutPanel flow;
		private KryptonCheckBox mouseWheelForwardCheckBox;
		private KryptonCheckBox numBlockNavigationCheckBox;
		private KryptonCheckBox showTimeSpanCheckBox;
		private bool mShownWheelForward;
		private bool mShownNumBlock;
		private bool mShownTimeSpan;

		public PropPageUserCustomize() {
			InitializeComponent();
		}

		private void InitializeComponent() {
			flow = new FlowLayoutPanel();
			mouseWheelForwardCheckBox = new KryptonCheckBox();
			numBlockNavigationCheckBox = new KryptonCheckBox();
			showTimeSpanCheckBox = new KryptonCheckBox();
			SuspendLayout();
			flow.Dock = DockStyle.Fill;
			flow.FlowDirection = FlowDirection.TopDown;
			flow.WrapContents = false;
			flow.Padding = new Padding(4);
			flow.Name = "flow";
			mouseWheelForwardCheckBox.Text = "Mouse wheel forward moves forward in time";
			mouseWheelForwardCheckBox.Name = "mouseWheelForwardCheckBox";
			numBlockNavigationCheckBox.Text = "Navigate with the number block";
			numBlockNavigationCheckBox.Name = "numBlockNavigationCheckBox";
			showTimeSpanCheckBox.Text = "Show the time span on the time line";
			showTimeSpanCheckBox.Name = "showTimeSpanCheckBox";
			foreach (KryptonCheckBox box in new KryptonCheckBox[] { mouseWheelForwardCheckBox, numBlockNavigationCheckBox, showTimeSpanCheckBox }) {
				box.AutoSize = true;
				flow.Controls.Add(box);
			}
			Controls.Add(flow);
			MinimumSize = new Size(300, 100);
			Name = "PropPageUserCustomize";
			Size = new Size(300, 100);
			Text = "Keyboard and mouse";
			ResumeLayout(false);
		}

		[DefaultValue(false)]
		public bool EditMouseWheelForward { get; set; }

		[DefaultValue(false)]
		public bool EditNumBlockNavigation { get; set; }

		[DefaultValue(false)]
		public bool EditShowTimeSpan { get; set; }

		#region IPropertryPage

		/// <summary>
		/// A hidden box never counts as a change.
		/// </summary>
		public bool Modified {
			get {
				return (EditMouseWheelForward && mouseWheelForwardCheckBox.Checked != mShownWheelForward)
					|| (EditNumBlockNavigation && numBlockNavigationCheckBox.Checked != mShownNumBlock)
					|| (EditShowTimeSpan && showTimeSpanCheckBox.Checked != mShownTimeSpan);
			}
		}

		public bool UndoAble {
			get { return false; }
		}

		public void Setup() {
			mouseWheelForwardCheckBox.Visible = EditMouseWheelForward;
			numBlockNavigationCheckBox.Visible = EditNumBlockNavigation;
			showTimeSpanCheckBox.Visible = EditShowTimeSpan;
			ReadValues();
		}

		public void Undo() {
		}

		public void Apply() {
			if (EditMouseWheelForward)
				MediaSingletonComponent.Singleton.MouseWheelForward = mouseWheelForwardCheckBox.Checked;
			if (EditNumBlockNavigation)
				Medulla.PersistentEnvarcSetBool(MediaParam.ID_NumBlockNavigation, numBlockNavigationCheckBox.Checked);
			if (EditShowTimeSpan)
				Medulla.PersistentEnvarcSetBool(MediaParam.ID_TimelineShowTimeSpan, showTimeSpanCheckBox.Checked);
			ReadValues();
		}

		#endregion

		private void ReadValues() {
			mShownWheelForward = MediaSingletonComponent.Singleton.MouseWheelForward;
			// When nothing is stored, number block navigation reads as on and the time span as
			// off.
			Medulla.PersistentEnvarcGetBool(MediaParam.ID_NumBlockNavigation, out mShownNumBlock, true);
			Medulla.PersistentEnvarcGetBool(MediaParam.ID_TimelineShowTimeSpan, out mShownTimeSpan, false);
			mouseWheelForwardCheckBox.Checked = mShownWheelForward;
			numBlockNavigationCheckBox.Checked = mShownNumBlock;
			showTimeSpanCheckBox.Checked = mShownTimeSpan;
		}
	}
}
