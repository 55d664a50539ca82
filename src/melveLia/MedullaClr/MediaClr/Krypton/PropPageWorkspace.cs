/*
 * Lets the user show or hide up to four linked workspace cells, one check box each. mCells, mShown
 * and the CheckBoxes array share indexes: image media bin, presets, histogram, input device. Setup
 * hides the boxes of unlinked cells. ReadCells copies each cell's visibility into mShown and the
 * boxes. Apply sets the linked cells' visibility from the boxes and reads back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Workspace;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.MedullaClr.MediaClr.Krypton {
	/// <summary>
	/// Which optional panels of the main window's workspace are shown: the image media bin, the
	/// preset tree, the histogram and the input device panel. Each check box stands for one
	/// workspace cell; a cell that is not given has no check box. Apply shows or hides the cells.
	/// </summary>
	public class PropPageWorkspace : UserControl, IPropertryPage {
		private FlowLayoutPanel flow;
		private KryptonCheckBox imageMediaBinCheckBox;
		private KryptonCheckBox presetTreeViewCheckBox;
		private KryptonCheckBox histogramCheckBox;
		private KryptonCheckBox mediaDeviceCheckBox;
		/// <summary>
		/// Slots 0 to 3 hold the image media bin, presets, histogram and input device cells, in the
		/// order CheckBoxes returns the boxes.
		/// </summary>
		private KryptonWorkspaceCell[] mCells = new KryptonWorkspaceCell[4];
		private bool[] mShown = new bool[4];

		public PropPageWorkspace() {
			InitializeComponent();
		}

		private void InitializeComponent() {
			flow = new FlowLayoutPanel();
			imageMediaBinCheckBox = new KryptonCheckBox();
			presetTreeViewCheckBox = new KryptonCheckBox();
			histogramCheckBox = new KryptonCheckBox();
			mediaDeviceCheckBox = new KryptonCheckBox();
			SuspendLayout();
			flow.Dock = DockStyle.Fill;
			flow.FlowDirection = FlowDirection.TopDown;
			flow.WrapContents = false;
			flow.Padding = new Padding(4);
			flow.Name = "flow";
			imageMediaBinCheckBox.Text = "Image media bin";
			imageMediaBinCheckBox.Name = "imageMediaBinCheckBox";
			presetTreeViewCheckBox.Text = "Presets";
			presetTreeViewCheckBox.Name = "presetTreeViewCheckBox";
			histogramCheckBox.Text = "Histogram";
			histogramCheckBox.Name = "histogramCheckBox";
			mediaDeviceCheckBox.Text = "Input device";
			mediaDeviceCheckBox.Name = "mediaDeviceCheckBox";
			foreach (KryptonCheckBox box in CheckBoxes) {
				box.AutoSize = true;
				flow.Controls.Add(box);
			}
			Controls.Add(flow);
			MinimumSize = new Size(240, 130);
			Name = "PropPageWorkspace";
			Size = new Size(240, 130);
			ResumeLayout(false);
		}

		/// <summary>
		/// Builds a new array on each call; its order must match the mCells slots.
		/// </summary>
		private KryptonCheckBox[] CheckBoxes {
			get { return new KryptonCheckBox[] { imageMediaBinCheckBox, presetTreeViewCheckBox, histogramCheckBox, mediaDeviceCheckBox }; }
		}

		[Category("Linking")]
		[DefaultValue(null)]
		public KryptonWorkspaceCell ImageMediaBinCell {
			get { return mCells[0]; }
			set { mCells[0] = value; }
		}

		[Category("Linking")]
		[DefaultValue(null)]
		public KryptonWorkspaceCell PresetTreeViewCell {
			get { return mCells[1]; }
			set { mCells[1] = value; }
		}

		[Category("Linking")]
		[DefaultValue(null)]
		public KryptonWorkspaceCell HistogramCell {
			get { return mCells[2]; }
			set { mCells[2] = value; }
		}

		[Category("Linking")]
		[DefaultValue(null)]
		public KryptonWorkspaceCell MediaDeviceCell {
			get { return mCells[3]; }
			set { mCells[3] = value; }
		}

		#region IPropertryPage

		public bool Modified {
			get {
				KryptonCheckBox[] boxes = CheckBoxes;
				for (int i = 0; i < mCells.Length; i++) {
					if (mCells[i] != null && boxes[i].Checked != mShown[i])
						return true;
				}
				return false;
			}
		}

		public bool UndoAble {
			get { return false; }
		}

		public void Setup() {
			KryptonCheckBox[] boxes = CheckBoxes;
			for (int i = 0; i < mCells.Length; i++)
				boxes[i].Visible = mCells[i] != null;
			ReadCells();
		}

		public void Undo() {
		}

		public void Apply() {
			KryptonCheckBox[] boxes = CheckBoxes;
			for (int i = 0; i < mCells.Length; i++) {
				if (mCells[i] != null)
					mCells[i].Visible = boxes[i].Checked;
			}
			ReadCells();
		}

		#endregion

		private void ReadCells() {
			KryptonCheckBox[] boxes = CheckBoxes;
			for (int i = 0; i < mCells.Length; i++) {
				// A slot with no linked cell reads as not shown.
				mShown[i] = mCells[i] != null && mCells[i].Visible;
				boxes[i].Checked = mShown[i];
			}
		}
	}
}
