// Stand-in for the ComponentFactory.Krypton.Ribbon part of the ComponentFactory.Krypton UI toolkit,
// written from its callers in this program.
// What the ribbon's item views draw and click: the common face of group buttons, cluster buttons
// and check boxes.

using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace ComponentFactory.Krypton.Ribbon
{
	internal interface IRibbonClickable
	{
		string Line1 { get; }
		string Line2 { get; }
		Image Small { get; }
		Image Large { get; }
		GroupButtonType Kind { get; }
		bool IsCheckBox { get; }
		bool IsChecked { get; }
		bool IsEnabled { get; }
		bool IsVisible { get; }
		string TipTitle { get; }
		string TipBody { get; }
		Keys Shortcut { get; }
		KryptonContextMenu Menu { get; }

		/// <summary>The user clicked the item (arrowPart: the drop-down arrow of a split button).</summary>
		void UserClick(Control view, bool arrowPart);
	}
}
