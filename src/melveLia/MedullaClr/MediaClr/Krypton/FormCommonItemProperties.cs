/*
 * Lays out a properties dialog with a tree of entries on the left and a page area on the right,
 * below a header. OnLoad sizes the dialog to the largest page, fills the tree from Items and
 * selects an entry. Selecting a tree node, by the user or through SelectItem, puts that entry's
 * page alone into pageHost and hands it to the base class for one-time setup.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.pSystemClr.ContainerClr;

namespace melveLia.MedullaClr.MediaClr.Krypton {
	/// <summary>
	/// A properties dialog with a list of entries on the left; each entry (CommonItem) carries its
	/// page (a control that is IPropertryPage) in Properties under typeof(IPropertryPage).GUID,
	/// and selecting the entry shows that page, headed by the entry's text.
	/// </summary>
	public class FormCommonItemProperties : FormPropertiesBase {
		private readonly CommonItemCollection mItems = new CommonItemCollection();
		private CommonItem mSelectedItem;
		private TreeView itemTree;
		private KryptonPanel pagePanel;
		private KryptonHeader pageHeader;
		private Panel pageHost;
		private Splitter splitter;

		public FormCommonItemProperties() {
			itemTree = new TreeView();
			pagePanel = new KryptonPanel();
			pageHeader = new KryptonHeader();
			pageHost = new Panel();
			splitter = new Splitter();
			SuspendLayout();
			itemTree.Dock = DockStyle.Left;
			itemTree.Width = 180;
			itemTree.HideSelection = false;
			itemTree.FullRowSelect = true;
			itemTree.ShowLines = false;
			itemTree.ShowPlusMinus = false;
			itemTree.ShowRootLines = false;
			itemTree.ItemHeight = 20;
			itemTree.Name = "itemTree";
			itemTree.AfterSelect += new TreeViewEventHandler(itemTree_AfterSelect);
			splitter.Dock = DockStyle.Left;
			pageHeader.Dock = DockStyle.Top;
			pageHeader.Name = "pageHeader";
			pageHost.Dock = DockStyle.Fill;
			pageHost.Padding = new Padding(6);
			pageHost.Name = "pageHost";
			pagePanel.Dock = DockStyle.Fill;
			pagePanel.Name = "pagePanel";
			pagePanel.Controls.Add(pageHost);
			pagePanel.Controls.Add(pageHeader);
			Controls.Add(pagePanel);
			Controls.Add(splitter);
			Controls.Add(itemTree);
			pagePanel.BringToFront();
			Name = "FormCommonItemProperties";
			ResumeLayout(false);
		}

		/// <summary>The entries in their listed order.</summary>
		public CommonItemCollection Items {
			get { return mItems; }
		}

		/// <summary>Shows the entry's page (when the dialog opens, if it is not open yet).</summary>
		public void SelectItem(CommonItem item) {
			// Before OnLoad the tree has no nodes, so only mSelectedItem changes. Setting
			// SelectedNode raises AfterSelect, which shows the page.
			mSelectedItem = item;
			foreach (TreeNode node in itemTree.Nodes) {
				if (node.Tag == item)
					itemTree.SelectedNode = node;
			}
		}

		/// <summary>The entry whose page is shown (or is to be shown).</summary>
		public CommonItem SelectedItem {
			get { return mSelectedItem; }
		}

		private static Control PageOf(CommonItem item) {
			object page;
			// A stored value that is not a Control yields null, so that entry shows only its
			// heading.
			if (item != null && item.Properties.TryGetValue(typeof(IPropertryPage).GUID, out page))
				return page as Control;
			return null;
		}

		protected override IEnumerable<Control> AllPages {
			get {
				foreach (CommonItem item in mItems) {
					Control page = PageOf(item);
					if (page != null)
						yield return page;
				}
			}
		}

		protected override Control CurrentPage {
			// pageHost holds at most one page, because AfterSelect clears it before adding.
			get { return pageHost.Controls.Count > 0 ? pageHost.Controls[0] : null; }
		}

		protected override void DetachPages() {
			pageHost.Controls.Clear();
		}

		protected override void OnLoad(EventArgs e) {
			Size pageSize = LargestPageSize();
			// The width adds the tree, the splitter, the widest page and 12 for padding. A largest
			// page of 400 x 300 gives a width of 180 + splitter + 412, and a height of 312 plus
			// the header and button bar.
			ClientSize = new Size(itemTree.Width + splitter.Width + pageSize.Width + 12, pageSize.Height + pageHeader.Height + 12 + ButtonBarHeight);
			// MinimumSize takes the outer size, so the window cannot shrink below what shows every
			// page whole.
			MinimumSize = Size;
			itemTree.Nodes.Clear();
			foreach (CommonItem item in mItems) {
				TreeNode node = new TreeNode(item.Text);
				node.Tag = item;
				itemTree.Nodes.Add(node);
			}
			// An entry chosen beforehand is kept if it is still listed; otherwise the first entry
			// is used. An empty list shows no page.
			CommonItem first = mSelectedItem != null && mItems.Contains(mSelectedItem) ? mSelectedItem : (mItems.Count > 0 ? mItems[0] : null);
			if (first != null)
				SelectItem(first);
			// The base OnLoad runs after a page is in place, because it restores the window place
			// and sets the button states from the current page.
			base.OnLoad(e);
		}

		private void itemTree_AfterSelect(object sender, TreeViewEventArgs e) {
			CommonItem item = e.Node != null ? e.Node.Tag as CommonItem : null;
			// Nodes whose Tag is not a CommonItem are ignored.
			if (item == null)
				return;
			mSelectedItem = item;
			Control page = PageOf(item);
			pageHeader.Values.Heading = item.Text;
			pageHost.Controls.Clear();
			if (page != null) {
				page.Dock = DockStyle.Fill;
				pageHost.Controls.Add(page);
				// SetupPage runs only after the page is added, and the base class calls Setup only
				// on a page's first showing.
				SetupPage(page);
			}
		}
	}
}
