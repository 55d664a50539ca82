// Stand-in for the ComponentFactory.Krypton.Ribbon part of the ComponentFactory.Krypton UI toolkit,
// written from its callers in this program.
// A group on a ribbon tab: its containers side by side, its title below them and, when
// DialogBoxLauncher is set, a small launcher button at its lower right that raises
// DialogBoxLauncherClick.

using System;
using System.ComponentModel;
using System.Drawing;

namespace ComponentFactory.Krypton.Ribbon
{
	public class KryptonRibbonGroup : Component, IRibbonOwned
	{
		string mTextLine1 = string.Empty;
		string mTextLine2 = string.Empty;
		Image mImage;
		bool mDialogBoxLauncher = true;
		bool mVisible = true;

		public KryptonRibbonGroup()
		{
			Items = new KryptonRibbonCollection<KryptonRibbonGroupContainer>(this);
			AllowCollapsed = true;
		}

		/// <summary>Raised when the user clicks the group's launcher button.</summary>
		public event EventHandler DialogBoxLauncherClick;

		object IRibbonOwned.Owner { get; set; }

		/// <summary>The containers of the group, left to right.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public KryptonRibbonCollection<KryptonRibbonGroupContainer> Items { get; private set; }

		/// <summary>The group's title, below its items.</summary>
		public string TextLine1
		{
			get { return mTextLine1; }
			set { mTextLine1 = value ?? string.Empty; RibbonNode.Changed(this, true); }
		}

		public string TextLine2
		{
			get { return mTextLine2; }
			set { mTextLine2 = value ?? string.Empty; RibbonNode.Changed(this, true); }
		}

		/// <summary>The image of the group when it is collapsed; the stand-in never collapses a group.</summary>
		public Image Image
		{
			get { return mImage; }
			set { mImage = value; }
		}

		/// <summary>Whether the group shows its launcher button.</summary>
		public bool DialogBoxLauncher
		{
			get { return mDialogBoxLauncher; }
			set
			{
				if (mDialogBoxLauncher == value)
					return;
				mDialogBoxLauncher = value;
				RibbonNode.Changed(this, true);
			}
		}

		public bool AllowCollapsed { get; set; }

		public bool Visible
		{
			get { return mVisible; }
			set
			{
				if (mVisible == value)
					return;
				mVisible = value;
				RibbonNode.Changed(this, true);
			}
		}

		public string KeyTipDialogLauncher { get; set; }
		public int MinimumWidth { get; set; }
		public int MaximumWidth { get; set; }
		public object Tag { get; set; }

		/// <summary>The title as shown: both lines.</summary>
		internal string Title
		{
			get { return string.IsNullOrEmpty(mTextLine2) ? mTextLine1 : mTextLine1 + " " + mTextLine2; }
		}

		/// <summary>Clicks the launcher button as the user does.</summary>
		public void PerformDialogBoxLauncherClick()
		{
			if (mDialogBoxLauncher)
				OnDialogBoxLauncherClick(EventArgs.Empty);
		}

		protected virtual void OnDialogBoxLauncherClick(EventArgs e)
		{
			DialogBoxLauncherClick?.Invoke(this, e);
		}
	}
}
