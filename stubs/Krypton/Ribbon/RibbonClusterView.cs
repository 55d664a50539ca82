// Stand-in for the ComponentFactory.Krypton.Ribbon part of the ComponentFactory.Krypton UI toolkit,
// written from its callers in this program.
// Shows a ribbon group cluster: its buttons in one joined row of small buttons.

using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Ribbon
{
	internal class RibbonClusterView : Control
	{
		public RibbonClusterView(KryptonRibbon ribbon, KryptonRibbonGroupCluster cluster)
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			SetStyle(ControlStyles.Selectable, false);
			BackColor = Color.Transparent;
			int x = 0;
			foreach (KryptonRibbonGroupItem item in cluster.Items)
			{
				IRibbonClickable clickable = item as IRibbonClickable;
				if (clickable == null || !item.Visible)
					continue;
				RibbonItemView view = new RibbonItemView(ribbon, clickable, RibbonItemView.ViewMode.Cluster);
				int width = view.PreferredWidth();
				view.Bounds = new Rectangle(x, 0, width, 22);
				Controls.Add(view);
				// Neighbouring buttons share their border line.
				x += width - 1;
			}
			Size = new Size(PreferredWidth(), 22);
		}

		public int PreferredWidth()
		{
			int width = 0;
			foreach (Control control in Controls)
				width = System.Math.Max(width, control.Right);
			return System.Math.Max(width, 1);
		}
	}
}
