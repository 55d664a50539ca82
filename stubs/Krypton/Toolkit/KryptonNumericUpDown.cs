// Stand-in for the ComponentFactory.Krypton.Toolkit UI toolkit, written from its callers in this program.
// A NumericUpDown whose state colours and font show; value, range, steps and ValueChanged are the
// NumericUpDown's own.

using System;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
	public class KryptonNumericUpDown : NumericUpDown
	{
		private readonly KryptonInputStyle style;

		public KryptonNumericUpDown()
		{
			style = new KryptonInputStyle(this);
			// Mono docks its text box (Fill) before the spinner (Right), so the text box runs under the
			// spinner and right-aligned text is hidden; the spinner goes last to be docked first.
			Controls[0].SendToBack();
			InputControlStyle = InputControlStyle.Standalone;
			ButtonStyle = ButtonStyle.InputControl;
		}

		public PaletteTriple StateCommon { get { return style.StateCommon; } }
		public PaletteTriple StateActive { get { return style.StateActive; } }
		public PaletteTriple StateNormal { get { return style.StateNormal; } }
		public PaletteTriple StateDisabled { get { return style.StateDisabled; } }

		public InputControlStyle InputControlStyle { get; set; }
		public ButtonStyle ButtonStyle { get; set; }

		public bool AlwaysActive
		{
			get { return style.AlwaysActive; }
			set { style.AlwaysActive = value; style.Apply(); }
		}

		protected override void OnEnter(EventArgs e) { base.OnEnter(e); style.Apply(); }
		protected override void OnLeave(EventArgs e) { base.OnLeave(e); style.Apply(); }
		protected override void OnEnabledChanged(EventArgs e) { base.OnEnabledChanged(e); style.Apply(); }
	}
}
