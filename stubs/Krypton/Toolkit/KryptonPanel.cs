// Stand-in for the ComponentFactory.Krypton.Toolkit UI toolkit, written from its callers in this program.
// A plain Panel with the toolkit's background style and state colours; its back colour comes from
// StateNormal / StateCommon when set, else from its PanelBackStyle.

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
	public class KryptonPanel : Panel, ISupportInitialize
	{
		private PaletteBackStyle panelBackStyle = PaletteBackStyle.PanelClient;
		private bool backColorSet;
		private bool foreColorSet;

		public KryptonPanel()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
			StateCommon = new PaletteDouble(ApplyStyle);
			StateNormal = new PaletteDouble(ApplyStyle);
			StateDisabled = new PaletteDouble(ApplyStyle);
			ApplyStyle();
		}

		public PaletteBackStyle PanelBackStyle
		{
			get { return panelBackStyle; }
			set { panelBackStyle = value; ApplyStyle(); }
		}

		public PaletteDouble StateCommon { get; private set; }
		public PaletteDouble StateNormal { get; private set; }
		public PaletteDouble StateDisabled { get; private set; }

		public override Color BackColor
		{
			get { return base.BackColor; }
			set
			{
				backColorSet = !value.IsEmpty;
				base.BackColor = value;
				if (StateNormal != null) ApplyStyle();
			}
		}

		/// <summary>Without a colour of its own, the panel's text colour reads on its back colour.</summary>
		public override Color ForeColor
		{
			get { return base.ForeColor; }
			set { foreColorSet = !value.IsEmpty; base.ForeColor = value; }
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
			ApplyStyle();
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			ApplyStyle();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			PaletteBorder state = Enabled ? StateNormal.Border : StateDisabled.Border;
			KryptonPaint.DrawBorder(e.Graphics, ClientRectangle, state, StateCommon.Border, false);
		}

		private void ApplyStyle()
		{
			Color c = backColorSet ? BackColor : Enabled
				? PaletteResolve.Color(StateNormal.Back.Color1, StateCommon.Back.Color1)
				: PaletteResolve.Color(StateDisabled.Back.Color1, StateCommon.Back.Color1);
			if (c.IsEmpty) c = KryptonPaint.BackColorOf(panelBackStyle);
			if (!backColorSet) base.BackColor = c;
			if (!foreColorSet && c.A == 255) base.ForeColor = KryptonButton.ContrastText(c);
			Invalidate();
		}
	}
}
