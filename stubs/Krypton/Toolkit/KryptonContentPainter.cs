// Stand-in for the ComponentFactory.Krypton.Toolkit UI toolkit, written from its callers in this program.
// Lays out and draws an image, a text and an extra text side by side, as the toolkit's labels,
// headers and buttons show their values.

using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
	public static class KryptonContentPainter
	{
		private const int Gap = 3;

		/// <summary>Measures without a control handle (safe before the control is shown).</summary>
		public static Size Measure(Image image, string text, string extraText, Font font, Font extraFont)
		{
			using (Bitmap b = new Bitmap(1, 1))
			using (Graphics g = Graphics.FromImage(b))
				return Measure(g, image, text, extraText, font, extraFont);
		}

		public static Size Measure(Graphics g, Image image, string text, string extraText, Font font, Font extraFont)
		{
			Size size = Size.Empty;
			if (image != null) size = image.Size;
			if (!string.IsNullOrEmpty(text))
			{
				Size t = TextRenderer.MeasureText(g, text, font, Size.Empty, TextFormatFlags.NoPadding);
				size.Width += (size.Width > 0 ? Gap : 0) + t.Width;
				size.Height = System.Math.Max(size.Height, t.Height);
			}
			if (!string.IsNullOrEmpty(extraText))
			{
				Size t = TextRenderer.MeasureText(g, extraText, extraFont, Size.Empty, TextFormatFlags.NoPadding);
				size.Width += (size.Width > 0 ? Gap : 0) + t.Width;
				size.Height = System.Math.Max(size.Height, t.Height);
			}
			return size;
		}

		public static void Draw(Graphics g, Rectangle bounds, Image image, string text, string extraText,
			Font font, Font extraFont, Color foreColor, Color extraColor, PaletteRelativeAlign textH, bool enabled)
		{
			Size content = Measure(g, image, text, extraText, font, extraFont);
			int x;
			switch (textH)
			{
				case PaletteRelativeAlign.Center: x = bounds.Left + (bounds.Width - content.Width) / 2; break;
				case PaletteRelativeAlign.Far: x = bounds.Right - content.Width; break;
				default: x = bounds.Left; break;
			}
			if (x < bounds.Left) x = bounds.Left;
			if (image != null)
			{
				int y = bounds.Top + (bounds.Height - image.Height) / 2;
				if (enabled) g.DrawImage(image, x, y, image.Width, image.Height);
				else ControlPaint.DrawImageDisabled(g, image, x, y, Color.Transparent);
				x += image.Width + Gap;
			}
			TextFormatFlags flags = TextFormatFlags.NoPadding | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine;
			if (!string.IsNullOrEmpty(text))
			{
				Size t = TextRenderer.MeasureText(g, text, font, Size.Empty, TextFormatFlags.NoPadding);
				Rectangle r = new Rectangle(x, bounds.Top, System.Math.Max(0, bounds.Right - x), bounds.Height);
				if (enabled) TextRenderer.DrawText(g, text, font, r, foreColor, flags);
				else TextRenderer.DrawText(g, text, font, r, SystemColors.GrayText, flags);
				x += t.Width + Gap;
			}
			if (!string.IsNullOrEmpty(extraText) && x < bounds.Right)
			{
				Rectangle r = new Rectangle(x, bounds.Top, bounds.Right - x, bounds.Height);
				TextRenderer.DrawText(g, extraText, extraFont, r, enabled ? extraColor : SystemColors.GrayText, flags);
			}
		}
	}
}
