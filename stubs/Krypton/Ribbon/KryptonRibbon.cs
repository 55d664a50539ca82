// Stand-in for the ComponentFactory.Krypton.Ribbon part of the ComponentFactory.Krypton UI toolkit,
// written from its callers in this program.
// The ribbon: a row with the application button and the tabs (contextual tabs only while their
// context is selected), and below it the selected tab's groups with their buttons, check boxes,
// combo boxes and custom controls. The application button opens a menu with the menu entries,
// the recent documents and the application menu buttons. Buttons and application menu entries
// with ShortcutKeys are clicked by those keys in the ribbon's form. Docks at the top of its form.

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace ComponentFactory.Krypton.Ribbon
{
	public class KryptonRibbon : Control, ISupportInitialize, IMessageFilter
	{
		internal static readonly Color DefaultGroupAreaColor = Color.FromArgb(189, 189, 189);
		const int WM_KEYDOWN = 0x0100;
		const int WM_SYSKEYDOWN = 0x0104;

		readonly RibbonTabStrip mTabStrip;
		readonly Panel mGroupArea;
		readonly ToolTip mToolTip;
		readonly KryptonContextMenu mAppMenu;
		readonly List<RibbonGroupView> mGroupViews = new List<RibbonGroupView>();
		KryptonRibbonTab mSelectedTab;
		string mSelectedContext = string.Empty;
		bool mDirty = true;
		bool mRebuildPosted;
		bool mFilterAdded;
		int mInit;

		public KryptonRibbon()
		{
			RibbonTabs = new KryptonRibbonCollection<KryptonRibbonTab>(this);
			RibbonContexts = new KryptonRibbonCollection<KryptonRibbonContext>(this);
			RibbonAppButton = new RibbonAppButton(this);
			RibbonAppButton.AppButtonSpecs.Changed += delegate { ModelChanged(true); };
			mToolTip = new ToolTip();
			mAppMenu = new KryptonContextMenu();
			mAppMenu.Opened += delegate { AppButtonMenuOpened?.Invoke(this, EventArgs.Empty); };
			mAppMenu.Closed += delegate { AppButtonMenuClosed?.Invoke(this, EventArgs.Empty); };

			mGroupArea = new Panel();
			mGroupArea.Dock = DockStyle.Fill;
			mGroupArea.BackColor = GroupAreaColor;
			mGroupArea.Resize += delegate { LayoutGroups(); };
			mTabStrip = new RibbonTabStrip(this);
			mTabStrip.Dock = DockStyle.Top;
			Controls.Add(mGroupArea);
			Controls.Add(mTabStrip);

			Dock = DockStyle.Top;
			Size = new Size(400, 115);
			KryptonManager.GlobalPaletteChanged += GlobalPaletteChanged;
		}

		/// <summary>Raised before the application menu opens; a handler may fill the recent documents or cancel.</summary>
		public event CancelEventHandler AppButtonMenuOpening;

		/// <summary>Raised when the application menu has opened.</summary>
		public event EventHandler AppButtonMenuOpened;

		/// <summary>Raised when the application menu has closed.</summary>
		public event EventHandler AppButtonMenuClosed;

		/// <summary>Raised when another tab becomes the selected one.</summary>
		public event EventHandler SelectedTabChanged;

		/// <summary>The tabs, in the order of the tab row.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public KryptonRibbonCollection<KryptonRibbonTab> RibbonTabs { get; private set; }

		/// <summary>The contexts contextual tabs refer to.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public KryptonRibbonCollection<KryptonRibbonContext> RibbonContexts { get; private set; }

		/// <summary>The application button and its menu.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RibbonAppButton RibbonAppButton { get; private set; }

		/// <summary>The names of the contexts whose tabs show, separated by commas.</summary>
		public string SelectedContext
		{
			get { return mSelectedContext; }
			set
			{
				mSelectedContext = value ?? string.Empty;
				ModelChanged(true);
			}
		}

		/// <summary>The tab whose groups show; the first shown tab when none has been chosen.</summary>
		[Browsable(false)]
		public KryptonRibbonTab SelectedTab
		{
			get
			{
				if (mSelectedTab != null && IsTabShown(mSelectedTab))
					return mSelectedTab;
				foreach (KryptonRibbonTab tab in RibbonTabs)
					if (IsTabShown(tab))
						return tab;
				return null;
			}
			set
			{
				if (value != null && !RibbonTabs.Contains(value))
					return;
				KryptonRibbonTab old = SelectedTab;
				mSelectedTab = value;
				ModelChanged(true);
				if (SelectedTab != old)
					OnSelectedTabChanged(EventArgs.Empty);
			}
		}

		public bool MinimizedMode { get; set; }
		public bool AllowFormIntegrate { get; set; }

		protected virtual void OnSelectedTabChanged(EventArgs e)
		{
			SelectedTabChanged?.Invoke(this, e);
		}

		/// <summary>The tabs the tab row shows, in order.</summary>
		internal List<KryptonRibbonTab> ShownTabs()
		{
			List<KryptonRibbonTab> tabs = new List<KryptonRibbonTab>();
			foreach (KryptonRibbonTab tab in RibbonTabs)
				if (IsTabShown(tab))
					tabs.Add(tab);
			return tabs;
		}

		/// <summary>A tab shows when it is visible and, if it belongs to a context, that context is selected.</summary>
		internal bool IsTabShown(KryptonRibbonTab tab)
		{
			if (!tab.Visible)
				return false;
			if (string.IsNullOrEmpty(tab.ContextName))
				return true;
			foreach (string name in mSelectedContext.Split(','))
				if (name.Trim() == tab.ContextName)
					return true;
			return false;
		}

		internal KryptonRibbonContext FindContext(string name)
		{
			if (string.IsNullOrEmpty(name))
				return null;
			foreach (KryptonRibbonContext context in RibbonContexts)
				if (context.ContextName == name)
					return context;
			return null;
		}

		internal Color GroupAreaColor
		{
			get
			{
				KryptonPalette palette = KryptonManager.CurrentGlobalPalette;
				if (palette != null)
				{
					PaletteRibbonBack back = palette.Ribbon.RibbonGroupArea.StateCommon;
					Color color = PaletteResolve.Color(back.BackColor3, back.BackColor1, back.BackColor4, back.BackColor5);
					if (!color.IsEmpty)
						return color;
				}
				return DefaultGroupAreaColor;
			}
		}

		internal ToolTip ToolTip
		{
			get { return mToolTip; }
		}

		/// <summary>
		/// A part of the ribbon changed: with layout the selected tab's views are built anew (once
		/// the current batch of changes is done), otherwise they are drawn again.
		/// </summary>
		internal void ModelChanged(bool layout)
		{
			if (!layout)
			{
				mTabStrip.Invalidate();
				foreach (RibbonGroupView view in mGroupViews)
					view.Invalidate(true);
				return;
			}
			mDirty = true;
			if (IsHandleCreated && !IsDisposed && !mRebuildPosted && mInit == 0)
			{
				mRebuildPosted = true;
				BeginInvoke((MethodInvoker)delegate
				{
					mRebuildPosted = false;
					if (mDirty)
						Rebuild();
				});
			}
		}

		/// <summary>Lays the ribbon out now if a change is waiting.</summary>
		public void CheckPerformLayout()
		{
			if (mDirty && mInit == 0)
				Rebuild();
			PerformLayout();
		}

		public void BeginInit()
		{
			mInit++;
		}

		public void EndInit()
		{
			if (mInit > 0)
				mInit--;
			if (mInit == 0)
				ModelChanged(true);
		}

		void GlobalPaletteChanged(object sender, EventArgs e)
		{
			ModelChanged(true);
		}

		/// <summary>Builds the views of the selected tab's groups anew.</summary>
		void Rebuild()
		{
			mDirty = false;
			if (IsDisposed)
				return;
			mGroupArea.SuspendLayout();
			foreach (RibbonGroupView view in mGroupViews)
			{
				mGroupArea.Controls.Remove(view);
				view.Dispose();
			}
			mGroupViews.Clear();
			mToolTip.RemoveAll();
			mGroupArea.BackColor = GroupAreaColor;

			KryptonRibbonTab tab = SelectedTab;
			if (tab != null)
			{
				foreach (KryptonRibbonGroup group in tab.Groups)
				{
					if (!group.Visible)
						continue;
					RibbonGroupView view = new RibbonGroupView(this, group);
					mGroupViews.Add(view);
					mGroupArea.Controls.Add(view);
				}
			}
			LayoutGroups();
			mGroupArea.ResumeLayout(false);
			mTabStrip.Invalidate();
		}

		/// <summary>
		/// Places the group views side by side at the group area's height. While they do not fit
		/// the ribbon's width, groups from the right on show their items one size smaller.
		/// </summary>
		internal void LayoutGroups()
		{
			int height = Math.Max(40, mGroupArea.ClientSize.Height - 4);
			int available = mGroupArea.ClientSize.Width - 2;
			int[] reduction = new int[mGroupViews.Count];
			int[] widths = new int[mGroupViews.Count];
			for (int i = 0; i < mGroupViews.Count; i++)
				widths[i] = mGroupViews[i].Arrange(height, 0);
			int index = mGroupViews.Count - 1;
			while (Total(widths) > available && index >= 0)
			{
				if (reduction[index] < RibbonGroupView.MaxReduction)
				{
					reduction[index]++;
					widths[index] = mGroupViews[index].Arrange(height, reduction[index]);
				}
				else
					index--;
			}
			int x = 2;
			for (int i = 0; i < mGroupViews.Count; i++)
			{
				mGroupViews[i].Bounds = new Rectangle(x, 2, widths[i], height);
				x += widths[i] + 2;
			}
		}

		static int Total(int[] widths)
		{
			int total = 2;
			foreach (int width in widths)
				total += width + 2;
			return total;
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			if (mDirty && mInit == 0)
				Rebuild();
			base.OnLayout(levent);
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			if (!mFilterAdded)
			{
				Application.AddMessageFilter(this);
				mFilterAdded = true;
			}
			if (mDirty && mInit == 0)
				Rebuild();
		}

		/// <summary>Opens the application menu below the application button.</summary>
		internal void ShowAppMenu(Rectangle screenRect)
		{
			CancelEventArgs e = new CancelEventArgs();
			AppButtonMenuOpening?.Invoke(this, e);
			if (e.Cancel)
				return;

			mAppMenu.Items.Clear();
			foreach (KryptonContextMenuItemBase item in RibbonAppButton.AppButtonMenuItems)
				mAppMenu.Items.Add(item);

			if (RibbonAppButton.AppButtonShowRecentDocs && RibbonAppButton.AppButtonRecentDocs.Count > 0)
			{
				if (mAppMenu.Items.Count > 0)
					mAppMenu.Items.Add(new KryptonContextMenuSeparator());
				mAppMenu.Items.Add(new KryptonContextMenuHeading(RibbonAppButton.AppButtonRecentDocsTitle));
				foreach (KryptonRibbonRecentDoc doc in RibbonAppButton.AppButtonRecentDocs)
				{
					KryptonRibbonRecentDoc clicked = doc;
					KryptonContextMenuItem entry = new KryptonContextMenuItem(doc.Text, delegate { clicked.PerformClick(); });
					entry.Image = doc.Image;
					mAppMenu.Items.Add(entry);
				}
			}

			bool first = true;
			foreach (ButtonSpecAppMenu spec in RibbonAppButton.AppButtonSpecs)
			{
				if (!spec.Visible)
					continue;
				if (first && mAppMenu.Items.Count > 0)
					mAppMenu.Items.Add(new KryptonContextMenuSeparator());
				first = false;
				ButtonSpecAppMenu clicked = spec;
				KryptonContextMenuItem entry = new KryptonContextMenuItem(spec.DisplayText, delegate { clicked.PerformClick(); });
				entry.Image = spec.Image;
				entry.Enabled = spec.Enabled;
				mAppMenu.Items.Add(entry);
			}
			mAppMenu.Show(this, screenRect);
		}

		/// <summary>Clicks the ribbon button whose ShortcutKeys were pressed in the ribbon's form.</summary>
		bool IMessageFilter.PreFilterMessage(ref Message m)
		{
			if (m.Msg != WM_KEYDOWN && m.Msg != WM_SYSKEYDOWN)
				return false;
			if (IsDisposed || !Visible || !Enabled)
				return false;
			// Only keys typed into the ribbon's own form count, not those of a dialog it opened.
			Form form = FindForm();
			Control target = Control.FromChildHandle(m.HWnd);
			if (form == null || target == null || (target != form && target.FindForm() != form))
				return false;
			Keys keyData = ((Keys)(long)m.WParam & Keys.KeyCode) | Control.ModifierKeys;
			if ((keyData & Keys.KeyCode) == Keys.None)
				return false;
			foreach (KryptonRibbonTab tab in ShownTabs())
			{
				foreach (KryptonRibbonGroup group in tab.Groups)
				{
					if (!group.Visible)
						continue;
					foreach (KryptonRibbonGroupContainer container in group.Items)
					{
						IRibbonClickable item = FindShortcut(container, keyData);
						if (item != null)
						{
							item.UserClick(null, false);
							return true;
						}
					}
				}
			}
			KryptonContextMenuItem menuItem = FindMenuShortcut(RibbonAppButton.AppButtonMenuItems, keyData);
			if (menuItem != null)
			{
				menuItem.PerformClick();
				return true;
			}
			return false;
		}

		/// <summary>The application menu entry with the given ShortcutKeys, if one is visible and enabled.</summary>
		static KryptonContextMenuItem FindMenuShortcut(KryptonContextMenuCollection items, Keys keyData)
		{
			foreach (KryptonContextMenuItemBase item in items)
			{
				if (!item.Visible)
					continue;
				KryptonContextMenuItem menuItem = item as KryptonContextMenuItem;
				if (menuItem != null && menuItem.Enabled && menuItem.ShortcutKeys == keyData)
					return menuItem;
				KryptonContextMenuItems group = item as KryptonContextMenuItems;
				if (group != null)
				{
					KryptonContextMenuItem found = FindMenuShortcut(group.Items, keyData);
					if (found != null)
						return found;
				}
			}
			return null;
		}

		static IRibbonClickable FindShortcut(KryptonRibbonGroupItem item, Keys keyData)
		{
			if (item == null || !item.Visible)
				return null;
			IRibbonClickable clickable = item as IRibbonClickable;
			if (clickable != null)
				return clickable.Shortcut == keyData && clickable.IsEnabled && clickable.Kind != GroupButtonType.DropDown ? clickable : null;
			foreach (KryptonRibbonGroupItem child in RibbonGroupView.ChildItems(item))
			{
				IRibbonClickable found = FindShortcut(child, keyData);
				if (found != null)
					return found;
			}
			return null;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				KryptonManager.GlobalPaletteChanged -= GlobalPaletteChanged;
				if (mFilterAdded)
				{
					Application.RemoveMessageFilter(this);
					mFilterAdded = false;
				}
				foreach (RibbonGroupView view in mGroupViews)
					view.Dispose();
				mGroupViews.Clear();
				mToolTip.Dispose();
				mAppMenu.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
