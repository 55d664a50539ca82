using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace melveLia.MedullaClr.MediaClr.Krypton {
	/// <summary>
	/// Shows a MedullaValueTreeComponentClr: folders and items as tree nodes, rebuilt on every
	/// change of the tree, keeping the selection and the expanded folders. A node's text is its
	/// name, or the TextLocalizer's text for its key when there is one. Labels can be edited
	/// (renaming the node) and nodes dragged onto folders (moving them). ItemActivate is raised
	/// when an item is double-clicked or Enter is pressed on it.
	/// </summary>
	public class ValueTreeView : TreeView, ISupportInitialize {
		private bool Initialized = true;
		private int DisableNotifyCount = 0;

		public event EventHandler ItemActivate;

		public ValueTreeView() {
			LabelEdit = true;
			HideSelection = false;
			BackColor = Color.FromArgb(64, 64, 64);
			ForeColor = Color.White;
			BorderStyle = BorderStyle.None;
		}

		private MedullaValueTreeComponentClr mValueTree;
		[DefaultValue(typeof(MedullaValueTreeComponentClr), "null")]
		[Category("Linking")]
		public MedullaValueTreeComponentClr ValueTree {
			[System.Diagnostics.DebuggerStepThrough]
			get { return mValueTree; }
			set {
				if (mValueTree != value) {
					if (mValueTree != null)
						mValueTree.TreeChanged -= new EventHandler(mValueTree_TreeChanged);
					mValueTree = value;
					if (mValueTree != null)
						mValueTree.TreeChanged += new EventHandler(mValueTree_TreeChanged);
					if (Initialized)
						RebuildNodes();
				}
			}
		}

		private ITextLocalizerClr mTextLocalizer;
		[DefaultValue(null)]
		[Browsable(false)]
		public ITextLocalizerClr TextLocalizer {
			get { return mTextLocalizer; }
			set {
				mTextLocalizer = value;
				if (Initialized)
					RebuildNodes();
			}
		}

		/// <summary>
		/// The tree node of the selected tree entry, or null.
		/// </summary>
		[Browsable(false)]
		public MedullaValueTreeComponentClr.Node SelectedValueNode {
			get { return SelectedNode == null ? null : SelectedNode.Tag as MedullaValueTreeComponentClr.Node; }
		}

		/// <summary>
		/// The folder new entries go into: the selected folder, the folder of the selected item, or
		/// the root (Guid.Empty).
		/// </summary>
		[Browsable(false)]
		public Guid SelectedFolderKey {
			get {
				MedullaValueTreeComponentClr.Node n = SelectedValueNode;
				if (n == null)
					return Guid.Empty;
				return n.IsFolder ? n.Key : n.ParentKey;
			}
		}

		/// <summary>
		/// Selects the node of the entry key; Guid.Empty clears the selection.
		/// </summary>
		public void SelectKey(Guid key) {
			TreeNode node = FindNode(Nodes, key);
			SelectedNode = node;
			if (node != null)
				node.EnsureVisible();
		}

		public void BeginInit() {
			Initialized = false;
		}

		public void EndInit() {
			Initialized = true;
			RebuildNodes();
		}

		private void RebuildNodes() {
			MedullaValueTreeComponentClr.Node selected = SelectedValueNode;
			System.Collections.Generic.List<Guid> expanded = new System.Collections.Generic.List<Guid>();
			CollectExpanded(Nodes, expanded);
			try {
				DisableNotifyCount++;
				BeginUpdate();
				Nodes.Clear();
				if (mValueTree != null)
					AddNodes(Nodes, Guid.Empty, expanded);
			}
			finally {
				EndUpdate();
				DisableNotifyCount--;
			}
			if (selected != null)
				SelectedNode = FindNode(Nodes, selected.Key);
		}

		private void AddNodes(TreeNodeCollection target, Guid parentKey, System.Collections.Generic.List<Guid> expanded) {
			foreach (MedullaValueTreeComponentClr.Node n in mValueTree.GetChildren(parentKey)) {
				TreeNode node = new TreeNode(NodeText(n));
				node.Tag = n;
				node.ForeColor = n.IsFolder ? Color.Khaki : Color.White;
				target.Add(node);
				if (n.IsFolder) {
					AddNodes(node.Nodes, n.Key, expanded);
					if (expanded.Contains(n.Key))
						node.Expand();
				}
			}
		}

		private string NodeText(MedullaValueTreeComponentClr.Node n) {
			if (mTextLocalizer != null && mTextLocalizer.Contains(n.Key))
				return mTextLocalizer.GetText(n.Key);
			return n.Name;
		}

		private static void CollectExpanded(TreeNodeCollection nodes, System.Collections.Generic.List<Guid> expanded) {
			foreach (TreeNode node in nodes) {
				MedullaValueTreeComponentClr.Node n = node.Tag as MedullaValueTreeComponentClr.Node;
				if (node.IsExpanded && n != null)
					expanded.Add(n.Key);
				CollectExpanded(node.Nodes, expanded);
			}
		}

		private static TreeNode FindNode(TreeNodeCollection nodes, Guid key) {
			foreach (TreeNode node in nodes) {
				MedullaValueTreeComponentClr.Node n = node.Tag as MedullaValueTreeComponentClr.Node;
				if (n != null && n.Key == key)
					return node;
				TreeNode found = FindNode(node.Nodes, key);
				if (found != null)
					return found;
			}
			return null;
		}

		private void mValueTree_TreeChanged(object sender, EventArgs e) {
			if (Initialized && DisableNotifyCount == 0)
				RebuildNodes();
		}

		protected virtual void OnItemActivate(EventArgs e) {
			if (ItemActivate != null)
				ItemActivate(this, e);
		}

		protected override void OnNodeMouseDoubleClick(TreeNodeMouseClickEventArgs e) {
			base.OnNodeMouseDoubleClick(e);
			MedullaValueTreeComponentClr.Node n = e.Node.Tag as MedullaValueTreeComponentClr.Node;
			if (n != null && !n.IsFolder) {
				SelectedNode = e.Node;
				OnItemActivate(EventArgs.Empty);
			}
		}

		protected override void OnKeyDown(KeyEventArgs e) {
			base.OnKeyDown(e);
			MedullaValueTreeComponentClr.Node n = SelectedValueNode;
			if (e.KeyCode == Keys.Enter && n != null && !n.IsFolder) {
				OnItemActivate(EventArgs.Empty);
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.F2 && SelectedNode != null) {
				SelectedNode.BeginEdit();
				e.Handled = true;
			}
		}

		protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e) {
			base.OnAfterLabelEdit(e);
			MedullaValueTreeComponentClr.Node n = e.Node.Tag as MedullaValueTreeComponentClr.Node;
			if (e.Label == null || n == null || mValueTree == null)
				return;
			if (e.Label.Trim().Length == 0) {
				e.CancelEdit = true;
				return;
			}
			// The tree is rebuilt after the edit has ended; rebuilding inside it would drop the
			// node being edited.
			string label = e.Label.Trim();
			if (IsHandleCreated)
				BeginInvoke(new MethodInvoker(delegate { mValueTree.Rename(n.Key, label); }));
			else
				mValueTree.Rename(n.Key, label);
		}

		/// <summary>
		/// A dragged item carries its data as a DragValueSetData (its data type first; a value set
		/// holding, under the item's key, a set with the data under Medulla.ValueKey_Data), so a
		/// viewer that takes presets can apply it; within the tree the node moves.
		/// </summary>
		protected override void OnItemDrag(ItemDragEventArgs e) {
			base.OnItemDrag(e);
			TreeNode node = e.Item as TreeNode;
			MedullaValueTreeComponentClr.Node n = node == null ? null : node.Tag as MedullaValueTreeComponentClr.Node;
			if (n == null)
				return;
			DataObject data;
			if (!n.IsFolder && n.Data != null) {
				ValueSetObject module = new ValueSetObject();
				module.Create();
				module.SetValue(Medulla.ValueKey_Data, n.Data);
				ValueSetObject root = new ValueSetObject();
				root.Create();
				root.SetValueSet(n.Key, module);
				data = new DragValueSetData(new Guid[] { n.DataType }, root).ToDataObject();
			}
			else {
				data = new DataObject();
			}
			data.SetData(typeof(TreeNode), node);
			DoDragDrop(data, AllowDrop ? DragDropEffects.Move | DragDropEffects.Copy : DragDropEffects.Copy);
		}

		protected override void OnDragOver(DragEventArgs e) {
			base.OnDragOver(e);
			if (e.Data.GetDataPresent(typeof(TreeNode)))
				e.Effect = DragDropEffects.Move;
		}

		protected override void OnDragDrop(DragEventArgs e) {
			base.OnDragDrop(e);
			TreeNode dragged = e.Data.GetData(typeof(TreeNode)) as TreeNode;
			if (dragged == null || mValueTree == null)
				return;
			MedullaValueTreeComponentClr.Node n = dragged.Tag as MedullaValueTreeComponentClr.Node;
			TreeNode target = GetNodeAt(PointToClient(new Point(e.X, e.Y)));
			MedullaValueTreeComponentClr.Node t = target == null ? null : target.Tag as MedullaValueTreeComponentClr.Node;
			Guid newParent = t == null ? Guid.Empty : (t.IsFolder ? t.Key : t.ParentKey);
			if (n != null && n.ParentKey != newParent)
				mValueTree.Move(n.Key, newParent);
		}

		protected override void Dispose(bool disposing) {
			if (disposing)
				ValueTree = null;
			base.Dispose(disposing);
		}
	}
}
