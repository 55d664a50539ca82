// Stand-in for the ComponentFactory.Krypton.Ribbon part of the ComponentFactory.Krypton UI toolkit,
// written from its callers in this program.
// A button of a ribbon group: shows its texts and image, toggles when it is a check button, opens
// its context menu when it is a drop-down (or its arrow part is clicked when it is a split button),
// and raises Click.

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace ComponentFactory.Krypton.Ribbon
{
	public class KryptonRibbonGroupButton : KryptonRibbonGroupItem, IRibbonClickable
	{
		string mTextLine1 = string.Empty;
		string mTextLine2 = string.Empty;
		Image mImageSmall;
		Image mImageLarge;
		GroupButtonType mButtonType = GroupButtonType.Push;
		bool mChecked;
		bool mEnabled = true;
		string mToolTipTitle = string.Empty;
		string mToolTipBody = string.Empty;

		/// <summary>Raised when the user clicks the button (after a check button has toggled).</summary>
		public event EventHandler Click;

		/// <summary>Raised when Checked changes.</summary>
		public event EventHandler CheckedChanged;

		/// <summary>Raised before the drop-down menu opens; a handler may fill or cancel it.</summary>
		public event CancelEventHandler DropDown;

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

		public Image ImageSmall
		{
			get { return mImageSmall; }
			set { mImageSmall = value; Changed(true); }
		}

		public Image ImageLarge
		{
			get { return mImageLarge; }
			set { mImageLarge = value; Changed(true); }
		}

		public GroupButtonType ButtonType
		{
			get { return mButtonType; }
			set { mButtonType = value; Changed(true); }
		}

		/// <summary>Whether a check button is pressed in; shown as a highlighted button.</summary>
		public bool Checked
		{
			get { return mChecked; }
			set
			{
				if (mChecked == value)
					return;
				mChecked = value;
				Changed(false);
				OnCheckedChanged(EventArgs.Empty);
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

		public Image ToolTipImage { get; set; }
		public string KeyTip { get; set; }

		/// <summary>Keys that click the button while its form is active.</summary>
		public Keys ShortcutKeys { get; set; }

		/// <summary>The menu a drop-down or split button opens.</summary>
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

		/// <summary>Opens the drop-down menu below a view of the button, if it has one.</summary>
		internal void ShowDropDown(Control view)
		{
			CancelEventArgs e = new CancelEventArgs();
			DropDown?.Invoke(this, e);
			if (e.Cancel || KryptonContextMenu == null || view == null)
				return;
			KryptonContextMenu.Show(view, view.RectangleToScreen(view.ClientRectangle));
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
		Image IRibbonClickable.Small { get { return mImageSmall; } }
		Image IRibbonClickable.Large { get { return mImageLarge; } }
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
			if (mButtonType == GroupButtonType.DropDown || (mButtonType == GroupButtonType.Split && arrowPart))
				ShowDropDown(view);
			else
				PerformClick();
		}
	}
}
