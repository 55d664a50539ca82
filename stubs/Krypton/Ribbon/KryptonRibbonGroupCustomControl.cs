// Stand-in for the ComponentFactory.Krypton.Ribbon part of the ComponentFactory.Krypton UI toolkit,
// written from its callers in this program.
// A control of the program's own shown in a ribbon group, at the size the control has.

using System.Windows.Forms;

namespace ComponentFactory.Krypton.Ribbon
{
	public class KryptonRibbonGroupCustomControl : KryptonRibbonGroupItem
	{
		Control mCustomControl;
		bool mEnabled = true;

		/// <summary>The control the group shows.</summary>
		public Control CustomControl
		{
			get { return mCustomControl; }
			set { mCustomControl = value; Changed(true); }
		}

		public bool Enabled
		{
			get { return mEnabled; }
			set
			{
				mEnabled = value;
				if (mCustomControl != null)
					mCustomControl.Enabled = value;
			}
		}

		public string KeyTip { get; set; }
	}
}
