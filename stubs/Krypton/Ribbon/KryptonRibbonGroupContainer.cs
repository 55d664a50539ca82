// Stand-in for the ComponentFactory.Krypton.Ribbon part of the ComponentFactory.Krypton UI toolkit,
// written from its callers in this program.
// Base of what a ribbon group holds directly: triples, lines, clusters and separators.

namespace ComponentFactory.Krypton.Ribbon
{
	public abstract class KryptonRibbonGroupContainer : KryptonRibbonGroupItem
	{
	}
}
