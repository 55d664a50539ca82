namespace melveLia.MedullaClr.MediaClr.FormControls
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.IO;
	using System.Windows.Forms;
	using melveLia.MedullaClr;
	using melveLia.MedullaClr.MediaClr;
	using melveLia.MedullaClr.MediaClr.Service;

	/// <summary>
	/// Lists the clips of a media bin, one item a clip, with a check box (the clip's Selected
	/// flag, which puts it among the bin's checked clips) and a thumbnail of its first frame.
	/// The item the user selects becomes the bin's caret clip, which the viewer shows. Files
	/// dropped on the list are added to the bin.
	/// </summary>
	public class MediaBinListViewControl : ListView, ISupportInitialize
	{
		/// <summary>
		/// Which clips a list stands for: the source clips or the clips exported from them.
		/// </summary>
		public enum BinClipLinking
		{
			Source,
			Target
		}

		/// <summary>
		/// The clips an action of the list or of its tools is meant for.
		/// </summary>
		public class ItemEventArgs : EventArgs
		{
			public ItemEventArgs(MediaClip[] clips)
			{
				Clips = clips;
			}

			public MediaClip[] Clips { get; private set; }
		}

		private static readonly Size LargeThumbnailSize = new Size(96, 54);
		private static readonly Size SmallThumbnailSize = new Size(32, 18);

		private bool Initialized = true;
		private int DisableNotifyCount;

		private MediaBinComponent mMediaBinService;
		private MediaPlaybackComponent mMediaPlayback;
		private MediaExportBinServiceComponent mExportBinService;
		private MediaBinListViewControl mFriendListView;
		private MediaBinListViewSelecting mSelecting = MediaBinListViewSelecting.Single;
		private MediaBinListViewStyle mStyle = MediaBinListViewStyle.Details;
		private BinClipLinking mClipsLinkedTo = BinClipLinking.Source;
		private bool mAllowRename;
		private Color mExportTextColor = Color.Empty;

		private ImageList LargeThumbnails;
		private ImageList SmallThumbnails;
		private Queue<MediaClip> PendingThumbnails = new Queue<MediaClip>();
		private Timer ThumbnailTimer;

		public MediaBinListViewControl()
		{
			LargeThumbnails = new ImageList();
			LargeThumbnails.ColorDepth = ColorDepth.Depth24Bit;
			LargeThumbnails.ImageSize = LargeThumbnailSize;
			SmallThumbnails = new ImageList();
			SmallThumbnails.ColorDepth = ColorDepth.Depth24Bit;
			SmallThumbnails.ImageSize = SmallThumbnailSize;
			this.LargeImageList = LargeThumbnails;
			this.SmallImageList = SmallThumbnails;

			ThumbnailTimer = new Timer();
			ThumbnailTimer.Interval = 30;
			ThumbnailTimer.Tick += new EventHandler(ThumbnailTimer_Tick);

			this.CheckBoxes = true;
			this.FullRowSelect = true;
			this.HideSelection = false;
			this.MultiSelect = false;
			this.View = View.Details;
			UpdateColumns();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				ThumbnailTimer.Stop();
				ThumbnailTimer.Dispose();
				this.MediaBinService = null;
				this.MediaPlayback = null;
				this.ExportBinService = null;
				this.FriendListView = null;
				this.LargeImageList = null;
				this.SmallImageList = null;
				LargeThumbnails.Dispose();
				SmallThumbnails.Dispose();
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
			UpdateColumns();
			UpdateItems();
		}

		#region Events

		/// <summary>
		/// The clips the user has selected in the list changed.
		/// </summary>
		public event EventHandler SelectionChanged;

		protected virtual void OnSelectionChanged(EventArgs e)
		{
			if (SelectionChanged != null)
				SelectionChanged(this, e);
		}

		#endregion

		#region Linking and options

		[Category("Linking")]
		[DefaultValue(null)]
		public MediaBinComponent MediaBinService
		{
			[DebuggerStepThrough]
			get { return mMediaBinService; }
			set
			{
				if (mMediaBinService != value)
				{
					if (mMediaBinService != null)
					{
						mMediaBinService.BinClipsChanged -= new EventHandler(mMediaBinService_BinClipsChanged);
						mMediaBinService.BinClips.Modifiled -= new EventHandler(mMediaBinService_BinClipsChanged);
						mMediaBinService.CaretClipChanged -= new EventHandler(mMediaBinService_CaretClipChanged);
						mMediaBinService.SelectedClipsChanged -= new EventHandler(mMediaBinService_SelectedClipsChanged);
						mMediaBinService.ClipPropertyChanged -= new EventHandler<MediaClipEventArgs>(mMediaBinService_ClipPropertyChanged);
					}
					mMediaBinService = value;
					if (mMediaBinService != null)
					{
						mMediaBinService.BinClipsChanged += new EventHandler(mMediaBinService_BinClipsChanged);
						mMediaBinService.BinClips.Modifiled += new EventHandler(mMediaBinService_BinClipsChanged);
						mMediaBinService.CaretClipChanged += new EventHandler(mMediaBinService_CaretClipChanged);
						mMediaBinService.SelectedClipsChanged += new EventHandler(mMediaBinService_SelectedClipsChanged);
						mMediaBinService.ClipPropertyChanged += new EventHandler<MediaClipEventArgs>(mMediaBinService_ClipPropertyChanged);
					}
					if (Initialized)
						UpdateItems();
				}
			}
		}

		/// <summary>
		/// Playback is stopped before the user's selection opens another clip.
		/// </summary>
		[Category("Linking")]
		[DefaultValue(null)]
		public MediaPlaybackComponent MediaPlayback
		{
			[DebuggerStepThrough]
			get { return mMediaPlayback; }
			set { mMediaPlayback = value; }
		}

		/// <summary>
		/// The export service that knows which clips were exported; their text is drawn in
		/// ExportTextColor.
		/// </summary>
		[Category("Linking")]
		[DefaultValue(null)]
		public MediaExportBinServiceComponent ExportBinService
		{
			[DebuggerStepThrough]
			get { return mExportBinService; }
			set
			{
				if (mExportBinService != value)
				{
					if (mExportBinService != null)
						mExportBinService.ExportedClipsChanged -= new EventHandler(mExportBinService_ExportedClipsChanged);
					mExportBinService = value;
					if (mExportBinService != null)
						mExportBinService.ExportedClipsChanged += new EventHandler(mExportBinService_ExportedClipsChanged);
					if (Initialized)
						UpdateItemTexts();
				}
			}
		}

		/// <summary>
		/// A second list of the same bin; the clips selected in one are selected in the other.
		/// </summary>
		[Category("Linking")]
		[DefaultValue(null)]
		public MediaBinListViewControl FriendListView
		{
			[DebuggerStepThrough]
			get { return mFriendListView; }
			set { mFriendListView = value; }
		}

		[Category("Behavior")]
		[DefaultValue(typeof(MediaBinListViewSelecting), "Single")]
		public MediaBinListViewSelecting Selecting
		{
			get { return mSelecting; }
			set
			{
				mSelecting = value;
				this.MultiSelect = value == MediaBinListViewSelecting.Multiple;
			}
		}

		/// <summary>
		/// Details: a row a clip with its times, size and path, and a small thumbnail. Thumbnails: a
		/// large thumbnail a clip.
		/// </summary>
		[Category("Appearance")]
		[DefaultValue(typeof(MediaBinListViewStyle), "Details")]
		public MediaBinListViewStyle Style
		{
			get { return mStyle; }
			set
			{
				mStyle = value;
				this.View = value == MediaBinListViewStyle.Thumbnails ? View.LargeIcon : View.Details;
			}
		}

		[Category("Behavior")]
		[DefaultValue(typeof(BinClipLinking), "Source")]
		public BinClipLinking ClipsLinkedTo
		{
			get { return mClipsLinkedTo; }
			set
			{
				if (mClipsLinkedTo != value)
				{
					mClipsLinkedTo = value;
					if (Initialized)
					{
						UpdateColumns();
						UpdateItemTexts();
					}
				}
			}
		}

		/// <summary>
		/// The user may rename a clip's file by editing its name in the list.
		/// </summary>
		[Category("Behavior")]
		[DefaultValue(false)]
		public bool AllowRename
		{
			get { return mAllowRename; }
			set
			{
				mAllowRename = value;
				this.LabelEdit = value;
			}
		}

		[Category("Appearance")]
		public Color ExportTextColor
		{
			get { return mExportTextColor; }
			set
			{
				if (mExportTextColor != value)
				{
					mExportTextColor = value;
					if (Initialized)
						UpdateItemTexts();
				}
			}
		}

		/// <summary>
		/// The clips selected in the list, in list order; the caret clip when nothing is selected.
		/// </summary>
		[Browsable(false)]
		public MediaClip[] SelectedClips
		{
			get
			{
				List<MediaClip> clips = new List<MediaClip>();
				foreach (ListViewItem item in this.SelectedItems)
				{
					MediaClip clip = item.Tag as MediaClip;
					if (clip != null)
						clips.Add(clip);
				}
				if (clips.Count == 0 && mMediaBinService != null && mMediaBinService.CaretClip != null)
					clips.Add(mMediaBinService.CaretClip);
				return clips.ToArray();
			}
		}

		#endregion

		#region Items

		/// <summary>
		/// Rebuilds the items from the bin's clips, in the bin's order.
		/// </summary>
		private void UpdateItems()
		{
			try
			{
				DisableNotifyCount++;
				this.BeginUpdate();
				this.Items.Clear();
				PendingThumbnails.Clear();
				if (mMediaBinService != null)
				{
					foreach (MediaClip clip in mMediaBinService.BinClips)
					{
						ListViewItem item = new ListViewItem();
						item.Tag = clip;
						item.Checked = clip.Selected;
						item.ImageKey = ThumbnailKey(clip);
						UpdateItemText(item);
						this.Items.Add(item);
						if (!LargeThumbnails.Images.ContainsKey(item.ImageKey))
							PendingThumbnails.Enqueue(clip);
					}
				}
				UpdateCaretSelection();
			}
			finally
			{
				this.EndUpdate();
				DisableNotifyCount--;
			}
			if (PendingThumbnails.Count > 0 && !DesignMode)
				ThumbnailTimer.Start();
		}

		private void UpdateItemTexts()
		{
			foreach (ListViewItem item in this.Items)
				UpdateItemText(item);
		}

		private ListViewItem FindItem(MediaClip clip)
		{
			foreach (ListViewItem item in this.Items)
			{
				if (item.Tag == clip)
					return item;
			}
			return null;
		}

		private void UpdateColumns()
		{
			this.Columns.Clear();
			this.Columns.Add(Localize.Txt_Status_Name_7422BD323035441BA283237680AD7490, 140);
			this.Columns.Add(Localize.Txt_Status_Duration_C9E927C6141C4D2EAE29EC1E5A431888, 80);
			this.Columns.Add(Localize.Txt_Status_CutIn_21D24A5643A749AA8D99F25D0490445B, 80);
			this.Columns.Add(Localize.Txt_Status_CutOut_788B2384E756456480D5579D4236E5EA, 80);
			this.Columns.Add(Localize.Txt_Status_Resolution_BF1E38441A4D4253B5CFC048356DDA65, 80);
			this.Columns.Add(Localize.Txt_Status_Path_A9B5DE7FC4F04387B6610AC00C8741E3, 200);
			if (mClipsLinkedTo == BinClipLinking.Target)
				this.Columns.Add(Localize.Txt_Status_SourcePath_34E9B0A06A5847A9A765DDABC0FCEBE9, 200);
		}

		/// <summary>
		/// Name, duration of the cut range, cut in and out, frame size and folder of the clip. An
		/// offline clip says so in place of its times; an exported clip is drawn in
		/// ExportTextColor.
		/// </summary>
		private void UpdateItemText(ListViewItem item)
		{
			MediaClip clip = (MediaClip)item.Tag;
			string fullName = clip.GetFullFileName();
			string[] texts = new string[this.Columns.Count];
			texts[0] = Path.GetFileName(clip.FileName);
			if (clip.Status == MediaClip.StatusType.Offline)
			{
				texts[1] = Localize.Txt_Status_MediaOffline_D54C135DC7BB4159B49217B63F103F86;
			}
			else if (clip.HasVideoStream)
			{
				// Without a cut the clip runs from its start to the end of the video.
				TimeCode cutIn = clip.CutInTimeCode;
				TimeCode cutOut = clip.CutOutTimeCode;
				if (TimeCode.IsDisabledOrInvalid(cutIn) || TimeCode.IsDisabledOrInvalid(cutOut))
				{
					cutOut = clip.VideoDurationTimeCode;
					cutIn = new TimeCode(0, cutOut.Step, cutOut.Scale);
				}
				texts[1] = MedullaMedia.SmpteTimeCodeTextFrom(cutOut - cutIn);
				texts[2] = MedullaMedia.SmpteTimeCodeTextFrom(cutIn);
				texts[3] = MedullaMedia.SmpteTimeCodeTextFrom(cutOut);
				texts[4] = clip.VideoSize.Width + " x " + clip.VideoSize.Height;
			}
			texts[5] = Path.GetDirectoryName(fullName);
			if (texts.Length > 6)
				texts[6] = SourcePathOf(clip);

			item.Text = texts[0];
			item.ToolTipText = fullName;
			while (item.SubItems.Count < texts.Length)
				item.SubItems.Add("");
			while (item.SubItems.Count > texts.Length)
				item.SubItems.RemoveAt(item.SubItems.Count - 1);
			for (int i = 1; i < texts.Length; i++)
				item.SubItems[i].Text = texts[i] ?? "";

			bool exported = mExportTextColor != Color.Empty && IsExported(clip);
			item.ForeColor = exported ? mExportTextColor : this.ForeColor;
		}

		/// <summary>
		/// A source clip counts as exported while its export is up to date; a clip of the target
		/// bin is an export itself.
		/// </summary>
		private bool IsExported(MediaClip clip)
		{
			if (mExportBinService == null)
				return false;
			if (mClipsLinkedTo == BinClipLinking.Target)
				return FindSourceClip(clip) != null;
			return mExportBinService.GetExportedClip(clip) != null && !mExportBinService.IsExportRequired(clip);
		}

		/// <summary>
		/// The clip of the source bin that was exported to the given clip, or null.
		/// </summary>
		private MediaClip FindSourceClip(MediaClip exported)
		{
			if (mExportBinService == null || mExportBinService.SourceMediaBin == null)
				return null;
			foreach (MediaClip source in mExportBinService.SourceMediaBin.BinClips)
			{
				if (mExportBinService.GetExportedClip(source) == exported)
					return source;
			}
			return null;
		}

		private string SourcePathOf(MediaClip clip)
		{
			MediaClip source = FindSourceClip(clip);
			return source == null ? "" : source.GetFullFileName();
		}

		/// <summary>
		/// Selects and shows the item of the bin's caret clip.
		/// </summary>
		private void UpdateCaretSelection()
		{
			MediaClip caret = mMediaBinService == null ? null : mMediaBinService.CaretClip;
			ListViewItem caretItem = caret == null ? null : FindItem(caret);
			if (caretItem == null)
				return;
			try
			{
				DisableNotifyCount++;
				if (!caretItem.Selected)
				{
					foreach (ListViewItem item in this.SelectedItems)
						item.Selected = false;
					caretItem.Selected = true;
				}
				caretItem.Focused = true;
				caretItem.EnsureVisible();
			}
			finally
			{
				DisableNotifyCount--;
			}
		}

		/// <summary>
		/// Selects exactly the items of the given clips, without making one the caret clip.
		/// </summary>
		private void SelectClips(MediaClip[] clips)
		{
			try
			{
				DisableNotifyCount++;
				foreach (ListViewItem item in this.Items)
					item.Selected = Array.IndexOf(clips, item.Tag) >= 0;
			}
			finally
			{
				DisableNotifyCount--;
			}
		}

		#endregion

		#region Thumbnails

		private static string ThumbnailKey(MediaClip clip)
		{
			return clip.GID.ToString() + "|" + clip.GetFullFileName() + "|" + clip.CutInTimeCode.Value;
		}

		/// <summary>
		/// One thumbnail a tick, so a long bin does not hold up the window.
		/// </summary>
		private void ThumbnailTimer_Tick(object sender, EventArgs e)
		{
			if (PendingThumbnails.Count == 0)
			{
				ThumbnailTimer.Stop();
				return;
			}
			MediaClip clip = PendingThumbnails.Dequeue();
			ListViewItem item = FindItem(clip);
			if (item == null)
				return;
			string key = ThumbnailKey(clip);
			if (!LargeThumbnails.Images.ContainsKey(key))
			{
				using (Bitmap frame = CreateClipFrameBitmap(clip))
				{
					if (frame == null)
						return;
					LargeThumbnails.Images.Add(key, CreateThumbnail(frame, LargeThumbnailSize));
					SmallThumbnails.Images.Add(key, CreateThumbnail(frame, SmallThumbnailSize));
				}
			}
			item.ImageKey = key;
		}

		/// <summary>
		/// The frame at the clip's cut in (its first frame without a cut), read from its file.
		/// Null when the file does not open.
		/// </summary>
		private static Bitmap CreateClipFrameBitmap(MediaClip clip)
		{
			ISuperMedia media = null;
			try
			{
				media = MediaServiceComponent.DirectOpenMedia(clip, false);
				if (media == null)
					return null;
				TimeCode tc = clip.CutInTimeCode;
				double time = TimeCode.IsDisabledOrInvalid(tc) ? 0 : tc.Time;
				ISuperVidFrame frame = media.GetVideoFrame(time);
				if (frame == null)
					return null;
				try
				{
					return frame.CreateBitmap(MedullaMedia.DeinterlaceModeType.None);
				}
				finally
				{
					frame.Close();
				}
			}
			catch (Exception ex)
			{
				Medulla.VerboseException(ex);
				return null;
			}
			finally
			{
				if (media != null)
					media.Close();
			}
		}

		/// <summary>
		/// The frame fitted into the thumbnail size, keeping its aspect, on black.
		/// </summary>
		private static Bitmap CreateThumbnail(Bitmap frame, Size size)
		{
			Bitmap thumb = new Bitmap(size.Width, size.Height);
			using (Graphics g = Graphics.FromImage(thumb))
			{
				g.Clear(Color.Black);
				g.InterpolationMode = InterpolationMode.HighQualityBilinear;
				float scale = Math.Min((float)size.Width / frame.Width, (float)size.Height / frame.Height);
				int w = Math.Max(1, (int)(frame.Width * scale));
				int h = Math.Max(1, (int)(frame.Height * scale));
				g.DrawImage(frame, (size.Width - w) / 2, (size.Height - h) / 2, w, h);
			}
			return thumb;
		}

		#endregion

		#region Bin events

		private void mMediaBinService_BinClipsChanged(object sender, EventArgs e)
		{
			if (Initialized)
				UpdateItems();
		}

		private void mMediaBinService_CaretClipChanged(object sender, EventArgs e)
		{
			if (Initialized)
				UpdateCaretSelection();
		}

		private void mMediaBinService_SelectedClipsChanged(object sender, EventArgs e)
		{
			if (!Initialized)
				return;
			try
			{
				DisableNotifyCount++;
				foreach (ListViewItem item in this.Items)
				{
					bool check = ((MediaClip)item.Tag).Selected;
					if (item.Checked != check)
						item.Checked = check;
				}
			}
			finally
			{
				DisableNotifyCount--;
			}
		}

		/// <summary>
		/// A changed clip gets its texts again; a new file or cut in also a new thumbnail.
		/// </summary>
		private void mMediaBinService_ClipPropertyChanged(object sender, MediaClipEventArgs e)
		{
			if (!Initialized)
				return;
			ListViewItem item = FindItem(e.Clip);
			if (item == null)
				return;
			UpdateItemText(item);
			string key = ThumbnailKey(e.Clip);
			if (item.ImageKey != key && !LargeThumbnails.Images.ContainsKey(key) && !PendingThumbnails.Contains(e.Clip))
			{
				PendingThumbnails.Enqueue(e.Clip);
				ThumbnailTimer.Start();
			}
		}

		private void mExportBinService_ExportedClipsChanged(object sender, EventArgs e)
		{
			if (Initialized)
				UpdateItemTexts();
		}

		#endregion

		#region User input

		protected override void OnItemChecked(ItemCheckedEventArgs e)
		{
			base.OnItemChecked(e);
			if (DisableNotifyCount != 0)
				return;
			MediaClip clip = e.Item.Tag as MediaClip;
			if (clip != null)
				clip.Selected = e.Item.Checked;
		}

		/// <summary>
		/// The focused one of the selected items becomes the caret clip; the friend list selects
		/// the same clips.
		/// </summary>
		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			if (DisableNotifyCount != 0)
				return;
			if (mMediaBinService != null && this.SelectedItems.Count > 0)
			{
				ListViewItem item = this.FocusedItem;
				if (item == null || !item.Selected)
					item = this.SelectedItems[0];
				MediaClip clip = item.Tag as MediaClip;
				if (clip != null && clip != mMediaBinService.CaretClip)
				{
					if (mMediaPlayback != null && mMediaPlayback.Playing)
						mMediaPlayback.Stop();
					mMediaBinService.CaretClip = clip;
				}
			}
			if (mFriendListView != null && mFriendListView.MediaBinService == mMediaBinService)
				mFriendListView.SelectClips(this.SelectedClips);
			OnSelectionChanged(EventArgs.Empty);
		}

		/// <summary>
		/// The new name renames the clip's file in its folder; the extension stays. A name that is
		/// taken or cannot be used leaves the file as it is.
		/// </summary>
		protected override void OnAfterLabelEdit(LabelEditEventArgs e)
		{
			base.OnAfterLabelEdit(e);
			if (e.CancelEdit || e.Label == null)
				return;
			MediaClip clip = this.Items[e.Item].Tag as MediaClip;
			e.CancelEdit = true;
			if (clip == null || e.Label.Trim().Length == 0 || e.Label.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
				return;
			string oldName = clip.GetFullFileName();
			string newName = Path.Combine(Path.GetDirectoryName(oldName), Path.GetFileNameWithoutExtension(e.Label.Trim()) + Path.GetExtension(oldName));
			if (newName == oldName || File.Exists(newName))
				return;
			try
			{
				File.Move(oldName, newName);
				clip.FileName = newName;
				e.CancelEdit = false;
			}
			catch (Exception ex)
			{
				Medulla.VerboseException(ex);
			}
		}

		protected override void OnDragOver(DragEventArgs e)
		{
			base.OnDragOver(e);
			e.Effect = DragDropEffects.None;
			if (mMediaBinService == null || !e.Data.GetDataPresent(DataFormats.FileDrop))
				return;
			foreach (string path in (string[])e.Data.GetData(DataFormats.FileDrop))
			{
				if (MediaServiceComponent.QuickCanLoadCheck(path))
				{
					e.Effect = DragDropEffects.Copy;
					break;
				}
			}
		}

		/// <summary>
		/// Dropped files that the media service can load are added to the bin.
		/// </summary>
		protected override void OnDragDrop(DragEventArgs e)
		{
			base.OnDragDrop(e);
			if (mMediaBinService == null || !e.Data.GetDataPresent(DataFormats.FileDrop))
				return;
			List<string> names = new List<string>();
			foreach (string path in (string[])e.Data.GetData(DataFormats.FileDrop))
			{
				if (MediaServiceComponent.QuickCanLoadCheck(path))
					names.Add(path);
			}
			if (names.Count > 0)
				mMediaBinService.AddMediaRange(names.ToArray());
		}

		#endregion
	}
}
