// Stand-in for the ComponentFactory.Krypton.Ribbon part of the ComponentFactory.Krypton UI toolkit,
// written from its callers in this program.
// A button of the application menu, shown below the menu's entries; clicking it raises its Click.

using ComponentFactory.Krypton.Toolkit;

namespace ComponentFactory.Krypton.Ribbon
{
	public class ButtonSpecAppMenu : ButtonSpec
	{
	}
}
