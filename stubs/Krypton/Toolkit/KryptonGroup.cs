// Stand-in for the ComponentFactory.Krypton.Toolkit UI toolkit, written from its callers in this program.
// A bordered panel: the content goes into Panel, whose back colour follows GroupBackStyle.

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
	public class KryptonGroup : Control, ISupportInitialize
	{
		private readonly KryptonPanel panel;
		private PaletteBackStyle groupBackStyle = PaletteBackStyle.ControlClient;
		private PaletteBorderStyle groupBorderStyle = PaletteBorderStyle.ControlClient;

		public KryptonGroup()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
			StateCommon = new PaletteDouble(ApplyStyle);
			StateNormal = new PaletteDouble(ApplyStyle);
			StateDisabled = new PaletteDouble(ApplyStyle);
			panel = new KryptonPanel();
			panel.Dock = DockStyle.Fill;
			Controls.Add(panel);
			Padding = new Padding(1);
			Size = new Size(150, 100);
			ApplyStyle();
		}

		public KryptonPanel Panel
		{
			get { return panel; }
		}

		public PaletteDouble StateCommon { get; private set; }
		public PaletteDouble StateNormal { get; private set; }
		public PaletteDouble StateDisabled { get; private set; }

		public PaletteBackStyle GroupBackStyle
		{
			get { return groupBackStyle; }
			set { groupBackStyle = value; ApplyStyle(); }
		}

		public PaletteBorderStyle GroupBorderStyle
		{
			get { return groupBorderStyle; }
			// The stored style only triggers a repaint; OnPaint draws the border from the state
			// palettes alone, whereas Krypton's group takes its border from this style.
			set { groupBorderStyle = value; Invalidate(); }
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
			ApplyStyle();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			PaletteDouble state = Enabled ? StateNormal : StateDisabled;
			KryptonPaint.DrawBorder(e.Graphics, ClientRectangle, state.Border, StateCommon.Border, true);
		}

		private void ApplyStyle()
		{
			PaletteDouble state = Enabled ? StateNormal : StateDisabled;
			panel.PanelBackStyle = groupBackStyle;
			Color back = PaletteResolve.Color(state.Back.Color1, StateCommon.Back.Color1);
			if (!back.IsEmpty) panel.StateCommon.Back.Color1 = back;
			Invalidate();
		}
	}
}
