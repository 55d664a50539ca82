// Stand-in for the ComponentFactory.Krypton.Ribbon part of the ComponentFactory.Krypton UI toolkit,
// written from its callers in this program.
// A vertical line between two containers of a ribbon group.

namespace ComponentFactory.Krypton.Ribbon
{
	public class KryptonRibbonGroupSeparator : KryptonRibbonGroupContainer
	{
	}
}
