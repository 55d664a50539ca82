/*
 * Turns button clicks into edits of a bin component, acting on the clips selected in a linked
 * MediaBinListViewControl. The bin's BinClipsChanged event and the list's SelectionChanged event
 * both lead to UpdateButtons, which reads the list's selection to enable or disable the buttons.
 * Add and remove go through the bin's AddMediaRange and RemoveClip, and moving reorders the bin's
 * clip collection in place. Properties and folder requests are passed to the owner as events
 * carrying the clips. Every button starts hidden until its Show property is set.
 */
namespace melveLia.MedullaClr.MediaClr.FormControls
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.IO;
	using System.Windows.Forms;
	using melveLia.MedullaClr;
	using melveLia.MedullaClr.MediaClr;
	using melveLia.MedullaClr.MediaClr.Service;

	/// <summary>
	/// The tool bar over a bin's list: add files, remove the selected clips, move them up or down
	/// in the bin, edit their properties and open their folder. Which buttons show is chosen by
	/// the Show... properties; properties and folder are handed to the owner through the
	/// EditProperties and OpenFolder events.
	/// </summary>
	public class MediaBinTools : UserControl, ISupportInitialize
	{
		/// <summary>
		/// Between BeginInit and EndInit this is false and UpdateButtons does nothing, so the
		/// designer can set MediaClipBin and ListView in any order; EndInit then runs UpdateButtons
		/// once.
		/// </summary>
		private bool Initialized = true;

		private MediaBinComponent mMediaClipBin;
		private MediaBinListViewControl mListView;
		private bool mDoubleClickProperty;

		private ToolStrip toolStrip;
		private ToolStripButton addButton;
		private ToolStripButton removeButton;
		private ToolStripButton moveUpButton;
		private ToolStripButton moveDownButton;
		private ToolStripButton propertyButton;
		private ToolStripButton openFolderButton;

		public MediaBinTools()
		{
			// The buttons must exist before UpdateButtons sets their Enabled flags, so
			// InitializeComponent comes first.
			InitializeComponent();
			UpdateButtons();
		}

		private void InitializeComponent()
		{
			this.toolStrip = new ToolStrip();
			this.addButton = new ToolStripButton();
			this.removeButton = new ToolStripButton();
			this.moveUpButton = new ToolStripButton();
			this.moveDownButton = new ToolStripButton();
			this.propertyButton = new ToolStripButton();
			this.openFolderButton = new ToolStripButton();
			this.toolStrip.SuspendLayout();
			this.SuspendLayout();

			this.addButton.Text = Localize.Txt_Button_Add_BEE54634A36D465A80F5B2D9C795CAD4;
			this.addButton.Visible = false;
			this.addButton.Click += new EventHandler(this.addButton_Click);
			this.removeButton.Text = Localize.Txt_Button_Remove_6F2D16F80F5F420CB35B0BDFA5141B78;
			this.removeButton.Visible = false;
			this.removeButton.Click += new EventHandler(this.removeButton_Click);
			this.moveUpButton.Text = Localize.Txt_Button_MoveUp_E71CB7D7492C4EEEAEA80A582443FA1C;
			this.moveUpButton.Visible = false;
			this.moveUpButton.Click += new EventHandler(this.moveUpButton_Click);
			this.moveDownButton.Text = Localize.Txt_Button_MoveDown_824FC97166964660891CA1E713D2B43D;
			this.moveDownButton.Visible = false;
			this.moveDownButton.Click += new EventHandler(this.moveDownButton_Click);
			this.propertyButton.Text = Localize.Txt_Button_Properties_2271A02442BB41B3A42E7A0F15269FF3;
			this.propertyButton.Visible = false;
			this.propertyButton.Click += new EventHandler(this.propertyButton_Click);
			this.openFolderButton.Text = Localize.Txt_Status_Path_A9B5DE7FC4F04387B6610AC00C8741E3;
			this.openFolderButton.Visible = false;
			this.openFolderButton.Click += new EventHandler(this.openFolderButton_Click);

			this.toolStrip.Dock = DockStyle.Fill;
			this.toolStrip.GripStyle = ToolStripGripStyle.Hidden;
			this.toolStrip.Items.AddRange(new ToolStripItem[] {
				this.addButton, this.removeButton, this.moveUpButton, this.moveDownButton, this.propertyButton, this.openFolderButton });
			this.Controls.Add(this.toolStrip);
			this.Name = "MediaBinTools";
			this.Size = new System.Drawing.Size(139, 25);
			this.toolStrip.ResumeLayout(false);
			this.toolStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Going through the setters unhooks this control's handlers from the bin and the
				// list; clearing the two events drops the owner's handlers.
				this.MediaClipBin = null;
				this.ListView = null;
				EditProperties = null;
				OpenFolder = null;
			}
			base.Dispose(disposing);
		}

		void ISupportInitialize.BeginInit()
		{
			Initialized = false;
		}

		void ISupportInitialize.EndInit()
		{
			Initialized = true;
			UpdateButtons();
		}

		/// <summary>
		/// The user asks for the properties of the selected clips.
		/// </summary>
		public event EventHandler<MediaBinListViewControl.ItemEventArgs> EditProperties;

		/// <summary>
		/// The user asks to see the folder of the selected clips. Without a handler the folder of
		/// the first clip is opened in the file manager.
		/// </summary>
		public event EventHandler<MediaBinListViewControl.ItemEventArgs> OpenFolder;

		#region Linking and options

		[Category("Linking")]
		[DefaultValue(null)]
		public MediaBinComponent MediaClipBin
		{
			[DebuggerStepThrough]
			get { return mMediaClipBin; }
			set
			{
				if (mMediaClipBin != value)
				{
					if (mMediaClipBin != null)
						mMediaClipBin.BinClipsChanged -= new EventHandler(Bin_Changed);
					mMediaClipBin = value;
					if (mMediaClipBin != null)
						mMediaClipBin.BinClipsChanged += new EventHandler(Bin_Changed);
					UpdateButtons();
				}
			}
		}

		[Category("Linking")]
		[DefaultValue(null)]
		public MediaBinListViewControl ListView
		{
			[DebuggerStepThrough]
			get { return mListView; }
			set
			{
				if (mListView != value)
				{
					if (mListView != null)
					{
						mListView.SelectionChanged -= new EventHandler(Bin_Changed);
						mListView.DoubleClick -= new EventHandler(ListView_DoubleClick);
					}
					mListView = value;
					if (mListView != null)
					{
						// Sharing Bin_Changed with the bin's event means a new selection or a
						// changed bin both re-check which buttons apply.
						mListView.SelectionChanged += new EventHandler(Bin_Changed);
						mListView.DoubleClick += new EventHandler(ListView_DoubleClick);
					}
					UpdateButtons();
				}
			}
		}

		/// <summary>
		/// A double click on a clip of the list asks for its properties.
		/// </summary>
		[Category("Behavior")]
		[DefaultValue(false)]
		public bool DoubleClickProperty
		{
			get { return mDoubleClickProperty; }
			set { mDoubleClickProperty = value; }
		}

		[Category("Appearance")]
		[DefaultValue(false)]
		public bool ShowAdd
		{
			get { return addButton.Visible; }
			set { addButton.Visible = value; }
		}

		[Category("Appearance")]
		[DefaultValue(false)]
		public bool ShowRemove
		{
			get { return removeButton.Visible; }
			set { removeButton.Visible = value; }
		}

		[Category("Appearance")]
		[DefaultValue(false)]
		public bool ShowMoveUpDown
		{
			// One flag drives both move buttons, so the getter only reads the up button.
			get { return moveUpButton.Visible; }
			set
			{
				moveUpButton.Visible = value;
				moveDownButton.Visible = value;
			}
		}

		[Category("Appearance")]
		[DefaultValue(false)]
		public bool ShowProperty
		{
			get { return propertyButton.Visible; }
			set { propertyButton.Visible = value; }
		}

		[Category("Appearance")]
		[DefaultValue(false)]
		public bool ShowOpenFolder
		{
			get { return openFolderButton.Visible; }
			set { openFolderButton.Visible = value; }
		}

		#endregion

		#region Actions

		/// <summary>
		/// The clips the buttons act on: those selected in the list.
		/// </summary>
		private MediaClip[] GetClips()
		{
			if (mListView == null)
				return new MediaClip[0];
			// The list falls back to its bin's caret clip when no item is selected, so the buttons
			// can still act on one clip.
			return mListView.SelectedClips;
		}

		/// <summary>
		/// Buttons that need clips are enabled only with clips; moving only where the clips can
		/// still move.
		/// </summary>
		private void UpdateButtons()
		{
			if (!Initialized)
				return;
			MediaClip[] clips = GetClips();
			// Removing and moving need the bin as well as clips; properties and folder only need
			// clips.
			bool any = clips.Length > 0 && mMediaClipBin != null;
			addButton.Enabled = mMediaClipBin != null;
			removeButton.Enabled = any;
			propertyButton.Enabled = clips.Length > 0;
			openFolderButton.Enabled = clips.Length > 0;
			// The list shows clips in bin order, so the first and last selected clips bound the
			// block. Example: in a bin of 5 with clips at 1 and 4 selected, up is enabled (1 > 0)
			// and down is not (4 is not below 4).
			moveUpButton.Enabled = any && mMediaClipBin.BinClips.IndexOf(clips[0]) > 0;
			moveDownButton.Enabled = any && mMediaClipBin.BinClips.IndexOf(clips[clips.Length - 1]) < mMediaClipBin.BinClips.Count - 1;
		}

		private void Bin_Changed(object sender, EventArgs e)
		{
			UpdateButtons();
		}

		private void ListView_DoubleClick(object sender, EventArgs e)
		{
			if (mDoubleClickProperty)
				PerformEditProperties();
		}

		private void addButton_Click(object sender, EventArgs e)
		{
			if (mMediaClipBin == null)
				return;
			using (OpenFileDialog dlg = new OpenFileDialog())
			{
				dlg.Multiselect = true;
				dlg.Filter = MedullaMedia.MediaFileSuffixPattern;
				if (dlg.ShowDialog(this) == DialogResult.OK)
					mMediaClipBin.AddMediaRange(dlg.FileNames);
			}
		}

		private void removeButton_Click(object sender, EventArgs e)
		{
			if (mMediaClipBin == null)
				return;
			// GetClips returns an array, so removing clips from the bin does not disturb this
			// loop.
			foreach (MediaClip clip in GetClips())
				mMediaClipBin.RemoveClip(clip);
			UpdateButtons();
		}

		private void moveUpButton_Click(object sender, EventArgs e)
		{
			MoveClips(GetClips(), -1);
		}

		private void moveDownButton_Click(object sender, EventArgs e)
		{
			MoveClips(GetClips(), 1);
		}

		/// <summary>
		/// Moves the clips one place up (-1) or down (1) in the bin, keeping their order among
		/// themselves; nothing moves when one of them is at the end it would move past.
		/// </summary>
		public void MoveClips(MediaClip[] clips, int direction)
		{
			if (mMediaClipBin == null || clips.Length == 0)
				return;
			MediaClipCollection binClips = mMediaClipBin.BinClips;
			List<int> indices = new List<int>();
			foreach (MediaClip clip in clips)
			{
				int index = binClips.IndexOf(clip);
				// Clips that are not in this bin are ignored.
				if (index >= 0)
					indices.Add(index);
			}
			// Sorting lets the first and last entries stand for the whole block when the ends are
			// checked below.
			indices.Sort();
			if (indices.Count == 0)
				return;
			if (direction < 0 && indices[0] == 0)
				return;
			if (direction > 0 && indices[indices.Count - 1] == binClips.Count - 1)
				return;
			// Moving down starts from the bottom, so each clip lands in a place its neighbour has
			// already left. Example: bin A,B,C,D with B and C moving down. C goes first (A,B,D,C),
			// then B (A,D,B,C). In ascending order, B would move first and then index 2 would hold
			// B again, ending as A,C,D,B.
			if (direction > 0)
				indices.Reverse();
			foreach (int index in indices)
			{
				MediaClip clip = binClips[index];
				binClips.RemoveAt(index);
				binClips.Insert(index + direction, clip);
				// The touched clip marks the bin, and so the project, as changed.
				clip.Touch();
			}
			UpdateButtons();
		}

		private void propertyButton_Click(object sender, EventArgs e)
		{
			PerformEditProperties();
		}

		private void PerformEditProperties()
		{
			MediaClip[] clips = GetClips();
			// Without a handler, a properties request does nothing.
			if (clips.Length > 0 && EditProperties != null)
				EditProperties(this, new MediaBinListViewControl.ItemEventArgs(clips));
		}

		private void openFolderButton_Click(object sender, EventArgs e)
		{
			MediaClip[] clips = GetClips();
			if (clips.Length == 0)
				return;
			// A handler takes over completely; the file manager fallback below only runs without
			// one.
			if (OpenFolder != null)
			{
				OpenFolder(this, new MediaBinListViewControl.ItemEventArgs(clips));
				return;
			}
			try
			{
				// Only the first clip's folder is opened. Starting a directory path opens it in
				// the shell's file manager, and any failure is only logged.
				Process.Start(Path.GetDirectoryName(clips[0].GetFullFileName()));
			}
			catch (Exception ex)
			{
				Medulla.VerboseException(ex);
			}
		}

		#endregion
	}
}
