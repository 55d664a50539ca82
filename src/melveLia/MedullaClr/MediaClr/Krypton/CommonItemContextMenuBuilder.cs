using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using melveLia.pSystemClr.ContainerClr;

namespace melveLia.MedullaClr.MediaClr.Krypton {
	/// <summary>
	/// Builds the menu items of a choice list: one item per entry, with the entry's text and
	/// image. ItemState is raised for each entry, so the caller decides the check mark and the
	/// click handler; a click calls that handler with the entry.
	/// </summary>
	public class CommonItemContextMenuBuilder : IDisposable {
		public event EventHandler<CommonItemContextMenuBuilderItemStateEventArgs> ItemState;

		public void Make(ICollection<KryptonContextMenuItemBase> menuItems, CommonItemCollection items) {
			if (menuItems == null || items == null)
				return;
			foreach (CommonItem item in items) {
				CommonItemContextMenuBuilderItemStateEventArgs state = new CommonItemContextMenuBuilderItemStateEventArgs(item);
				if (ItemState != null)
					ItemState(this, state);

				KryptonContextMenuItem menuItem = new KryptonContextMenuItem(item.Text);
				menuItem.Image = item.Image;
				menuItem.Checked = state.CheckState == CheckState.Checked;
				menuItem.Enabled = state.Enabled;
				EventHandler<CommonItemContextMenuEventArgs> click = state.Click;
				CommonItem clicked = item;
				if (click != null)
					menuItem.Click += delegate(object sender, EventArgs e) { click(sender, new CommonItemContextMenuEventArgs(clicked)); };
				menuItems.Add(menuItem);
			}
		}

		public void Dispose() {
			ItemState = null;
		}
	}
}
