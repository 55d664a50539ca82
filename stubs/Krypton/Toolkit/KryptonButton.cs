// Stand-in for the ComponentFactory.Krypton.Toolkit UI toolkit, written from its callers in this program.
// A Button drawn flat: back colour, border and content (Values.Image, Values.Text, Values.ExtraText)
// come from its states (StateNormal, StateTracking, StatePressed, StateDisabled, StateCheckedNormal,
// falling back to StateCommon), else from its ButtonStyle. Clicks are the Button's own.

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
	public class KryptonButton : Button
	{
		private ButtonStyle buttonStyle = ButtonStyle.Standalone;
		private bool tracking;
		private bool pressed;
		private bool updating;

		public KryptonButton()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
			Values = new ButtonValues(ValuesChanged);
			StateCommon = new PaletteTriple(StyleChanged);
			StateNormal = new PaletteTriple(StyleChanged);
			StateDisabled = new PaletteTriple(StyleChanged);
			StateTracking = new PaletteTriple(StyleChanged);
			StatePressed = new PaletteTriple(StyleChanged);
			StateCheckedNormal = new PaletteTriple(StyleChanged);
			UseVisualStyleBackColor = false;
		}

		public ButtonValues Values { get; private set; }
		public PaletteTriple StateCommon { get; private set; }
		public PaletteTriple StateNormal { get; private set; }
		public PaletteTriple StateDisabled { get; private set; }
		public PaletteTriple StateTracking { get; private set; }
		public PaletteTriple StatePressed { get; private set; }
		public PaletteTriple StateCheckedNormal { get; private set; }

		public ButtonStyle ButtonStyle
		{
			get { return buttonStyle; }
			set { buttonStyle = value; StyleChanged(); }
		}

		/// <summary>When false the button never takes the keyboard focus (a click still works).</summary>
		public new bool CanFocus
		{
			get { return GetStyle(ControlStyles.Selectable) && base.CanFocus; }
			set
			{
				SetStyle(ControlStyles.Selectable, value);
				TabStop = value;
			}
		}

		public override string Text
		{
			get { return Values != null ? Values.Text : base.Text; }
			set { if (Values != null) Values.Text = value; else base.Text = value; }
		}

		/// <summary>True when the button shows its checked look (check buttons).</summary>
		protected virtual bool IsCheckedLook
		{
			get { return false; }
		}

		/// <summary>Width kept free at the right for a drop-down arrow.</summary>
		protected virtual int ArrowWidth
		{
			get { return 0; }
		}

		public override Size GetPreferredSize(Size proposedSize)
		{
			if (Values == null) return base.GetPreferredSize(proposedSize);
			Padding p = ContentPadding;
			Size s = KryptonContentPainter.Measure(ShownImage, Values.Text, Values.ExtraText, ShownFont, ShownFont);
			return new Size(s.Width + p.Horizontal + ArrowWidth + 4, Math.Max(s.Height, ShownFont.Height) + p.Vertical + 4);
		}

		protected override void OnMouseEnter(EventArgs e) { tracking = true; Invalidate(); base.OnMouseEnter(e); }
		protected override void OnMouseLeave(EventArgs e) { tracking = false; pressed = false; Invalidate(); base.OnMouseLeave(e); }

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left) { pressed = true; Invalidate(); }
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			pressed = false;
			Invalidate();
			base.OnMouseUp(e);
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			if (StateNormal != null) StyleChanged();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			PaletteTriple state = CurrentState;
			Color back = StateBackColor(state);
			if (back.IsEmpty || back.A < 255)
			{
				// Let the parent's background show where the button is (partly) transparent.
				Color under = Parent != null ? Parent.BackColor : SystemColors.Control;
				using (SolidBrush b = new SolidBrush(under)) g.FillRectangle(b, ClientRectangle);
			}
			if (!back.IsEmpty)
			{
				using (SolidBrush b = new SolidBrush(back)) g.FillRectangle(b, ClientRectangle);
			}
			bool defaultBorder = buttonStyle == ButtonStyle.Standalone || buttonStyle == ButtonStyle.Custom1 || ((tracking || pressed) && Enabled);
			Color borderColor = PaletteResolve.Color(state.Border.Color1, StateCommon.Border.Color1);
			if (borderColor.IsEmpty && defaultBorder)
			{
				using (Pen pen = new Pen(Focused && ShowFocusCues ? Color.Orange : Color.Gray))
					g.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
			}
			else
			{
				KryptonPaint.DrawBorder(g, ClientRectangle, state.Border, StateCommon.Border, false);
			}

			Color fore = PaletteResolve.Color(state.Content.ShortText.Color1, StateCommon.Content.ShortText.Color1, StateNormal.Content.ShortText.Color1);
			if (fore.IsEmpty) fore = ContrastText(back.IsEmpty || back.A < 128 ? (Parent != null ? Parent.BackColor : SystemColors.Control) : back);
			Color extra = PaletteResolve.Color(state.Content.LongText.Color1, StateCommon.Content.LongText.Color1, fore);
			PaletteRelativeAlign h = PaletteResolve.Align(state.Content.ShortText.TextH, StateCommon.Content.ShortText.TextH);
			if (h == PaletteRelativeAlign.Inherit) h = PaletteRelativeAlign.Center;
			Padding p = ContentPadding;
			Rectangle r = new Rectangle(p.Left + 2, p.Top + 2, Width - p.Horizontal - 4 - ArrowWidth, Height - p.Vertical - 4);
			Font extraFont = PaletteResolve.Font(state.Content.LongText.Font, StateCommon.Content.LongText.Font, ShownFont);
			KryptonContentPainter.Draw(g, r, ShownImage, Values.Text, Values.ExtraText, ShownFont, extraFont, fore, extra, h, Enabled);
			if (ArrowWidth > 0)
				DrawArrow(g, new Rectangle(Width - ArrowWidth - 2, 0, ArrowWidth, Height), Enabled ? fore : SystemColors.GrayText);
		}

		private static void DrawArrow(Graphics g, Rectangle r, Color color)
		{
			int cx = r.Left + r.Width / 2, cy = r.Top + r.Height / 2;
			using (SolidBrush b = new SolidBrush(color))
				g.FillPolygon(b, new Point[] { new Point(cx - 4, cy - 2), new Point(cx + 4, cy - 2), new Point(cx, cy + 2) });
		}

		/// <summary>Black or light text, whichever reads on the given back colour.</summary>
		public static Color ContrastText(Color back)
		{
			int lum = (back.R * 299 + back.G * 587 + back.B * 114) / 1000;
			return lum < 128 ? Color.WhiteSmoke : Color.Black;
		}

		private PaletteTriple CurrentState
		{
			get
			{
				if (!Enabled) return StateDisabled;
				if (IsCheckedLook)
					return StateCheckedNormal;
				return pressed ? StatePressed : tracking ? StateTracking : StateNormal;
			}
		}

		private Color StateBackColor(PaletteTriple state)
		{
			if (!PaletteResolve.Draw(true, state.Back.Draw, StateCommon.Back.Draw) && state.Back.Color1.IsEmpty)
				return Color.Empty;
			Color c = PaletteResolve.Color(state.Back.Color1, StateCommon.Back.Color1);
			if (IsCheckedLook && c.IsEmpty) c = PaletteResolve.Color(StateCheckedNormal.Back.Color1, Color.FromArgb(255, 190, 110));
			if (!c.IsEmpty) return c;
			if (!Enabled)
			{
				KryptonPalette palette = KryptonManager.CurrentGlobalPalette;
				if (palette != null && buttonStyle == ButtonStyle.Standalone)
				{
					c = PaletteResolve.Color(palette.ButtonStyles.ButtonStandalone.StateDisabled.Back.Color1, palette.Common.StateDisabled.Back.Color1);
					if (!c.IsEmpty) return c;
				}
			}
			if (pressed) return Color.FromArgb(255, 170, 80);
			if (tracking) return Color.FromArgb(255, 215, 150);
			switch (buttonStyle)
			{
				case ButtonStyle.Standalone:
				case ButtonStyle.Custom1:
					return Color.FromArgb(200, 200, 200);
				case ButtonStyle.InputControl:
					return Color.FromArgb(235, 235, 235);
			}
			return Color.Empty;
		}

		private Padding ContentPadding
		{
			get { return PaletteResolve.Padding(new Padding(2), CurrentState.Content.Padding, StateCommon.Content.Padding); }
		}

		private Font ShownFont
		{
			get { return PaletteResolve.Font(CurrentState.Content.ShortText.Font, StateCommon.Content.ShortText.Font, Font); }
		}

		private Image ShownImage
		{
			get
			{
				PaletteTriple state = CurrentState;
				return PaletteImageEffects.Apply(Values.Image, PaletteResolve.Effect(state.Content.Image.Effect, StateCommon.Content.Image.Effect));
			}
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

		protected void StyleChanged()
		{
			if (AutoSize) Size = GetPreferredSize(Size.Empty);
			Invalidate();
		}
	}
}
