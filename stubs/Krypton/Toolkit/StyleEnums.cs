// Stand-in for the ComponentFactory.Krypton.Toolkit UI toolkit, written from its callers in this program.
// The style enums the callers pick for labels, buttons, headers, inputs and tabs. They only tag a
// control; the stand-in maps a few of them onto plain fonts and colours.

namespace ComponentFactory.Krypton.Toolkit
{
	public enum LabelStyle
	{
		NormalControl,
		BoldControl,
		ItalicControl,
		NormalPanel,
		BoldPanel,
		GroupBoxCaption,
		RedHelpLabel,
		Custom1
	}

	public enum ButtonStyle
	{
		Standalone,
		LowProfile,
		ButtonSpec,
		InputControl,
		NavigatorMini,
		Custom1
	}

	public enum HeaderStyle
	{
		Primary,
		Secondary,
		DockInactive
	}

	public enum InputControlStyle
	{
		Standalone,
		Ribbon
	}

	public enum TabStyle
	{
		HighProfile,
		DockAutoHidden
	}

	public enum TabBorderStyle
	{
		SquareEqualSmall,
		SlantEqualFar,
		SlantOutsizeFar
	}

	public enum VisualOrientation
	{
		Top,
		Bottom,
		Left,
		Right
	}

	public enum PanelBackStyle
	{
		PanelClient,
		PanelAlternate
	}
}
