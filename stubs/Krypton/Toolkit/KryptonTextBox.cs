// Stand-in for the ComponentFactory.Krypton.Toolkit UI toolkit, written from its callers in this program.
// A TextBox whose state colours and font show; all input and events are the TextBox's own.

using System;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
	public class KryptonTextBox : TextBox
	{
		private readonly KryptonInputStyle style;

		public KryptonTextBox()
		{
			style = new KryptonInputStyle(this);
			InputControlStyle = InputControlStyle.Standalone;
		}

		public PaletteTriple StateCommon { get { return style.StateCommon; } }
		public PaletteTriple StateActive { get { return style.StateActive; } }
		public PaletteTriple StateNormal { get { return style.StateNormal; } }
		public PaletteTriple StateDisabled { get { return style.StateDisabled; } }

		public InputControlStyle InputControlStyle { get; set; }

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
