// Stand-in for the ComponentFactory.Krypton.Toolkit UI toolkit, written from its callers in this program.
// A Label whose text wraps to its width; StateNormal.TextColor and Font show when set.

using System;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
	public class KryptonWrapLabel : Label
	{
		private LabelStyle labelStyle = LabelStyle.NormalControl;
		private readonly Font defaultFont;

		public KryptonWrapLabel()
		{
			defaultFont = Font;
			StateCommon = new PaletteWrapLabel(ApplyStyle);
			StateNormal = new PaletteWrapLabel(ApplyStyle);
			StateDisabled = new PaletteWrapLabel(ApplyStyle);
			AutoSize = true;
			BackColor = Color.Transparent;
		}

		public PaletteWrapLabel StateCommon { get; private set; }
		public PaletteWrapLabel StateNormal { get; private set; }
		public PaletteWrapLabel StateDisabled { get; private set; }

		public LabelStyle LabelStyle
		{
			get { return labelStyle; }
			set { labelStyle = value; ApplyStyle(); }
		}

		public override Size GetPreferredSize(Size proposedSize)
		{
			// Wrap at the current width (or the maximum width) rather than growing sideways.
			int width = MaximumSize.Width > 0 ? MaximumSize.Width : (Dock != DockStyle.None || Parent == null ? Width : Math.Max(Width, 10));
			if (Dock == DockStyle.None && Parent != null && MaximumSize.Width <= 0)
				width = Math.Max(Width, Parent.ClientSize.Width - Left - Parent.Padding.Right);
			Size s = TextRenderer.MeasureText(Text, Font, new Size(Math.Max(1, width - Padding.Horizontal), int.MaxValue), TextFormatFlags.WordBreak);
			return new Size(Math.Max(s.Width + Padding.Horizontal, Math.Min(width, s.Width + Padding.Horizontal)), s.Height + Padding.Vertical);
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			if (StateNormal != null) ApplyStyle();
		}

		/// <summary>
		/// Only BoldControl, BoldPanel and GroupBoxCaption (bold default font) and RedHelpLabel
		/// (red text) change the look. Every other LabelStyle leaves the font and colour as they
		/// are. Krypton's wrap label takes both from the palette entry for its style.
		/// </summary>
		private void ApplyStyle()
		{
			PaletteWrapLabel state = Enabled ? StateNormal : StateDisabled;
			Color c = PaletteResolve.Color(state.TextColor, StateCommon.TextColor, labelStyle == LabelStyle.RedHelpLabel ? Color.Red : Color.Empty);
			if (!c.IsEmpty) ForeColor = c;
			Font f = PaletteResolve.Font(state.Font, StateCommon.Font);
			if (f == null && (labelStyle == LabelStyle.BoldControl || labelStyle == LabelStyle.BoldPanel || labelStyle == LabelStyle.GroupBoxCaption))
				f = new Font(defaultFont, FontStyle.Bold);
			if (f != null) Font = f;
		}
	}
}
