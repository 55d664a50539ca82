// Stand-in for the ComponentFactory.Krypton.Ribbon part of the ComponentFactory.Krypton UI toolkit,
// written from its callers in this program.
// A ribbon group container that shows up to three items: large buttons side by side (MaximumSize
// Large), or stacked as medium or small buttons (MaximumSize Medium or Small).

using System.ComponentModel;

namespace ComponentFactory.Krypton.Ribbon
{
	public class KryptonRibbonGroupTriple : KryptonRibbonGroupContainer
	{
		GroupItemSize mMaximumSize = GroupItemSize.Large;
		GroupItemSize mMinimumSize = GroupItemSize.Small;

		public KryptonRibbonGroupTriple()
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
