// Stand-in for the ComponentFactory.Krypton.Toolkit UI toolkit, written from its callers in this program.
// The style parts the callers reach through a control's states (StateCommon, StateNormal, ...):
// background, border, text and image settings. Each part tells its owner when a value changes, so
// the owner can show the plain ones (colours, fonts, alignment, padding) on its WinForms control.

using System;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
	/// <summary>Where a gradient is measured from; kept as a value.</summary>
	public enum PaletteRectangleAlign
	{
		Inherit,
		Local,
		Control,
		Form
	}

	/// <summary>Base of every style part: holds the owner's change callback.</summary>
	public abstract class PalettePart
	{
		private readonly Action changed;

		protected PalettePart(Action changed)
		{
			this.changed = changed;
		}

		protected Action ChangedCallback
		{
			get { return changed; }
		}

		protected void OnChanged()
		{
			if (changed != null) changed();
		}
	}

	/// <summary>Background of a part.</summary>
	public class PaletteBack : PalettePart
	{
		/// <summary>
		/// Only these six values are held. Krypton's PaletteBack also holds an image, its style and
		/// alignment, and a graphics hint, none of which can be set here.
		/// </summary>
		private Color color1 = Color.Empty;
		private Color color2 = Color.Empty;
		private PaletteColorStyle colorStyle = PaletteColorStyle.Inherit;
		private PaletteRectangleAlign colorAlign = PaletteRectangleAlign.Inherit;
		private float colorAngle = -1f;
		private InheritBool draw = InheritBool.Inherit;

		public PaletteBack(Action changed) : base(changed) { }

		public Color Color1 { get { return color1; } set { color1 = value; OnChanged(); } }
		public Color Color2 { get { return color2; } set { color2 = value; OnChanged(); } }
		public PaletteColorStyle ColorStyle { get { return colorStyle; } set { colorStyle = value; OnChanged(); } }
		public PaletteRectangleAlign ColorAlign { get { return colorAlign; } set { colorAlign = value; OnChanged(); } }
		public float ColorAngle { get { return colorAngle; } set { colorAngle = value; OnChanged(); } }
		public InheritBool Draw { get { return draw; } set { draw = value; OnChanged(); } }
	}

	/// <summary>Border of a part.</summary>
	public class PaletteBorder : PalettePart
	{
		/// <summary>
		/// Color2 and Rounding are stored, but KryptonPaint.DrawBorder reads neither. Borders
		/// therefore come out in one colour with square corners, where Krypton's renderer can blend
		/// two colours and round the corners.
		/// </summary>
		private Color color1 = Color.Empty;
		private Color color2 = Color.Empty;
		private InheritBool draw = InheritBool.Inherit;
		private PaletteDrawBorders drawBorders = PaletteDrawBorders.Inherit;
		private int rounding = -1;
		private int width = -1;

		public PaletteBorder(Action changed) : base(changed) { }

		public Color Color1 { get { return color1; } set { color1 = value; OnChanged(); } }
		public Color Color2 { get { return color2; } set { color2 = value; OnChanged(); } }
		public InheritBool Draw { get { return draw; } set { draw = value; OnChanged(); } }
		public PaletteDrawBorders DrawBorders { get { return drawBorders; } set { drawBorders = value; OnChanged(); } }
		public int Rounding { get { return rounding; } set { rounding = value; OnChanged(); } }
		public int Width { get { return width; } set { width = value; OnChanged(); } }
	}

	/// <summary>A text's colour, font and horizontal alignment.</summary>
	public class PaletteContentText : PalettePart
	{
		/// <summary>
		/// Only font, two colours and horizontal alignment are held. Krypton's content text also
		/// carries vertical alignment, trimming, a rendering hint, multi-line settings and an
		/// image, which callers cannot set here.
		/// </summary>
		private Font font;
		private Color color1 = Color.Empty;
		private Color color2 = Color.Empty;
		private PaletteRelativeAlign textH = PaletteRelativeAlign.Inherit;

		public PaletteContentText(Action changed) : base(changed) { }

		public Font Font { get { return font; } set { font = value; OnChanged(); } }
		public Color Color1 { get { return color1; } set { color1 = value; OnChanged(); } }
		public Color Color2 { get { return color2; } set { color2 = value; OnChanged(); } }
		public PaletteRelativeAlign TextH { get { return textH; } set { textH = value; OnChanged(); } }
	}

	/// <summary>How a part's image is shown.</summary>
	public class PaletteContentImage : PalettePart
	{
		/// <summary>
		/// Only the effect and vertical alignment are held. Krypton's content image also has a
		/// horizontal alignment and colour-remap settings.
		/// </summary>
		private PaletteImageEffect effect = PaletteImageEffect.Inherit;
		private PaletteRelativeAlign imageV = PaletteRelativeAlign.Inherit;

		public PaletteContentImage(Action changed) : base(changed) { }

		public PaletteImageEffect Effect { get { return effect; } set { effect = value; OnChanged(); } }
		public PaletteRelativeAlign ImageV { get { return imageV; } set { imageV = value; OnChanged(); } }
	}

	/// <summary>The content of a part: its short and long texts, image, padding and input text colour.</summary>
	public class PaletteContent : PalettePart
	{
		/// <summary>
		/// A Padding of -1 on all sides counts as unset for PaletteResolve.Padding. A padding with
		/// any one side at 0 or above but another still negative is skipped just the same.
		/// </summary>
		private Padding padding = new Padding(-1);
		private Color color1 = Color.Empty;
		private Font font;

		public PaletteContent(Action changed) : base(changed)
		{
			ShortText = new PaletteContentText(changed);
			LongText = new PaletteContentText(changed);
			Image = new PaletteContentImage(changed);
		}

		public PaletteContentText ShortText { get; private set; }
		public PaletteContentText LongText { get; private set; }
		public PaletteContentImage Image { get; private set; }

		/// <summary>Padding around the content; -1 on a side means "not set".</summary>
		public Padding Padding { get { return padding; } set { padding = value; OnChanged(); } }

		/// <summary>Text colour of an input control.</summary>
		public Color Color1 { get { return color1; } set { color1 = value; OnChanged(); } }

		/// <summary>Text font of an input control.</summary>
		public Font Font { get { return font; } set { font = value; OnChanged(); } }
	}

	/// <summary>Background and border.</summary>
	public class PaletteDouble : PalettePart
	{
		public PaletteDouble(Action changed) : base(changed)
		{
			Back = new PaletteBack(changed);
			Border = new PaletteBorder(changed);
		}

		public PaletteBack Back { get; private set; }
		public PaletteBorder Border { get; private set; }
	}

	/// <summary>Background, border and content (buttons, headers, input controls).</summary>
	public class PaletteTriple : PaletteDouble
	{
		public PaletteTriple(Action changed) : base(changed)
		{
			Content = new PaletteContent(changed);
		}

		public PaletteContent Content { get; private set; }
	}

	/// <summary>A header's state: a triple plus the padding of its buttons.</summary>
	public class PaletteHeader : PaletteTriple
	{
		private Padding buttonPadding = new Padding(-1);

		public PaletteHeader(Action changed) : base(changed) { }

		public Padding ButtonPadding { get { return buttonPadding; } set { buttonPadding = value; OnChanged(); } }
	}

	/// <summary>A header group's state: its own back and border and those of its two headers.</summary>
	public class PaletteHeaderGroup : PaletteDouble
	{
		public PaletteHeaderGroup(Action changed) : base(changed)
		{
			HeaderPrimary = new PaletteHeader(changed);
			HeaderSecondary = new PaletteHeader(changed);
		}

		public PaletteHeader HeaderPrimary { get; private set; }
		public PaletteHeader HeaderSecondary { get; private set; }
	}

	/// <summary>A wrap label's state.</summary>
	public class PaletteWrapLabel : PalettePart
	{
		private Color textColor = Color.Empty;
		private Font font;

		public PaletteWrapLabel(Action changed) : base(changed) { }

		public Color TextColor { get { return textColor; } set { textColor = value; OnChanged(); } }
		public Font Font { get { return font; } set { font = value; OnChanged(); } }
	}

	/// <summary>The parts of a context menu in one state.</summary>
	public class PaletteContextMenuState : PaletteDouble
	{
		public PaletteContextMenuState(Action changed) : base(changed)
		{
			ControlInner = new PaletteDouble(changed);
			ControlOuter = new PaletteDouble(changed);
			Heading = new PaletteTriple(changed);
			ItemHighlight = new PaletteTriple(changed);
			ItemImageColumn = new PaletteDouble(changed);
			ItemSplit = new PaletteDouble(changed);
			Separator = new PaletteDouble(changed);
			ItemTextStandard = new PaletteContent(changed);
			ItemTextAlternate = new PaletteContent(changed);
			ItemShortcutText = new PaletteContent(changed);
		}

		public PaletteDouble ControlInner { get; private set; }
		public PaletteDouble ControlOuter { get; private set; }
		public PaletteTriple Heading { get; private set; }
		public PaletteTriple ItemHighlight { get; private set; }
		public PaletteDouble ItemImageColumn { get; private set; }
		public PaletteDouble ItemSplit { get; private set; }
		public PaletteDouble Separator { get; private set; }
		public PaletteContent ItemTextStandard { get; private set; }
		public PaletteContent ItemTextAlternate { get; private set; }
		public PaletteContent ItemShortcutText { get; private set; }
	}

	/// <summary>Ribbon-like backgrounds given as up to five colours, and a text colour.</summary>
	public class PaletteRibbonBack : PalettePart
	{
		private Color backColor1 = Color.Empty;
		private Color backColor2 = Color.Empty;
		private Color backColor3 = Color.Empty;
		private Color backColor4 = Color.Empty;
		private Color backColor5 = Color.Empty;
		private Color textColor = Color.Empty;

		public PaletteRibbonBack(Action changed) : base(changed) { }

		public Color BackColor1 { get { return backColor1; } set { backColor1 = value; OnChanged(); } }
		public Color BackColor2 { get { return backColor2; } set { backColor2 = value; OnChanged(); } }
		public Color BackColor3 { get { return backColor3; } set { backColor3 = value; OnChanged(); } }
		public Color BackColor4 { get { return backColor4; } set { backColor4 = value; OnChanged(); } }
		public Color BackColor5 { get { return backColor5; } set { backColor5 = value; OnChanged(); } }
		public Color TextColor { get { return textColor; } set { textColor = value; OnChanged(); } }
	}

	/// <summary>Picks the first set value among states (most specific first).</summary>
	public static class PaletteResolve
	{
		public static Color Color(params Color[] colors)
		{
			foreach (Color c in colors)
				if (!c.IsEmpty) return c;
			return System.Drawing.Color.Empty;
		}

		public static Font Font(params Font[] fonts)
		{
			foreach (Font f in fonts)
				if (f != null) return f;
			return null;
		}

		public static bool Draw(bool fallback, params InheritBool[] values)
		{
			foreach (InheritBool b in values)
				if (b != InheritBool.Inherit) return b == InheritBool.True;
			return fallback;
		}

		public static PaletteRelativeAlign Align(params PaletteRelativeAlign[] values)
		{
			foreach (PaletteRelativeAlign a in values)
				if (a != PaletteRelativeAlign.Inherit) return a;
			return PaletteRelativeAlign.Inherit;
		}

		public static PaletteImageEffect Effect(params PaletteImageEffect[] values)
		{
			foreach (PaletteImageEffect e in values)
				if (e != PaletteImageEffect.Inherit) return e;
			return PaletteImageEffect.Normal;
		}

		public static Padding Padding(Padding fallback, params Padding[] values)
		{
			foreach (Padding p in values)
				if (p.Left >= 0 && p.Top >= 0 && p.Right >= 0 && p.Bottom >= 0) return p;
			return fallback;
		}

		/// <summary>Maps a horizontal and vertical alignment onto a ContentAlignment.</summary>
		public static ContentAlignment Content(PaletteRelativeAlign h, PaletteRelativeAlign v, ContentAlignment fallback)
		{
			int col = h == PaletteRelativeAlign.Near ? 0 : h == PaletteRelativeAlign.Center ? 1 : h == PaletteRelativeAlign.Far ? 2 : -1;
			int row = v == PaletteRelativeAlign.Near ? 0 : v == PaletteRelativeAlign.Center ? 1 : v == PaletteRelativeAlign.Far ? 2 : -1;
			int fb = (int)fallback;
			int fbIndex = 0;
			while ((fb >> fbIndex) > 1) fbIndex++;
			if (col < 0) col = fbIndex % 4;
			if (row < 0) row = fbIndex / 4;
			return (ContentAlignment)(1 << (row * 4 + col));
		}
	}

	/// <summary>Applies the plain image effects (grey scale, tinted grey, dark, disabled).</summary>
	public static class PaletteImageEffects
	{
		private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<Image, System.Collections.Generic.Dictionary<PaletteImageEffect, Image>> cache =
			new System.Runtime.CompilerServices.ConditionalWeakTable<Image, System.Collections.Generic.Dictionary<PaletteImageEffect, Image>>();

		public static Image Apply(Image image, PaletteImageEffect effect)
		{
			if (image == null) return null;
			if (effect == PaletteImageEffect.Inherit || effect == PaletteImageEffect.Normal) return image;
			System.Collections.Generic.Dictionary<PaletteImageEffect, Image> done = cache.GetOrCreateValue(image);
			Image result;
			if (!done.TryGetValue(effect, out result))
			{
				result = Create(image, effect);
				done[effect] = result;
			}
			return result;
		}

		private static Image Create(Image image, PaletteImageEffect effect)
		{
			Bitmap result = new Bitmap(image.Width, image.Height);
			using (Graphics g = Graphics.FromImage(result))
			{
				if (effect == PaletteImageEffect.Disabled)
				{
					ControlPaint.DrawImageDisabled(g, image, 0, 0, System.Drawing.Color.Transparent);
					return result;
				}
				float r = 1f, gr = 1f, b = 1f, scale = 1f;
				switch (effect)
				{
					case PaletteImageEffect.GrayScaleBlue: r = 0.7f; gr = 0.8f; b = 1.2f; break;
					case PaletteImageEffect.GrayScaleGreen: r = 0.7f; gr = 1.2f; b = 0.7f; break;
					case PaletteImageEffect.DarkDark: scale = 0.4f; break;
				}
				float[][] m = {
					new float[] { 0.299f * r * scale, 0.299f * gr * scale, 0.299f * b * scale, 0, 0 },
					new float[] { 0.587f * r * scale, 0.587f * gr * scale, 0.587f * b * scale, 0, 0 },
					new float[] { 0.114f * r * scale, 0.114f * gr * scale, 0.114f * b * scale, 0, 0 },
					new float[] { 0, 0, 0, 1, 0 },
					new float[] { 0, 0, 0, 0, 1 }
				};
				using (System.Drawing.Imaging.ImageAttributes ia = new System.Drawing.Imaging.ImageAttributes())
				{
					ia.SetColorMatrix(new System.Drawing.Imaging.ColorMatrix(m));
					g.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, ia);
				}
			}
			return result;
		}
	}
}
