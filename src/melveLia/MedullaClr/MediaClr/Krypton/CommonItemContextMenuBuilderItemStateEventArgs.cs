using System;
using System.Windows.Forms;
using melveLia.pSystemClr.ContainerClr;

namespace melveLia.MedullaClr.MediaClr.Krypton {
	/// <summary>
	/// Asked for each entry while CommonItemContextMenuBuilder builds a menu: the handler sets the
	/// check state the menu item shows, whether it can be chosen, and the handler its click calls.
	/// </summary>
	public class CommonItemContextMenuBuilderItemStateEventArgs : EventArgs {
		private readonly CommonItem mItem;

		public CommonItemContextMenuBuilderItemStateEventArgs(CommonItem item) {
			mItem = item;
			CheckState = CheckState.Unchecked;
			Enabled = true;
		}

		public CommonItem Item {
			get { return mItem; }
		}

		public CheckState CheckState { get; set; }

		public bool Enabled { get; set; }

		public EventHandler<CommonItemContextMenuEventArgs> Click { get; set; }
	}
}
