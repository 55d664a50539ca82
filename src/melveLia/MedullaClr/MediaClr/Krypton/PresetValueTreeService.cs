using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace melveLia.MedullaClr.MediaClr.Krypton {
	/// <summary>
	/// Runs the preset page: a ValueTreeView over a value tree, with tool buttons for a new
	/// preset, a new folder and delete, and a context menu to apply, update, rename or filter.
	/// The service does not know what a preset holds; it asks its owner through events:
	/// GetUpdatePresetFilter lets the user choose what a new or updated preset takes in,
	/// UpdatePresetData delivers the preset data to store, ApplyPresetData applies an item's data,
	/// and AligibleStatus tells which of apply and update the selected entry allows. A handler can
	/// refuse any of them with Cancel. The tree is loaded from and saved to the master preset file.
	/// </summary>
	[ToolboxItem(true)]
	public class PresetValueTreeService : Component, ISupportInitialize {
		public class PresetDataEventArgs : EventArgs {
			public Guid DataType { get; set; }
			public ComObject Preset { get; set; }
			public ComObject Filter { get; set; }
			public bool Cancel { get; set; }
		}

		public class AligibleStatusEventArgs : EventArgs {
			public Guid DataType { get; set; }
			public bool ApplyPresetAligible { get; set; }
			public bool UpdatePresetAligible { get; set; }
		}

		public event EventHandler<PresetDataEventArgs> ApplyPresetData;
		public event EventHandler<PresetDataEventArgs> UpdatePresetData;
		public event EventHandler<PresetDataEventArgs> GetUpdatePresetFilter;
		public event EventHandler<AligibleStatusEventArgs> AligibleStatus;

		private bool Initialized = true;
		private ComObject mFilter;
		private ContextMenuStrip contextMenu;
		private ToolStripMenuItem applyMenuItem;
		private ToolStripMenuItem updateMenuItem;
		private ToolStripMenuItem renameMenuItem;
		private ToolStripMenuItem filterMenuItem;
		private ToolStripMenuItem deleteMenuItem;

		public PresetValueTreeService() {
			applyMenuItem = new ToolStripMenuItem("Apply", null, applyMenuItem_Click);
			updateMenuItem = new ToolStripMenuItem("Update", null, updateMenuItem_Click);
			renameMenuItem = new ToolStripMenuItem("Rename", null, renameMenuItem_Click);
			filterMenuItem = new ToolStripMenuItem("Filter...", null, filterMenuItem_Click);
			deleteMenuItem = new ToolStripMenuItem("Delete", null, deleteMenuItem_Click);
			contextMenu = new ContextMenuStrip();
			contextMenu.Items.AddRange(new ToolStripItem[] {
				applyMenuItem, updateMenuItem, new ToolStripSeparator(), renameMenuItem, filterMenuItem, new ToolStripSeparator(), deleteMenuItem });
			contextMenu.Opening += new CancelEventHandler(contextMenu_Opening);
		}

		public PresetValueTreeService(IContainer container)
			: this() {
			if (container != null)
				container.Add(this);
		}

		#region Linking

		private MedullaValueTreeComponentClr mValues;
		[DefaultValue(typeof(MedullaValueTreeComponentClr), "null")]
		[Category("Linking")]
		public MedullaValueTreeComponentClr Values {
			get { return mValues; }
			set { mValues = value; }
		}

		private ValueTreeView mTreeView;
		[DefaultValue(typeof(ValueTreeView), "null")]
		[Category("Linking")]
		public ValueTreeView TreeView {
			get { return mTreeView; }
			set {
				if (mTreeView != value) {
					if (mTreeView != null) {
						mTreeView.ItemActivate -= new EventHandler(mTreeView_ItemActivate);
						mTreeView.AfterSelect -= new TreeViewEventHandler(mTreeView_AfterSelect);
						if (mTreeView.ContextMenuStrip == contextMenu)
							mTreeView.ContextMenuStrip = null;
					}
					mTreeView = value;
					if (mTreeView != null) {
						mTreeView.ItemActivate += new EventHandler(mTreeView_ItemActivate);
						mTreeView.AfterSelect += new TreeViewEventHandler(mTreeView_AfterSelect);
						mTreeView.ContextMenuStrip = contextMenu;
					}
				}
			}
		}

		private ToolStripButton mNewPresetToolStripButton;
		[DefaultValue(typeof(ToolStripButton), "null")]
		[Category("Linking")]
		public ToolStripButton NewPresetToolStripButton {
			get { return mNewPresetToolStripButton; }
			set { SwapButton(ref mNewPresetToolStripButton, value, newPresetToolStripButton_Click); }
		}

		private ToolStripButton mNewFolderToolStripButton;
		[DefaultValue(typeof(ToolStripButton), "null")]
		[Category("Linking")]
		public ToolStripButton NewFolderToolStripButton {
			get { return mNewFolderToolStripButton; }
			set { SwapButton(ref mNewFolderToolStripButton, value, newFolderToolStripButton_Click); }
		}

		private ToolStripButton mDeleteToolStripButton;
		[DefaultValue(typeof(ToolStripButton), "null")]
		[Category("Linking")]
		public ToolStripButton DeleteToolStripButton {
			get { return mDeleteToolStripButton; }
			set { SwapButton(ref mDeleteToolStripButton, value, deleteToolStripButton_Click); }
		}

		private static void SwapButton(ref ToolStripButton field, ToolStripButton value, EventHandler click) {
			if (field == value)
				return;
			if (field != null)
				field.Click -= click;
			field = value;
			if (field != null)
				field.Click += click;
		}

		#endregion

		#region Files

		/// <summary>
		/// Whether the owner saves the presets when the program ends (AutoSave).
		/// </summary>
		[DefaultValue(false)]
		public bool AutoSaveChangedValues { get; set; }

		/// <summary>
		/// The file AutoLoad and AutoSave use.
		/// </summary>
		[DefaultValue(null)]
		public string MasterPresetFileName { get; set; }

		/// <summary>
		/// Sets the master preset file to the program's folder in the user's application data,
		/// named after the tree's FileID.
		/// </summary>
		public void AutoMasterPresetFileName() {
			string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Application.ProductName ?? "Presets");
			Guid id = mValues == null ? Guid.Empty : mValues.FileID;
			MasterPresetFileName = Path.Combine(dir, "Presets_" + id.ToString("N") + ".xml");
		}

		/// <summary>
		/// Loads the tree from the master preset file. Returns false when there is none or it
		/// cannot be read; the tree stays as it is then.
		/// </summary>
		public bool AutoLoad() {
			if (mValues == null)
				return false;
			if (string.IsNullOrEmpty(MasterPresetFileName))
				AutoMasterPresetFileName();
			bool loaded = mValues.LoadFile(MasterPresetFileName);
			UpdateButtonState();
			return loaded;
		}

		/// <summary>
		/// Saves the tree to the master preset file when it changed since it was loaded or saved.
		/// </summary>
		public void AutoSave() {
			if (mValues == null || !mValues.Modified)
				return;
			if (string.IsNullOrEmpty(MasterPresetFileName))
				AutoMasterPresetFileName();
			try {
				Directory.CreateDirectory(Path.GetDirectoryName(MasterPresetFileName));
				mValues.SaveFile(MasterPresetFileName);
			}
			catch (IOException e) {
				Medulla.VerboseException(e);
			}
			catch (UnauthorizedAccessException e) {
				Medulla.VerboseException(e);
			}
		}

		#endregion

		#region Actions

		private MedullaValueTreeComponentClr.Node SelectedNode {
			get { return mTreeView == null ? null : mTreeView.SelectedValueNode; }
		}

		/// <summary>
		/// Applies the data of the item key through ApplyPresetData. Returns false when there is no
		/// such item with data or the handler cancelled.
		/// </summary>
		public bool ApplyPreset(Guid key) {
			MedullaValueTreeComponentClr.Node n = mValues == null ? null : mValues.Find(key);
			if (n == null || n.IsFolder || !mValues.HasItemData(n.ParentKey, n.Key))
				return false;
			PresetDataEventArgs e = new PresetDataEventArgs();
			e.DataType = n.DataType;
			e.Preset = mValues.GetItemData(n.ParentKey, n.Key);
			e.Filter = mFilter;
			if (ApplyPresetData != null)
				ApplyPresetData(this, e);
			else
				e.Cancel = true;
			return !e.Cancel;
		}

		/// <summary>
		/// Asks the owner for the current values and stores them as a new item in folderKey.
		/// Returns the new item's key, or Guid.Empty when a handler cancelled.
		/// </summary>
		public Guid NewPreset(Guid folderKey, string name) {
			if (mValues == null)
				return Guid.Empty;
			PresetDataEventArgs e = RequestPresetData(Guid.Empty);
			if (e == null)
				return Guid.Empty;
			Guid key = mValues.AddItem(folderKey, name, e.DataType, e.Preset);
			if (mTreeView != null)
				mTreeView.SelectKey(key);
			return key;
		}

		/// <summary>
		/// Replaces the data of the item key by the owner's current values. Returns false when
		/// there is no such item or a handler cancelled.
		/// </summary>
		public bool UpdatePreset(Guid key) {
			MedullaValueTreeComponentClr.Node n = mValues == null ? null : mValues.Find(key);
			if (n == null || n.IsFolder)
				return false;
			PresetDataEventArgs e = RequestPresetData(n.DataType);
			if (e == null)
				return false;
			return mValues.SetItemData(n.ParentKey, n.Key, e.DataType, e.Preset);
		}

		/// <summary>
		/// GetUpdatePresetFilter, then UpdatePresetData; null when either cancelled or no data came.
		/// The chosen filter is kept for the next time.
		/// </summary>
		private PresetDataEventArgs RequestPresetData(Guid dataType) {
			PresetDataEventArgs e = new PresetDataEventArgs();
			e.DataType = dataType;
			e.Filter = mFilter;
			if (GetUpdatePresetFilter != null) {
				GetUpdatePresetFilter(this, e);
				if (e.Cancel)
					return null;
				mFilter = e.Filter;
			}
			if (UpdatePresetData == null)
				return null;
			UpdatePresetData(this, e);
			if (e.Cancel || e.Preset == null)
				return null;
			return e;
		}

		private AligibleStatusEventArgs QueryAligibleStatus(MedullaValueTreeComponentClr.Node n) {
			AligibleStatusEventArgs e = new AligibleStatusEventArgs();
			if (n != null && !n.IsFolder) {
				e.DataType = n.DataType;
				if (AligibleStatus != null)
					AligibleStatus(this, e);
			}
			return e;
		}

		private void UpdateButtonState() {
			if (mDeleteToolStripButton != null)
				mDeleteToolStripButton.Enabled = SelectedNode != null;
			if (mNewPresetToolStripButton != null)
				mNewPresetToolStripButton.Enabled = mValues != null && UpdatePresetData != null;
			if (mNewFolderToolStripButton != null)
				mNewFolderToolStripButton.Enabled = mValues != null;
		}

		private string UniqueName(Guid folderKey, string baseName) {
			int n = 1;
			string name = baseName;
			bool taken = true;
			while (taken) {
				taken = false;
				foreach (MedullaValueTreeComponentClr.Node node in mValues.GetChildren(folderKey))
					if (string.Equals(node.Name, name, StringComparison.CurrentCultureIgnoreCase))
						taken = true;
				if (taken)
					name = baseName + " " + (++n);
			}
			return name;
		}

		private void BeginEditSelected() {
			if (mTreeView != null && mTreeView.SelectedNode != null && mTreeView.IsHandleCreated)
				mTreeView.SelectedNode.BeginEdit();
		}

		#endregion

		#region Events

		public void BeginInit() {
			Initialized = false;
		}

		public void EndInit() {
			Initialized = true;
			UpdateButtonState();
		}

		private void mTreeView_ItemActivate(object sender, EventArgs e) {
			MedullaValueTreeComponentClr.Node n = SelectedNode;
			if (n != null && !n.IsFolder && QueryAligibleStatus(n).ApplyPresetAligible)
				ApplyPreset(n.Key);
		}

		private void mTreeView_AfterSelect(object sender, TreeViewEventArgs e) {
			UpdateButtonState();
		}

		private void contextMenu_Opening(object sender, CancelEventArgs e) {
			MedullaValueTreeComponentClr.Node n = SelectedNode;
			AligibleStatusEventArgs status = QueryAligibleStatus(n);
			applyMenuItem.Enabled = n != null && !n.IsFolder && status.ApplyPresetAligible;
			updateMenuItem.Enabled = n != null && !n.IsFolder && status.UpdatePresetAligible;
			renameMenuItem.Enabled = deleteMenuItem.Enabled = n != null;
			filterMenuItem.Enabled = GetUpdatePresetFilter != null;
		}

		private void applyMenuItem_Click(object sender, EventArgs e) {
			MedullaValueTreeComponentClr.Node n = SelectedNode;
			if (n != null)
				ApplyPreset(n.Key);
		}

		private void updateMenuItem_Click(object sender, EventArgs e) {
			MedullaValueTreeComponentClr.Node n = SelectedNode;
			if (n != null)
				UpdatePreset(n.Key);
		}

		private void renameMenuItem_Click(object sender, EventArgs e) {
			BeginEditSelected();
		}

		private void filterMenuItem_Click(object sender, EventArgs e) {
			if (GetUpdatePresetFilter == null)
				return;
			PresetDataEventArgs args = new PresetDataEventArgs();
			args.Filter = mFilter;
			GetUpdatePresetFilter(this, args);
			if (!args.Cancel)
				mFilter = args.Filter;
		}

		private void deleteMenuItem_Click(object sender, EventArgs e) {
			deleteToolStripButton_Click(sender, e);
		}

		private void newPresetToolStripButton_Click(object sender, EventArgs e) {
			if (!Initialized || mValues == null)
				return;
			Guid folder = mTreeView == null ? Guid.Empty : mTreeView.SelectedFolderKey;
			if (NewPreset(folder, UniqueName(folder, "Preset")) != Guid.Empty)
				BeginEditSelected();
		}

		private void newFolderToolStripButton_Click(object sender, EventArgs e) {
			if (!Initialized || mValues == null)
				return;
			Guid parent = mTreeView == null ? Guid.Empty : mTreeView.SelectedFolderKey;
			Guid key = mValues.AddFolder(parent, UniqueName(parent, "Folder"));
			if (mTreeView != null) {
				mTreeView.SelectKey(key);
				BeginEditSelected();
			}
		}

		private void deleteToolStripButton_Click(object sender, EventArgs e) {
			MedullaValueTreeComponentClr.Node n = SelectedNode;
			if (!Initialized || n == null || mValues == null)
				return;
			if (MessageBox.Show(mTreeView != null ? mTreeView.FindForm() : null, "Delete \"" + n.Name + "\"?", Application.ProductName,
					MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
				mValues.Remove(n.Key);
			UpdateButtonState();
		}

		#endregion

		protected override void Dispose(bool disposing) {
			if (disposing) {
				TreeView = null;
				NewPresetToolStripButton = null;
				NewFolderToolStripButton = null;
				DeleteToolStripButton = null;
				contextMenu.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
