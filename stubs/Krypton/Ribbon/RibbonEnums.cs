// Stand-in for the ComponentFactory.Krypton.Ribbon part of the ComponentFactory.Krypton UI toolkit,
// written from its callers in this program.
// The ribbon's enums: what a group button does when clicked, and how large a container shows
// its items.

namespace ComponentFactory.Krypton.Ribbon
{
	/// <summary>What a ribbon group button does when clicked.</summary>
	public enum GroupButtonType
	{
		/// <summary>Raises Click.</summary>
		Push,
		/// <summary>Toggles Checked, then raises Click.</summary>
		Check,
		/// <summary>Opens its context menu.</summary>
		DropDown,
		/// <summary>The button raises Click; its arrow part opens its context menu.</summary>
		Split
	}

	/// <summary>How large a container shows its items.</summary>
	public enum GroupItemSize
	{
		/// <summary>Image only (text where there is no image), stacked up to three high.</summary>
		Small,
		/// <summary>Small image and text, stacked up to three high.</summary>
		Medium,
		/// <summary>Large image above the text, the full height of the group.</summary>
		Large
	}
}
