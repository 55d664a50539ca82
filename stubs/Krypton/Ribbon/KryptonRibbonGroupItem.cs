// Stand-in for the ComponentFactory.Krypton.Ribbon part of the ComponentFactory.Krypton UI toolkit,
// written from its callers in this program.
// Base of everything a ribbon group shows: containers and the buttons, check boxes, combo boxes and
// custom controls inside them.

using System.ComponentModel;

namespace ComponentFactory.Krypton.Ribbon
{
	public abstract class KryptonRibbonGroupItem : Component, IRibbonOwned
	{
		bool mVisible = true;

		object IRibbonOwned.Owner { get; set; }

		/// <summary>The ribbon this item is shown on, if any.</summary>
		[Browsable(false)]
		public KryptonRibbon Ribbon
		{
			get { return RibbonNode.FindRibbon(this); }
		}

		/// <summary>Whether the item shows; a hidden item leaves its place to the others.</summary>
		public virtual bool Visible
		{
			get { return mVisible; }
			set
			{
				if (mVisible == value)
					return;
				mVisible = value;
				Changed(true);
			}
		}

		public object Tag { get; set; }

		/// <summary>Tells the ribbon that the item changed (see RibbonNode.Changed).</summary>
		protected void Changed(bool layout)
		{
			RibbonNode.Changed(this, layout);
		}
	}
}
