// Stand-in for the ComponentFactory.Krypton.Ribbon part of the ComponentFactory.Krypton UI toolkit,
// written from its callers in this program.
// A tab of a ribbon: its text in the tab row and, when selected, its groups below. A tab with a
// ContextName shows only while that context is among the ribbon's SelectedContext.

using System.ComponentModel;

namespace ComponentFactory.Krypton.Ribbon
{
	public class KryptonRibbonTab : Component, IRibbonOwned
	{
		string mText = string.Empty;
		string mContextName = string.Empty;
		bool mVisible = true;

		public KryptonRibbonTab()
		{
			Groups = new KryptonRibbonCollection<KryptonRibbonGroup>(this);
		}

		object IRibbonOwned.Owner { get; set; }

		/// <summary>The ribbon this tab is on, if any.</summary>
		[Browsable(false)]
		public KryptonRibbon Ribbon
		{
			get { return RibbonNode.FindRibbon(this); }
		}

		/// <summary>The groups the tab shows, left to right.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public KryptonRibbonCollection<KryptonRibbonGroup> Groups { get; private set; }

		public string Text
		{
			get { return mText; }
			set { mText = value ?? string.Empty; RibbonNode.Changed(this, true); }
		}

		/// <summary>The context the tab belongs to; empty for an ordinary tab.</summary>
		public string ContextName
		{
			get { return mContextName; }
			set { mContextName = value ?? string.Empty; RibbonNode.Changed(this, true); }
		}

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

		public string KeyTip { get; set; }
		public object Tag { get; set; }
	}
}
