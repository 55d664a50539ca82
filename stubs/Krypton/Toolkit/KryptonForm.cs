// Stand-in for the ComponentFactory.Krypton.Toolkit UI toolkit, written from its callers in this program.
// A plain Form. The border colour and width given in StateCommon are drawn around its client area;
// the window chrome stays the system's.

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
	public class KryptonForm : Form
	{
		private PaletteBackStyle groupBackStyle = PaletteBackStyle.PanelClient;
		private PaletteBorderStyle groupBorderStyle = PaletteBorderStyle.ControlClient;
		private HeaderStyle headerStyle = HeaderStyle.Primary;

		public KryptonForm()
		{
			SetStyle(ControlStyles.ResizeRedraw, true);
			StateCommon = new PaletteForm(UpdateBorder);
			StateNormal = new PaletteForm(UpdateBorder);
			AllowFormChrome = true;
		}

		public PaletteForm StateCommon { get; private set; }
		public PaletteForm StateNormal { get; private set; }

		/// <summary>Kept; the system draws the window chrome.</summary>
		public bool AllowFormChrome { get; set; }

		public PaletteBackStyle GroupBackStyle
		{
			get { return groupBackStyle; }
			set { groupBackStyle = value; }
		}

		public PaletteBorderStyle GroupBorderStyle
		{
			get { return groupBorderStyle; }
			set { groupBorderStyle = value; }
		}

		public HeaderStyle HeaderStyle
		{
			get { return headerStyle; }
			set { headerStyle = value; }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			KryptonPaint.DrawBorder(e.Graphics, ClientRectangle, StateNormal.Border, StateCommon.Border, false);
		}

		private void UpdateBorder()
		{
			Invalidate();
		}
	}

	/// <summary>A form's state: its back, border and header.</summary>
	public class PaletteForm : PaletteDouble
	{
		public PaletteForm(Action changed) : base(changed)
		{
			Header = new PaletteHeader(changed);
		}

		public PaletteHeader Header { get; private set; }
	}
}
