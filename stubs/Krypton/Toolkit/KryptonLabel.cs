// Stand-in for the ComponentFactory.Krypton.Toolkit UI toolkit, written from its callers in this program.
// A Label that shows Values.Image, Values.Text and Values.ExtraText side by side, in the colour,
// font and alignment its states or its LabelStyle give.

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
	public class KryptonLabel : Label
	{
		private LabelStyle labelStyle = LabelStyle.NormalControl;
		private bool updating;

		public KryptonLabel()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
			Values = new LabelValues(ValuesChanged);
			StateCommon = new PaletteContent(StyleChanged);
			StateNormal = new PaletteContent(StyleChanged);
			StateDisabled = new PaletteContent(StyleChanged);
			base.BackColor = Color.Transparent;
			base.AutoSize = true;
		}

		public LabelValues Values { get; private set; }
		public PaletteContent StateCommon { get; private set; }
		public PaletteContent StateNormal { get; private set; }
		public PaletteContent StateDisabled { get; private set; }

		public LabelStyle LabelStyle
		{
			get { return labelStyle; }
			set { labelStyle = value; StyleChanged(); }
		}

		public override string Text
		{
			get { return Values != null ? Values.Text : base.Text; }
			set { if (Values != null) Values.Text = value; else base.Text = value; }
		}

		public override Size GetPreferredSize(Size proposedSize)
		{
			if (Values == null) return base.GetPreferredSize(proposedSize);
			Size s = KryptonContentPainter.Measure(ShownImage, Values.Text, Values.ExtraText, ShownFont, ShownFont);
			return new Size(s.Width + Padding.Horizontal + 2, Math.Max(s.Height, ShownFont.Height) + Padding.Vertical + 2);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			PaletteContent state = Enabled ? StateNormal : StateDisabled;
			Color fore = PaletteResolve.Color(state.ShortText.Color1, StateCommon.ShortText.Color1, PaletteLabelColor(), StyleColor(), ForeColor);
			Color extra = PaletteResolve.Color(state.LongText.Color1, StateCommon.LongText.Color1, fore);
			PaletteRelativeAlign h = PaletteResolve.Align(state.ShortText.TextH, StateCommon.ShortText.TextH);
			if (h == PaletteRelativeAlign.Inherit) h = AlignFromTextAlign();
			Rectangle r = new Rectangle(Padding.Left + 1, Padding.Top, Width - Padding.Horizontal - 2, Height - Padding.Vertical);
			KryptonContentPainter.Draw(e.Graphics, r, ShownImage, Values.Text, Values.ExtraText, ShownFont, ShownFont, fore, extra, h, Enabled);
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			if (StateNormal != null) StyleChanged();
		}

		private Image ShownImage
		{
			get
			{
				PaletteContent state = Enabled ? StateNormal : StateDisabled;
				return PaletteImageEffects.Apply(Values.Image, PaletteResolve.Effect(state.Image.Effect, StateCommon.Image.Effect));
			}
		}

		private Font ShownFont
		{
			get
			{
				PaletteContent state = Enabled ? StateNormal : StateDisabled;
				Font f = PaletteResolve.Font(state.ShortText.Font, StateCommon.ShortText.Font, PaletteLabelFont());
				if (f != null) return f;
				// Only the bold and italic label styles change the font here, and every other
				// style keeps the control's own font unless a global palette gives one; Krypton's
				// palettes give each label style its own font.
				switch (labelStyle)
				{
					case LabelStyle.BoldControl:
					case LabelStyle.BoldPanel:
					case LabelStyle.GroupBoxCaption:
						return new Font(Font, FontStyle.Bold);
					case LabelStyle.ItalicControl:
						return new Font(Font, FontStyle.Italic);
				}
				return Font;
			}
		}

		private Color StyleColor()
		{
			// RedHelpLabel is the only style with a fixed colour in this stub; for the other
			// styles, OnPaint falls back to ForeColor unless a state or a global palette sets a
			// colour.
			return labelStyle == LabelStyle.RedHelpLabel ? Color.Red : Color.Empty;
		}

		private Color PaletteLabelColor()
		{
			KryptonPalette palette = KryptonManager.CurrentGlobalPalette;
			PaletteStates<PaletteContent> s = palette != null ? palette.GetLabelStyle(labelStyle) : null;
			if (s == null) return Color.Empty;
			return PaletteResolve.Color((Enabled ? s.StateNormal : s.StateDisabled).ShortText.Color1, s.StateCommon.ShortText.Color1);
		}

		private Font PaletteLabelFont()
		{
			KryptonPalette palette = KryptonManager.CurrentGlobalPalette;
			PaletteStates<PaletteContent> s = palette != null ? palette.GetLabelStyle(labelStyle) : null;
			if (s == null) return null;
			return PaletteResolve.Font((Enabled ? s.StateNormal : s.StateDisabled).ShortText.Font, s.StateCommon.ShortText.Font);
		}

		private PaletteRelativeAlign AlignFromTextAlign()
		{
			switch (TextAlign)
			{
				case ContentAlignment.TopCenter:
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.BottomCenter:
					return PaletteRelativeAlign.Center;
				case ContentAlignment.TopRight:
				case ContentAlignment.MiddleRight:
				case ContentAlignment.BottomRight:
					return PaletteRelativeAlign.Far;
			}
			return PaletteRelativeAlign.Near;
		}

		private void ValuesChanged()
		{
			if (updating) return;
			updating = true;
			try
			{
				base.Text = Values.Text;
				StyleChanged();
			}
			finally
			{
				updating = false;
			}
		}

		private void StyleChanged()
		{
			if (AutoSize) Size = GetPreferredSize(Size.Empty);
			Invalidate();
		}
	}
}
