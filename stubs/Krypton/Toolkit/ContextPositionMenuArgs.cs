// Stand-in for the ComponentFactory.Krypton.Toolkit UI toolkit, written from its callers in this program.
// The menu a drop-down is about to show and where; a handler may change the menu or cancel.

using System.ComponentModel;
using System.Drawing;

namespace ComponentFactory.Krypton.Toolkit
{
	public class ContextPositionMenuArgs : CancelEventArgs
	{
		public ContextPositionMenuArgs(KryptonContextMenu menu, Rectangle positionRect)
		{
			KryptonContextMenu = menu;
			PositionRect = positionRect;
		}

		public KryptonContextMenu KryptonContextMenu { get; set; }

		/// <summary>The screen rectangle the menu opens below.</summary>
		public Rectangle PositionRect { get; set; }
	}
}
