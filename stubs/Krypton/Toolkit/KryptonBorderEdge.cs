// Stand-in for the ComponentFactory.Krypton.Toolkit UI toolkit, written from its callers in this program.
// A thin line (horizontal or vertical) that separates controls.

using System;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
	public class KryptonBorderEdge : Control
	{
		private Orientation orientation = Orientation.Horizontal;
		private PaletteBorderStyle borderStyle = PaletteBorderStyle.ControlClient;

		public KryptonBorderEdge()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
			BackColor = Color.Transparent;
			StateCommon = new PaletteBorder(Invalidate);
			StateNormal = new PaletteBorder(Invalidate);
			StateDisabled = new PaletteBorder(Invalidate);
			Size = new Size(50, 1);
		}

		public PaletteBorder StateCommon { get; private set; }
		public PaletteBorder StateNormal { get; private set; }
		public PaletteBorder StateDisabled { get; private set; }

		public Orientation Orientation
		{
			get { return orientation; }
			set { orientation = value; Invalidate(); }
		}

		public PaletteBorderStyle BorderStyle
		{
			get { return borderStyle; }
			set { borderStyle = value; Invalidate(); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			PaletteBorder state = Enabled ? StateNormal : StateDisabled;
			Color color = PaletteResolve.Color(state.Color1, StateCommon.Color1, DefaultColor);
			int width = state.Width > 0 ? state.Width : StateCommon.Width > 0 ? StateCommon.Width : 1;
			using (SolidBrush b = new SolidBrush(color))
			{
				if (orientation == Orientation.Horizontal)
					e.Graphics.FillRectangle(b, 0, (Height - width) / 2, Width, width);
				else
					e.Graphics.FillRectangle(b, (Width - width) / 2, 0, width, Height);
			}
		}

		private Color DefaultColor
		{
			get
			{
				switch (borderStyle)
				{
					case PaletteBorderStyle.HeaderSecondary: return Color.FromArgb(150, 150, 150);
					case PaletteBorderStyle.FormInactive: return Color.FromArgb(110, 110, 110);
					case PaletteBorderStyle.ControlAlternate: return Color.FromArgb(130, 130, 130);
				}
				return Color.Gray;
			}
		}
	}
}
