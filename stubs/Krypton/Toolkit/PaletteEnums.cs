// Stand-in for the ComponentFactory.Krypton.Toolkit UI toolkit, written from its callers in this program.
// The palette enums: which look a part takes, how colours and borders are drawn, and the state a
// part is in. Kept as values; the stand-in applies only the plain ones (borders, colours, effects).

using System;

namespace ComponentFactory.Krypton.Toolkit
{
	public enum InheritBool
	{
		Inherit,
		True,
		False
	}

	public enum PaletteMode
	{
		Office2010Black
	}

	public enum PaletteModeManager
	{
		Office2010Black,
		Custom
	}

	public enum PaletteBackStyle
	{
		PanelClient,
		PanelAlternate,
		PanelCustom1,
		ControlClient,
		ControlAlternate,
		ButtonForm,
		HeaderDockInactive
	}

	public enum PaletteBorderStyle
	{
		ControlClient,
		ControlAlternate,
		ButtonLowProfile,
		FormInactive,
		HeaderSecondary
	}

	public enum PaletteButtonSpecStyle
	{
		Generic,
		ArrowUp,
		ArrowDown,
		FormClose
	}

	public enum PaletteButtonStyle
	{
		Inherit,
		Standalone
	}

	public enum PaletteColorStyle
	{
		Inherit,
		Solid,
		Dashed,
		OneNote
	}

	[Flags]
	public enum PaletteDrawBorders
	{
		Inherit = -1,
		None = 0,
		Top = 1,
		Bottom = 2,
		Left = 4,
		Right = 8,
		All = Top | Bottom | Left | Right
	}

	public enum PaletteImageEffect
	{
		Inherit,
		Normal,
		Disabled,
		GrayScale,
		GrayScaleBlue,
		GrayScaleGreen,
		DarkDark
	}

	public enum PaletteRelativeAlign
	{
		Inherit,
		Near,
		Center,
		Far
	}

	public enum PaletteRelativeEdgeAlign
	{
		Inherit,
		Near,
		Far
	}

	public enum PaletteState
	{
		Normal
	}
}
