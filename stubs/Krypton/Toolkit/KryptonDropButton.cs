// Stand-in for the ComponentFactory.Krypton.Toolkit UI toolkit, written from its callers in this program.
// A button with a drop-down arrow: a click raises DropDown (whose handler may refill or cancel)
// and then shows the KryptonContextMenu below the button.

using System;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
	public class KryptonDropButton : KryptonButton
	{
		public KryptonDropButton()
		{
			Splitter = true;
		}

		/// <summary>Raised before the menu shows.</summary>
		public event EventHandler<ContextPositionMenuArgs> DropDown;

		public KryptonContextMenu KryptonContextMenu { get; set; }

		/// <summary>Kept; the whole button opens the menu.</summary>
		public bool Splitter { get; set; }

		protected override int ArrowWidth
		{
			get { return 12; }
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			ShowDropDown();
		}

		/// <summary>Opens the drop-down menu as a click does.</summary>
		public void ShowDropDown()
		{
			Rectangle screen = RectangleToScreen(ClientRectangle);
			ContextPositionMenuArgs args = new ContextPositionMenuArgs(KryptonContextMenu, screen);
			OnDropDown(args);
			if (!args.Cancel && args.KryptonContextMenu != null)
				args.KryptonContextMenu.Show(this, args.PositionRect);
		}

		protected virtual void OnDropDown(ContextPositionMenuArgs e)
		{
			if (DropDown != null) DropDown(this, e);
		}
	}
}
