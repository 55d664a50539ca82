// Stand-in for the ComponentFactory.Krypton.Ribbon part of the ComponentFactory.Krypton UI toolkit,
// written from its callers in this program.
// A ribbon group container that shows its items in lines: up to three stacked in a column, further
// columns beside it, each as a medium button (small with MaximumSize Small); combo boxes, clusters
// and custom controls take their own width.

using System.ComponentModel;

namespace ComponentFactory.Krypton.Ribbon
{
	public class KryptonRibbonGroupLines : KryptonRibbonGroupContainer
	{
		GroupItemSize mMaximumSize = GroupItemSize.Large;
		GroupItemSize mMinimumSize = GroupItemSize.Small;

		public KryptonRibbonGroupLines()
		{
			Items = new KryptonRibbonCollection<KryptonRibbonGroupItem>(this);
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public KryptonRibbonCollection<KryptonRibbonGroupItem> Items { get; private set; }

		/// <summary>The largest size the items show at; the stand-in shows them at this size.</summary>
		public GroupItemSize MaximumSize
		{
			get { return mMaximumSize; }
			set { mMaximumSize = value; Changed(true); }
		}

		public GroupItemSize MinimumSize
		{
			get { return mMinimumSize; }
			set { mMinimumSize = value; Changed(true); }
		}
	}
}
