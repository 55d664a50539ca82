// Stand-in for the ComponentFactory.Krypton.Ribbon part of the ComponentFactory.Krypton UI toolkit,
// written from its callers in this program.
// How the parts of a ribbon find the ribbon they belong to: each part knows its owner (the list
// that holds it sets it), and a change tells the ribbon at the top of the chain.

namespace ComponentFactory.Krypton.Ribbon
{
	internal interface IRibbonOwned
	{
		object Owner { get; set; }
	}

	internal static class RibbonNode
	{
		public static void SetOwner(object item, object owner)
		{
			IRibbonOwned owned = item as IRibbonOwned;
			if (owned != null)
				owned.Owner = owner;
		}

		/// <summary>The ribbon a part belongs to, or null while it is not in one.</summary>
		public static KryptonRibbon FindRibbon(object node)
		{
			for (int depth = 0; node != null && depth < 32; depth++)
			{
				KryptonRibbon ribbon = node as KryptonRibbon;
				if (ribbon != null)
					return ribbon;
				IRibbonOwned owned = node as IRibbonOwned;
				node = owned == null ? null : owned.Owner;
			}
			return null;
		}

		/// <summary>
		/// Tells the ribbon that a part changed: with layout its views are built anew (texts, images,
		/// visibility, structure), otherwise they are only drawn again (checked and enabled states).
		/// </summary>
		public static void Changed(object node, bool layout)
		{
			KryptonRibbon ribbon = FindRibbon(node);
			if (ribbon != null)
				ribbon.ModelChanged(layout);
		}
	}
}
