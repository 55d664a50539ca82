// Stand-in for the ComponentFactory.Krypton.Ribbon part of the ComponentFactory.Krypton UI toolkit,
// written from its callers in this program.
// A small button of a ribbon group cluster: its image (and text, if any) in a joined row, with
// the same click behaviour as a group button.

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace ComponentFactory.Krypton.Ribbon
{
	public class KryptonRibbonGroupClusterButton : KryptonRibbonGroupItem, IRibbonClickable
	{
		string mTextLine = string.Empty;
		Image mImageSmall;
		GroupButtonType mButtonType = GroupButtonType.Push;
		bool mChecked;
		bool mEnabled = true;
		string mToolTipTitle = string.Empty;
		string mToolTipBody = string.Empty;

		/// <summary>Raised when the user clicks the button (after a check button has toggled).</summary>
		public event EventHandler Click;

		/// <summary>Raised when Checked changes.</summary>
		public event EventHandler CheckedChanged;

		public string TextLine
		{
			get { return mTextLine; }
			set { mTextLine = value ?? string.Empty; Changed(true); }
		}

		public Image ImageSmall
		{
			get { return mImageSmall; }
			set { mImageSmall = value; Changed(true); }
		}

		public GroupButtonType ButtonType
		{
			get { return mButtonType; }
			set { mButtonType = value; Changed(true); }
		}

		public bool Checked
		{
			get { return mChecked; }
			set
			{
				if (mChecked == value)
					return;
				mChecked = value;
				Changed(false);
				CheckedChanged?.Invoke(this, EventArgs.Empty);
			}
		}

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
		public KryptonContextMenu KryptonContextMenu { get; set; }

		/// <summary>Clicks the button as the user does: a check button toggles, then Click is raised.</summary>
		public void PerformClick()
		{
			if (!mEnabled)
				return;
			if (mButtonType == GroupButtonType.Check)
				Checked = !Checked;
			OnClick(EventArgs.Empty);
		}

		protected virtual void OnClick(EventArgs e)
		{
			Click?.Invoke(this, e);
		}

		string IRibbonClickable.Line1 { get { return mTextLine; } }
		string IRibbonClickable.Line2 { get { return string.Empty; } }
		Image IRibbonClickable.Small { get { return mImageSmall; } }
		Image IRibbonClickable.Large { get { return null; } }
		GroupButtonType IRibbonClickable.Kind { get { return mButtonType; } }
		bool IRibbonClickable.IsCheckBox { get { return false; } }
		bool IRibbonClickable.IsChecked { get { return mChecked; } }
		bool IRibbonClickable.IsEnabled { get { return mEnabled; } }
		bool IRibbonClickable.IsVisible { get { return Visible; } }
		string IRibbonClickable.TipTitle { get { return mToolTipTitle; } }
		string IRibbonClickable.TipBody { get { return mToolTipBody; } }
		Keys IRibbonClickable.Shortcut { get { return ShortcutKeys; } }
		KryptonContextMenu IRibbonClickable.Menu { get { return KryptonContextMenu; } }

		void IRibbonClickable.UserClick(Control view, bool arrowPart)
		{
			if (!mEnabled)
				return;
			bool menu = mButtonType == GroupButtonType.DropDown || (mButtonType == GroupButtonType.Split && arrowPart);
			if (menu && KryptonContextMenu != null)
				KryptonContextMenu.Show(view, view.RectangleToScreen(view.ClientRectangle));
			else if (!menu)
				PerformClick();
		}
	}
}
