using System;
using melveLia.pSystemClr.ContainerClr;

namespace melveLia.MedullaClr.MediaClr.Krypton {
	/// <summary>
	/// Tells which entry of a choice list was clicked in a menu built by
	/// CommonItemContextMenuBuilder.
	/// </summary>
	public class CommonItemContextMenuEventArgs : EventArgs {
		private readonly CommonItem mItem;

		public CommonItemContextMenuEventArgs(CommonItem item) {
			mItem = item;
		}

		public CommonItem Item {
			get { return mItem; }
		}
	}
}
