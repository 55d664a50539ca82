// Stand-in for the ComponentFactory.Krypton.Toolkit UI toolkit, written from its callers in this program.
// The colours and fonts an opened context menu takes: those of the global palette's context menu
// (see KryptonManager), so menus follow the look the program sets.

using System.Drawing;

namespace ComponentFactory.Krypton.Toolkit
{
	public class KryptonContextMenuStyle
	{
		public Color BackColor = SystemColors.Menu;
		public Color ForeColor = SystemColors.MenuText;
		public Color HeadingBackColor = Color.Gainsboro;
		public Color HeadingForeColor = Color.Black;
		public Color ShortcutColor = Color.Empty;

		/// <summary>The style taken from the global palette, or the system colours without one.</summary>
		public static KryptonContextMenuStyle Current
		{
			get
			{
				KryptonContextMenuStyle style = new KryptonContextMenuStyle();
				KryptonPalette palette = KryptonManager.CurrentGlobalPalette;
				if (palette != null)
				{
					PaletteContextMenuState common = palette.ContextMenu.StateCommon;
					PaletteContextMenuState normal = palette.ContextMenu.StateNormal;
					style.BackColor = PaletteResolve.Color(common.ControlInner.Back.Color1, common.ControlOuter.Back.Color1, style.BackColor);
					style.ForeColor = PaletteResolve.Color(normal.ItemTextStandard.ShortText.Color1, common.ItemTextStandard.ShortText.Color1, style.ForeColor);
					style.HeadingBackColor = PaletteResolve.Color(common.Heading.Back.Color1, style.HeadingBackColor);
					style.HeadingForeColor = PaletteResolve.Color(common.Heading.Content.ShortText.Color1, style.HeadingForeColor);
					style.ShortcutColor = normal.ItemShortcutText.ShortText.Color1;
				}
				return style;
			}
		}
	}
}
