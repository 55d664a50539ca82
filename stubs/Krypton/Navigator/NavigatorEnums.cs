// Stand-in for the ComponentFactory.Krypton.Navigator part of the ComponentFactory.Krypton UI toolkit,
// written from its callers in this program.
// The navigator's enums: how it shows its pages, how its tab bar wraps and which of its bar
// buttons show.

namespace ComponentFactory.Krypton.Navigator
{
	/// <summary>How a navigator shows its pages.</summary>
	public enum NavigatorMode
	{
		/// <summary>A bar of tabs above the selected page.</summary>
		BarTabGroup,
		/// <summary>Only the bar of tabs; the pages' content is not shown.</summary>
		BarRibbonTabOnly,
		/// <summary>A row of check buttons, one a page, above the selected page.</summary>
		StackCheckButtonGroup
	}

	/// <summary>How the tab bar uses more than one line.</summary>
	public enum BarMultiline
	{
		/// <summary>All tabs on one line; what does not fit is cut off.</summary>
		Singleline,
		/// <summary>Tabs wrap onto as many lines as they need.</summary>
		Multiline,
		/// <summary>Tabs wrap onto as many lines as they need, each keeping its own width.</summary>
		Exactline,
		/// <summary>Tabs wrap onto more lines, and the tabs of each line are widened to fill it.</summary>
		Expandline
	}

	/// <summary>Whether a bar button shows.</summary>
	public enum ButtonDisplay
	{
		Logic,
		Hide,
		ShowDisabled,
		ShowEnabled
	}

	/// <summary>Which bar buttons the navigator shows by its own logic.</summary>
	public enum ButtonDisplayLogic
	{
		None,
		Context,
		NextPrevious,
		ContextNextPrevious
	}
}
