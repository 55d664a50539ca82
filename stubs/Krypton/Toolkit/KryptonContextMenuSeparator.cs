// Stand-in for the ComponentFactory.Krypton.Toolkit UI toolkit, written from its callers in this program.
// A line between menu entries.

using System.Collections.Generic;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
	public class KryptonContextMenuSeparator : KryptonContextMenuItemBase
	{
		public override IEnumerable<ToolStripItem> CreateToolStripItems(KryptonContextMenuStyle style)
		{
			return new ToolStripItem[] { new ToolStripSeparator() };
		}
	}
}
