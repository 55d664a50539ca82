// Stand-in for the ComponentFactory.Krypton.Ribbon part of the ComponentFactory.Krypton UI toolkit,
// written from its callers in this program.
// A ribbon group container that shows its cluster buttons as one joined row of small buttons.

using System.ComponentModel;

namespace ComponentFactory.Krypton.Ribbon
{
	public class KryptonRibbonGroupCluster : KryptonRibbonGroupContainer
	{
		public KryptonRibbonGroupCluster()
		{
			Items = new KryptonRibbonCollection<KryptonRibbonGroupItem>(this);
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public KryptonRibbonCollection<KryptonRibbonGroupItem> Items { get; private set; }
	}
}
