/*
 * Lets up to two list views of a media bin share one context menu, and acts on the clips selected
 * in the view the menu was opened from. Assigning ListView0 or ListView1 gives that view the menu
 * and takes it back from the view it replaces. Each time the menu opens, it records its source
 * view and enables its items from that view's selection; the click handlers read the same
 * selection again before acting. Properties is raised as the EditProperties event, Remove goes
 * through MediaBin.RemoveClip, and Open Folder passes the clip's folder to Process.Start.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using melveLia.MedullaClr.MediaClr.FormControls;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.MedullaClr.MediaClr.Krypton {
	/// <summary>
	/// The context menu of a media bin's list views (up to two views of the same bin): the
	/// properties of the selected clips (EditProperties, when ShowPropertiesMenu), opening the
	/// folder of a clip, and removing the selected clips from the bin.
	/// </summary>
	[ToolboxItem(true)]
	public class MediaBinService : Component, ISupportInitialize {
		/// <summary>
		/// Raised by the Properties item with the selected clips; while nothing subscribes, the
		/// item stays disabled.
		/// </summary>
		public event EventHandler<MediaBinListViewControl.ItemEventArgs> EditProperties;

		private ContextMenuStrip contextMenu;
		private ToolStripMenuItem propertiesMenuItem;
		private ToolStripMenuItem openFolderMenuItem;
		private ToolStripMenuItem removeMenuItem;
		/// <summary>
		/// The view the menu was last opened from, set in contextMenu_Opening. It stays set after
		/// the menu closes, so the click handlers act on the view that showed the menu rather than
		/// on whichever view is visible.
		/// </summary>
		private MediaBinListViewControl MenuListView;

		public MediaBinService() {
			propertiesMenuItem = new ToolStripMenuItem("Properties...", null, propertiesMenuItem_Click);
			openFolderMenuItem = new ToolStripMenuItem("Open Folder", null, openFolderMenuItem_Click);
			removeMenuItem = new ToolStripMenuItem("Remove", null, removeMenuItem_Click);
			contextMenu = new ContextMenuStrip();
			contextMenu.Items.AddRange(new ToolStripItem[] { propertiesMenuItem, openFolderMenuItem, new ToolStripSeparator(), removeMenuItem });
			contextMenu.Opening += new CancelEventHandler(contextMenu_Opening);
		}

		public MediaBinService(IContainer container)
			: this() {
			// A null container is accepted; the component is then simply not added to one.
			if (container != null)
				container.Add(this);
		}

		[DefaultValue(null)]
		public MediaBinComponent MediaBin { get; set; }

		[DefaultValue(false)]
		public bool ShowPropertiesMenu { get; set; }

		private MediaBinListViewControl mListView0;
		[DefaultValue(null)]
		public MediaBinListViewControl ListView0 {
			get { return mListView0; }
			set { Relink(ref mListView0, value); }
		}

		private MediaBinListViewControl mListView1;
		[DefaultValue(null)]
		public MediaBinListViewControl ListView1 {
			get { return mListView1; }
			set { Relink(ref mListView1, value); }
		}

		/// <summary>
		/// The list view that shows the bin now: the first visible one.
		/// </summary>
		[Browsable(false)]
		public MediaBinListViewControl ListView {
			get {
				// Hidden views are passed over: with ListView0 hidden and ListView1 visible, the
				// second is returned; with both hidden, ListView0 is returned, or ListView1 when
				// ListView0 is unset.
				if (mListView0 != null && mListView0.Visible)
					return mListView0;
				if (mListView1 != null && mListView1.Visible)
					return mListView1;
				return mListView0 ?? mListView1;
			}
		}

		/// <summary>
		/// Setting the same view again does nothing. The old view gives up the menu only while it
		/// still holds this one, so a different menu put on it since is left in place.
		/// </summary>
		private void Relink(ref MediaBinListViewControl field, MediaBinListViewControl value) {
			if (field == value)
				return;
			if (field != null && field.ContextMenuStrip == contextMenu)
				field.ContextMenuStrip = null;
			field = value;
			if (field != null)
				field.ContextMenuStrip = contextMenu;
		}

		/// <summary>
		/// Empty because linking takes effect directly in the setters.
		/// </summary>
		public void BeginInit() {
		}

		public void EndInit() {
		}

		private MediaClip[] SelectedClips {
			get {
				// Falls back to ListView before the menu has ever opened. A missing view or a null
				// selection gives an empty array, so callers test Length without a null check.
				MediaBinListViewControl view = MenuListView ?? ListView;
				return view == null ? new MediaClip[0] : (view.SelectedClips ?? new MediaClip[0]);
			}
		}

		private void contextMenu_Opening(object sender, CancelEventArgs e) {
			MenuListView = contextMenu.SourceControl as MediaBinListViewControl;
			MediaClip[] clips = SelectedClips;
			// Properties is hidden unless ShowPropertiesMenu is set, and it is disabled with an
			// empty selection or no subscriber.
			propertiesMenuItem.Visible = ShowPropertiesMenu;
			propertiesMenuItem.Enabled = clips.Length > 0 && EditProperties != null;
			// Needs exactly one clip; the Length test runs first, so clips[0] is read only when it
			// exists.
			openFolderMenuItem.Enabled = clips.Length == 1 && !string.IsNullOrEmpty(clips[0].FileName);
			removeMenuItem.Enabled = clips.Length > 0 && MediaBin != null;
		}

		private void propertiesMenuItem_Click(object sender, EventArgs e) {
			MediaClip[] clips = SelectedClips;
			if (clips.Length > 0 && EditProperties != null)
				EditProperties(this, new MediaBinListViewControl.ItemEventArgs(clips));
		}

		private void openFolderMenuItem_Click(object sender, EventArgs e) {
			MediaClip[] clips = SelectedClips;
			if (clips.Length != 1 || string.IsNullOrEmpty(clips[0].FileName))
				return;
			string folder = Path.GetDirectoryName(clips[0].FileName);
			// Only an existing folder is started; a failure to start it goes to
			// Medulla.VerboseException instead of escaping the click.
			if (Directory.Exists(folder)) {
				try {
					System.Diagnostics.Process.Start(folder);
				}
				catch (Exception ex) {
					Medulla.VerboseException(ex);
				}
			}
		}

		private void removeMenuItem_Click(object sender, EventArgs e) {
			if (MediaBin == null)
				return;
			// SelectedClips is evaluated once, before the loop starts.
			foreach (MediaClip clip in SelectedClips)
				MediaBin.RemoveClip(clip);
		}

		protected override void Dispose(bool disposing) {
			if (disposing) {
				// The setters take the menu back from both views before the menu itself is
				// disposed.
				ListView0 = null;
				ListView1 = null;
				contextMenu.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
