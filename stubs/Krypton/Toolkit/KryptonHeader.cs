// Stand-in for the ComponentFactory.Krypton.Toolkit UI toolkit, written from its callers in this program.
// A header bar: Values.Image, Values.Heading and Values.Description side by side, with its button
// specs as small buttons at the edge (Edge Near: left, else right). A click on the bar raises Click;
// a click on a spec button raises that spec's Click.

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
	public class KryptonHeader : Control
	{
		private HeaderStyle headerStyle = HeaderStyle.Primary;
		private readonly ButtonSpecCollection<ButtonSpecAny> buttonSpecs = new ButtonSpecCollection<ButtonSpecAny>();
		private readonly KryptonButtonSpecHost specHost;
		private bool updating;

		public KryptonHeader()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.Selectable, true);
			Values = new HeaderValues(ValuesChanged);
			StateCommon = new PaletteHeader(StyleChanged);
			StateNormal = new PaletteHeader(StyleChanged);
			StateDisabled = new PaletteHeader(StyleChanged);
			Palette = new PaletteLookup();
			specHost = new KryptonButtonSpecHost(this);
			buttonSpecs.Changed += delegate { SetButtonSpecs(buttonSpecs); };
			Size = new Size(150, 30);
			// Auto-sized as Krypton's header is: Mono's layout asks only an auto-sized docked child
			// for its preferred size.
			AutoSize = true;
		}

		public HeaderValues Values { get; private set; }
		public PaletteHeader StateCommon { get; private set; }
		public PaletteHeader StateNormal { get; private set; }
		public PaletteHeader StateDisabled { get; private set; }

		/// <summary>Looks up the plain colours of the styles.</summary>
		public PaletteLookup Palette { get; private set; }

		public ButtonSpecCollection<ButtonSpecAny> ButtonSpecs
		{
			get { return buttonSpecs; }
		}

		public HeaderStyle HeaderStyle
		{
			get { return headerStyle; }
			set { headerStyle = value; StyleChanged(); }
		}

		public override string Text
		{
			get { return Values != null ? Values.Heading : base.Text; }
			set { if (Values != null) Values.Heading = value; else base.Text = value; }
		}

		/// <summary>
		/// Shows these button specs on the bar (its own ButtonSpecs, or those of the header group
		/// the bar belongs to) and returns the buttons made for them.
		/// </summary>
		public System.Collections.Generic.IList<ButtonSpecButton> SetButtonSpecs<T>(System.Collections.Generic.IEnumerable<T> specs) where T : ButtonSpec
		{
			specHost.SetSpecs(specs);
			return specHost.Buttons;
		}

		public override Size GetPreferredSize(Size proposedSize)
		{
			if (Values == null) return base.GetPreferredSize(proposedSize);
			Padding p = ContentPadding;
			Size s = KryptonContentPainter.Measure(Values.Image, Values.Heading, Values.Description, HeadingFont, DescriptionFont);
			Size specs = specHost.PreferredSize;
			return new Size(s.Width + p.Horizontal + specs.Width + 4,
				Math.Max(Math.Max(s.Height, HeadingFont.Height), specs.Height) + p.Vertical + 4);
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			specHost.Layout(ClientRectangle, ButtonPadding);
			Color back = CurrentBack;
			bool dark = KryptonButton.ContrastText(back) != Color.Black;
			foreach (ButtonSpecButton b in specHost.Buttons)
			{
				b.ForeColor = KryptonButton.ContrastText(back);
				b.BackColor = back;
				b.FlatAppearance.MouseOverBackColor = dark ? ControlPaint.Light(back, 0.3f) : ControlPaint.Dark(back, 0.05f);
				b.FlatAppearance.MouseDownBackColor = dark ? ControlPaint.Light(back, 0.7f) : ControlPaint.Dark(back, 0.15f);
			}
		}

		/// <summary>The back colour the bar shows now.</summary>
		public Color CurrentBack
		{
			get
			{
				PaletteHeader state = Enabled ? StateNormal : StateDisabled;
				PaletteStates<PaletteHeader> pal = PaletteStyle;
				return PaletteResolve.Color(state.Back.Color1, StateCommon.Back.Color1,
					pal != null ? pal.StateCommon.Back.Color1 : Color.Empty, DefaultBack);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			PaletteHeader state = Enabled ? StateNormal : StateDisabled;
			PaletteStates<PaletteHeader> pal = PaletteStyle;
			Color back = CurrentBack;
			using (SolidBrush b = new SolidBrush(back)) e.Graphics.FillRectangle(b, ClientRectangle);
			Color back2 = PaletteResolve.Color(state.Back.Color2, StateCommon.Back.Color2);
			if (!back2.IsEmpty && Height > 1)
			{
				using (System.Drawing.Drawing2D.LinearGradientBrush lb = new System.Drawing.Drawing2D.LinearGradientBrush(
					new Rectangle(0, 0, Math.Max(1, Width), Height), back, back2, 90f))
					e.Graphics.FillRectangle(lb, ClientRectangle);
			}
			Color fore = PaletteResolve.Color(state.Content.ShortText.Color1, StateCommon.Content.ShortText.Color1,
				pal != null ? pal.StateCommon.Content.ShortText.Color1 : Color.Empty, KryptonButton.ContrastText(back));
			Color extra = PaletteResolve.Color(state.Content.LongText.Color1, StateCommon.Content.LongText.Color1, fore);
			PaletteRelativeAlign h = PaletteResolve.Align(state.Content.ShortText.TextH, StateCommon.Content.ShortText.TextH,
				pal != null ? pal.StateCommon.Content.ShortText.TextH : PaletteRelativeAlign.Inherit);
			Padding p = ContentPadding;
			Rectangle content = specHost.ContentRectangle(ClientRectangle);
			Rectangle r = new Rectangle(content.Left + p.Left + 2, content.Top + p.Top, content.Width - p.Horizontal - 4, content.Height - p.Vertical);
			Image image = PaletteImageEffects.Apply(Values.Image, PaletteResolve.Effect(state.Content.Image.Effect, StateCommon.Content.Image.Effect,
				pal != null ? pal.StateCommon.Content.Image.Effect : PaletteImageEffect.Inherit));
			KryptonContentPainter.Draw(e.Graphics, r, image, Values.Heading, Values.Description, HeadingFont, DescriptionFont, fore, extra, h, Enabled);
			KryptonPaint.DrawBorder(e.Graphics, ClientRectangle, state.Border, StateCommon.Border, false);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (CanFocus) Focus();
		}

		private Color DefaultBack
		{
			get
			{
				switch (headerStyle)
				{
					// Each header style gets a fixed fallback colour here, and every style other
					// than Primary and Secondary gets the same grey; Krypton takes header colours
					// from its palette.
					case HeaderStyle.Primary: return Color.FromArgb(58, 70, 88);
					case HeaderStyle.Secondary: return Color.FromArgb(190, 190, 190);
				}
				return Color.FromArgb(120, 120, 120);
			}
		}

		private PaletteStates<PaletteHeader> PaletteStyle
		{
			get
			{
				KryptonPalette palette = KryptonManager.CurrentGlobalPalette;
				return palette != null ? palette.GetHeaderStyle(headerStyle) : null;
			}
		}

		private Font HeadingFont
		{
			get
			{
				PaletteStates<PaletteHeader> pal = PaletteStyle;
				// Heading font, and likewise content padding, read StateNormal even when the bar
				// is disabled; Krypton resolves a disabled header through StateDisabled first.
				Font f = PaletteResolve.Font(StateNormal.Content.ShortText.Font, StateCommon.Content.ShortText.Font,
					pal != null ? pal.StateCommon.Content.ShortText.Font : null);
				return f ?? (headerStyle == HeaderStyle.Primary ? new Font(Font, FontStyle.Bold) : Font);
			}
		}

		private Font DescriptionFont
		{
			get { return PaletteResolve.Font(StateNormal.Content.LongText.Font, StateCommon.Content.LongText.Font, Font); }
		}

		private Padding ContentPadding
		{
			get
			{
				PaletteStates<PaletteHeader> pal = PaletteStyle;
				return PaletteResolve.Padding(new Padding(2), StateNormal.Content.Padding, StateCommon.Content.Padding,
					pal != null ? pal.StateCommon.Content.Padding : new Padding(-1));
			}
		}

		private Padding ButtonPadding
		{
			get
			{
				PaletteStates<PaletteHeader> pal = PaletteStyle;
				return PaletteResolve.Padding(new Padding(1), StateCommon.ButtonPadding,
					pal != null ? pal.StateCommon.ButtonPadding : new Padding(-1));
			}
		}

		private void ValuesChanged()
		{
			if (updating) return;
			updating = true;
			try
			{
				base.Text = Values.Heading;
				StyleChanged();
			}
			finally
			{
				updating = false;
			}
		}

		private void StyleChanged()
		{
			PerformLayout();
			Invalidate();
		}
	}

	/// <summary>Looks up the plain colour of a background style (from the global palette when set).</summary>
	public class PaletteLookup
	{
		public Color GetBackColor1(PaletteBackStyle style, PaletteState state)
		{
			// The state argument is ignored in this stub, and only the style decides the colour;
			// Krypton's palette gives GetBackColor1 a colour that depends on the given state.
			return KryptonPaint.BackColorOf(style);
		}
	}
}
