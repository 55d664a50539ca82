// Stand-in for the ComponentFactory.Krypton.Toolkit UI toolkit, written from its callers in this program.
// A panel with a primary header on top (ValuesPrimary, ButtonSpecs) and an optional secondary
// header below; the content goes into Panel. Collapsed hides the Panel and leaves the headers.
// A click on the primary header raises the group's Click.

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
	public class KryptonHeaderGroup : Control, ISupportInitialize
	{
		private readonly KryptonHeader primary;
		private readonly KryptonHeader secondary;
		private readonly KryptonPanel panel;
		private readonly ButtonSpecCollection<ButtonSpecHeaderGroup> buttonSpecs = new ButtonSpecCollection<ButtonSpecHeaderGroup>();
		private PaletteBackStyle groupBackStyle = PaletteBackStyle.ControlClient;
		private PaletteBorderStyle groupBorderStyle = PaletteBorderStyle.ControlClient;
		private bool collapsed;
		private int expandedHeight;

		public KryptonHeaderGroup()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
			StateCommon = new PaletteHeaderGroup(ApplyStyle);
			StateNormal = new PaletteHeaderGroup(ApplyStyle);
			StateDisabled = new PaletteHeaderGroup(ApplyStyle);

			panel = new KryptonPanel();
			panel.Dock = DockStyle.Fill;
			panel.PanelBackStyle = groupBackStyle;

			primary = new KryptonHeader();
			primary.Dock = DockStyle.Top;
			primary.HeaderStyle = HeaderStyle.Primary;
			primary.Click += delegate { OnClick(EventArgs.Empty); };

			secondary = new KryptonHeader();
			secondary.Dock = DockStyle.Bottom;
			secondary.HeaderStyle = HeaderStyle.Secondary;

			Controls.Add(panel);
			Controls.Add(secondary);
			Controls.Add(primary);

			buttonSpecs.Changed += delegate { SetSpecs(); };
			AutoCollapseArrow = true;
			Size = new Size(200, 100);
			ApplyStyle();
		}

		public KryptonPanel Panel
		{
			get { return panel; }
		}

		public HeaderValues ValuesPrimary
		{
			get { return primary.Values; }
		}

		public ButtonSpecCollection<ButtonSpecHeaderGroup> ButtonSpecs
		{
			get { return buttonSpecs; }
		}

		public PaletteHeaderGroup StateCommon { get; private set; }
		public PaletteHeaderGroup StateNormal { get; private set; }
		public PaletteHeaderGroup StateDisabled { get; private set; }

		/// <summary>When set, an arrow button spec collapses and expands the group.</summary>
		public bool AutoCollapseArrow { get; set; }

		public bool Collapsed
		{
			get { return collapsed; }
			set
			{
				if (collapsed == value) return;
				collapsed = value;
				panel.Visible = !value;
				if (Dock == DockStyle.None || Dock == DockStyle.Top || Dock == DockStyle.Bottom)
				{
					if (value)
					{
						expandedHeight = Height;
						Height = primary.Height + (secondary.Visible ? secondary.Height : 0);
					}
					else if (expandedHeight > 0)
					{
						Height = expandedHeight;
					}
				}
			}
		}

		public bool HeaderVisibleSecondary
		{
			get { return secondary.Visible; }
			set { secondary.Visible = value; }
		}

		public HeaderStyle HeaderStylePrimary
		{
			get { return primary.HeaderStyle; }
			set { primary.HeaderStyle = value; }
		}

		public PaletteBackStyle GroupBackStyle
		{
			get { return groupBackStyle; }
			set { groupBackStyle = value; ApplyStyle(); }
		}

		public PaletteBorderStyle GroupBorderStyle
		{
			get { return groupBorderStyle; }
			// The stored style only triggers a repaint; OnPaint draws the border from the state
			// palettes alone, whereas Krypton's header group takes its border from this style.
			set { groupBorderStyle = value; Invalidate(); }
		}

		public override string Text
		{
			get { return primary != null ? primary.Values.Heading : base.Text; }
			set { if (primary != null) primary.Values.Heading = value; else base.Text = value; }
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
			PaletteHeaderGroup state = Enabled ? StateNormal : StateDisabled;
			KryptonPaint.DrawBorder(e.Graphics, ClientRectangle, state.Border, StateCommon.Border, false);
		}

		private void SetSpecs()
		{
			foreach (ButtonSpecButton b in primary.SetButtonSpecs(buttonSpecs))
			{
				ButtonSpecButton button = b;
				button.Click += delegate
				{
					PaletteButtonSpecStyle t = button.Spec.Type;
					if (AutoCollapseArrow && (t == PaletteButtonSpecStyle.ArrowUp || t == PaletteButtonSpecStyle.ArrowDown))
						Collapsed = !Collapsed;
				};
			}
		}

		private void ApplyStyle()
		{
			PaletteHeaderGroup state = Enabled ? StateNormal : StateDisabled;
			Color back = PaletteResolve.Color(state.Back.Color1, StateCommon.Back.Color1);
			panel.PanelBackStyle = groupBackStyle;
			if (!back.IsEmpty) panel.StateCommon.Back.Color1 = back;
			// Only the common and normal header settings reach the two headers, and only the
			// fields CopyHeader lists; the group's StateDisabled header settings are never passed
			// on, while Krypton draws a disabled group's headers from them.
			CopyHeader(StateCommon.HeaderPrimary, primary.StateCommon);
			CopyHeader(StateNormal.HeaderPrimary, primary.StateNormal);
			CopyHeader(StateCommon.HeaderSecondary, secondary.StateCommon);
			CopyHeader(StateNormal.HeaderSecondary, secondary.StateNormal);
			Invalidate();
		}

		private static void CopyHeader(PaletteHeader from, PaletteHeader to)
		{
			to.Back.Color1 = from.Back.Color1;
			to.Back.Color2 = from.Back.Color2;
			to.Border.Color1 = from.Border.Color1;
			to.Border.DrawBorders = from.Border.DrawBorders;
			to.Border.Draw = from.Border.Draw;
			to.Content.ShortText.Color1 = from.Content.ShortText.Color1;
			to.Content.ShortText.Font = from.Content.ShortText.Font;
			to.Content.ShortText.TextH = from.Content.ShortText.TextH;
			to.Content.LongText.Color1 = from.Content.LongText.Color1;
			to.Content.Image.Effect = from.Content.Image.Effect;
			to.Content.Padding = from.Content.Padding;
		}
	}
}
