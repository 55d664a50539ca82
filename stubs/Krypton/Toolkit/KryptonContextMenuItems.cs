// Stand-in for the ComponentFactory.Krypton.Toolkit UI toolkit, written from its callers in this program.
// A group of menu entries shown together; in a vertical group they stand one below the other, and
// a horizontal group (e.g. Save / Reset) is shown the same way, one entry a line.

using System.Collections.Generic;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
	public class KryptonContextMenuItems : KryptonContextMenuItemBase
	{
		private readonly KryptonContextMenuCollection items = new KryptonContextMenuCollection();

		public KryptonContextMenuItems()
		{
			Orientation = Orientation.Vertical;
			ImageColumn = true;
			StandardStyle = true;
		}

		public KryptonContextMenuItems(KryptonContextMenuItemBase[] children) : this()
		{
			items.AddRange(children);
		}

		public KryptonContextMenuCollection Items
		{
			get { return items; }
		}

		public Orientation Orientation { get; set; }
		public bool ImageColumn { get; set; }
		public bool StandardStyle { get; set; }

		public override IEnumerable<ToolStripItem> CreateToolStripItems(KryptonContextMenuStyle style)
		{
			List<ToolStripItem> result = new List<ToolStripItem>();
			foreach (KryptonContextMenuItemBase item in items)
			{
				if (!item.Visible) continue;
				result.AddRange(item.CreateToolStripItems(style));
			}
			return result;
		}

		internal override void OnMenuOpening(ToolStripDropDown dropDown)
		{
			items.NotifyOpening(dropDown);
		}

		internal override void OnMenuClosed()
		{
			items.NotifyClosed();
		}
	}
}
