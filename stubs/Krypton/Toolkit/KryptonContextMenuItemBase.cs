// Stand-in for the ComponentFactory.Krypton.Toolkit UI toolkit, written from its callers in this program.
// Base of everything a context menu holds. Each entry turns itself into WinForms tool strip items
// when its menu opens, so the menu is shown with a plain ContextMenuStrip.

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
	public abstract class KryptonContextMenuItemBase : Component
	{
		private bool visible = true;

		public bool Visible
		{
			get { return visible; }
			set { visible = value; }
		}

		public object Tag { get; set; }

		/// <summary>The tool strip items that show this entry in an opened menu.</summary>
		public abstract IEnumerable<ToolStripItem> CreateToolStripItems(KryptonContextMenuStyle style);

		/// <summary>Called on every entry of a menu that is about to open.</summary>
		internal virtual void OnMenuOpening(ToolStripDropDown dropDown)
		{
		}

		/// <summary>Called on every entry of a menu that has closed.</summary>
		internal virtual void OnMenuClosed()
		{
		}
	}

	/// <summary>A list of menu entries.</summary>
	public class KryptonContextMenuCollection : System.Collections.ObjectModel.Collection<KryptonContextMenuItemBase>
	{
		public void AddRange(KryptonContextMenuItemBase[] items)
		{
			foreach (KryptonContextMenuItemBase item in items)
				Add(item);
		}

		/// <summary>
		/// Fills a tool strip item list with the visible entries; the entry point for owners that
		/// show these entries in a drop-down of their own (e.g. an application menu).
		/// </summary>
		public void FillToolStrip(ToolStripItemCollection target, KryptonContextMenuStyle style)
		{
			foreach (KryptonContextMenuItemBase item in this)
			{
				if (!item.Visible) continue;
				foreach (ToolStripItem tsi in item.CreateToolStripItems(style))
					target.Add(tsi);
			}
		}

		internal void NotifyOpening(ToolStripDropDown dropDown)
		{
			foreach (KryptonContextMenuItemBase item in this)
				item.OnMenuOpening(dropDown);
		}

		internal void NotifyClosed()
		{
			foreach (KryptonContextMenuItemBase item in this)
				item.OnMenuClosed();
		}
	}
}
