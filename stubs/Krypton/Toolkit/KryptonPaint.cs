// Stand-in for the ComponentFactory.Krypton.Toolkit UI toolkit, written from its callers in this program.
// The little drawing the stand-in does: plain back colours for the background styles, and borders
// drawn from a border state (which sides, colour, width).

using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
	public static class KryptonPaint
	{
		/// <summary>A plain back colour for a background style.</summary>
		public static Color BackColorOf(PaletteBackStyle style)
		{
			switch (style)
			{
				case PaletteBackStyle.PanelAlternate: return Color.FromArgb(56, 56, 56);
				case PaletteBackStyle.PanelCustom1: return Color.FromArgb(64, 64, 64);
				case PaletteBackStyle.ControlClient: return Color.FromArgb(96, 96, 96);
				case PaletteBackStyle.ControlAlternate: return Color.FromArgb(84, 84, 84);
				case PaletteBackStyle.ButtonForm: return Color.FromArgb(120, 120, 120);
				case PaletteBackStyle.HeaderDockInactive: return Color.FromArgb(72, 72, 72);
			}
			return Color.FromArgb(80, 80, 80);
		}

		/// <summary>Draws the border a state asks for (specific state first, then the common one).</summary>
		public static void DrawBorder(Graphics g, Rectangle bounds, PaletteBorder state, PaletteBorder common, bool drawByDefault)
		{
			if (!PaletteResolve.Draw(true, state.Draw, common.Draw)) return;
			PaletteDrawBorders sides = state.DrawBorders != PaletteDrawBorders.Inherit ? state.DrawBorders : common.DrawBorders;
			if (sides == PaletteDrawBorders.Inherit) sides = PaletteDrawBorders.All;
			if (sides == PaletteDrawBorders.None) return;
			Color color = PaletteResolve.Color(state.Color1, common.Color1);
			if (color.IsEmpty)
			{
				if (!drawByDefault) return;
				color = Color.Gray;
			}
			int width = state.Width > 0 ? state.Width : common.Width > 0 ? common.Width : 1;
			using (Pen pen = new Pen(color, width))
			{
				int half = width / 2;
				int l = bounds.Left + half, t = bounds.Top + half;
				int r = bounds.Right - 1 - (width - 1 - half), b = bounds.Bottom - 1 - (width - 1 - half);
				if ((sides & PaletteDrawBorders.Top) != 0) g.DrawLine(pen, l, t, r, t);
				if ((sides & PaletteDrawBorders.Bottom) != 0) g.DrawLine(pen, l, b, r, b);
				if ((sides & PaletteDrawBorders.Left) != 0) g.DrawLine(pen, l, t, l, b);
				if ((sides & PaletteDrawBorders.Right) != 0) g.DrawLine(pen, r, t, r, b);
			}
		}
	}
}
