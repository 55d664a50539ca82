// Stand-in for the ComponentFactory.Krypton.Toolkit UI toolkit, written from its callers in this program.
// The states of an input control (text box, numeric up-down) and how their plain values show:
// back colour, text colour and font, for the active (focused or AlwaysActive), normal and disabled
// states, falling back to StateCommon.

using System;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
	public class KryptonInputStyle
	{
		private readonly Control control;
		private readonly Color defaultBack;
		private readonly Color defaultFore;
		private readonly Font defaultFont;

		public KryptonInputStyle(Control control)
		{
			this.control = control;
			defaultBack = control.BackColor;
			defaultFore = control.ForeColor;
			defaultFont = control.Font;
			StateCommon = new PaletteTriple(Apply);
			StateActive = new PaletteTriple(Apply);
			StateNormal = new PaletteTriple(Apply);
			StateDisabled = new PaletteTriple(Apply);
		}

		public PaletteTriple StateCommon { get; private set; }
		public PaletteTriple StateActive { get; private set; }
		public PaletteTriple StateNormal { get; private set; }
		public PaletteTriple StateDisabled { get; private set; }
		public bool AlwaysActive { get; set; }

		public void Apply()
		{
			PaletteTriple state = !control.Enabled ? StateDisabled
				: (AlwaysActive || control.ContainsFocus) ? StateActive : StateNormal;
			Color back = PaletteResolve.Color(state.Back.Color1, StateCommon.Back.Color1);
			Color fore = PaletteResolve.Color(state.Content.Color1, StateCommon.Content.Color1);
			Font font = PaletteResolve.Font(state.Content.Font, StateCommon.Content.Font);
			// A disabled text box keeps the colours the code gave; WinForms greys the text itself.
			control.BackColor = back.IsEmpty || back.A < 255 ? defaultBack : back;
			if (!fore.IsEmpty) control.ForeColor = fore;
			else control.ForeColor = defaultFore;
			control.Font = font ?? defaultFont;
		}
	}
}
