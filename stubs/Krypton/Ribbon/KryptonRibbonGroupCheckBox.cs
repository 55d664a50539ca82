// Stand-in for the ComponentFactory.Krypton.Ribbon part of the ComponentFactory.Krypton UI toolkit,
// written from its callers in this program.
// A check box of a ribbon group: a box and its texts; a click toggles it and raises CheckedChanged
// and Click.

using System;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace ComponentFactory.Krypton.Ribbon
{
	public class KryptonRibbonGroupCheckBox : KryptonRibbonGroupItem, IRibbonClickable
	{
		string mTextLine1 = string.Empty;
		string mTextLine2 = string.Empty;
		CheckState mCheckState = CheckState.Unchecked;
		bool mEnabled = true;
		string mToolTipTitle = string.Empty;
		string mToolTipBody = string.Empty;

		/// <summary>Raised when the user clicks the check box (after it has toggled).</summary>
		public event EventHandler Click;

		/// <summary>Raised when Checked changes, by the user or the code.</summary>
		public event EventHandler CheckedChanged;

		/// <summary>Raised when CheckState changes.</summary>
		public event EventHandler CheckStateChanged;

		public string TextLine1
		{
			get { return mTextLine1; }
			set { mTextLine1 = value ?? string.Empty; Changed(true); }
		}

		public string TextLine2
		{
			get { return mTextLine2; }
			set { mTextLine2 = value ?? string.Empty; Changed(true); }
		}

		public bool Checked
		{
			get { return mCheckState != CheckState.Unchecked; }
			set { CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
		}

		public CheckState CheckState
		{
			get { return mCheckState; }
			set
			{
				if (mCheckState == value)
					return;
				bool wasChecked = Checked;
				mCheckState = value;
				Changed(false);
				CheckStateChanged?.Invoke(this, EventArgs.Empty);
				if (wasChecked != Checked)
					OnCheckedChanged(EventArgs.Empty);
			}
		}

		public bool ThreeState { get; set; }

		/// <summary>Whether a click toggles the box (true, as a user expects).</summary>
		public bool AutoCheck { get; set; } = true;

		public bool Enabled
		{
			get { return mEnabled; }
			set
			{
				if (mEnabled == value)
					return;
				mEnabled = value;
				Changed(false);
			}
		}

		public string ToolTipTitle
		{
			get { return mToolTipTitle; }
			set { mToolTipTitle = value ?? string.Empty; Changed(true); }
		}

		public string ToolTipBody
		{
			get { return mToolTipBody; }
			set { mToolTipBody = value ?? string.Empty; Changed(true); }
		}

		public Keys ShortcutKeys { get; set; }
		public string KeyTip { get; set; }

		/// <summary>Clicks the check box as the user does: it toggles, then Click is raised.</summary>
		public void PerformClick()
		{
			if (!mEnabled)
				return;
			if (AutoCheck)
			{
				if (ThreeState)
					CheckState = mCheckState == CheckState.Unchecked ? CheckState.Checked : (mCheckState == CheckState.Checked ? CheckState.Indeterminate : CheckState.Unchecked);
				else
					Checked = !Checked;
			}
			OnClick(EventArgs.Empty);
		}

		protected virtual void OnClick(EventArgs e)
		{
			Click?.Invoke(this, e);
		}

		protected virtual void OnCheckedChanged(EventArgs e)
		{
			CheckedChanged?.Invoke(this, e);
		}

		string IRibbonClickable.Line1 { get { return mTextLine1; } }
		string IRibbonClickable.Line2 { get { return mTextLine2; } }
		Image IRibbonClickable.Small { get { return null; } }
		Image IRibbonClickable.Large { get { return null; } }
		GroupButtonType IRibbonClickable.Kind { get { return GroupButtonType.Check; } }
		bool IRibbonClickable.IsCheckBox { get { return true; } }
		bool IRibbonClickable.IsChecked { get { return Checked; } }
		bool IRibbonClickable.IsEnabled { get { return mEnabled; } }
		bool IRibbonClickable.IsVisible { get { return Visible; } }
		string IRibbonClickable.TipTitle { get { return mToolTipTitle; } }
		string IRibbonClickable.TipBody { get { return mToolTipBody; } }
		Keys IRibbonClickable.Shortcut { get { return ShortcutKeys; } }
		KryptonContextMenu IRibbonClickable.Menu { get { return null; } }

		void IRibbonClickable.UserClick(Control view, bool arrowPart)
		{
			PerformClick();
		}
	}
}
