// Stand-in for the ComponentFactory.Krypton.Ribbon part of the ComponentFactory.Krypton UI toolkit,
// written from its callers in this program.
// The lists a ribbon is built from (tabs, groups, containers, items, recent documents). Each keeps
// the owner of what it holds, so a change anywhere below a ribbon makes the ribbon show it anew.

using System.Collections.ObjectModel;

namespace ComponentFactory.Krypton.Ribbon
{
	public class KryptonRibbonCollection<T> : Collection<T> where T : class
	{
		readonly object mOwner;

		internal KryptonRibbonCollection(object owner)
		{
			mOwner = owner;
		}

		public void AddRange(T[] items)
		{
			foreach (T item in items)
				Items.Add(item);
			foreach (T item in items)
				RibbonNode.SetOwner(item, mOwner);
			RibbonNode.Changed(mOwner, true);
		}

		protected override void InsertItem(int index, T item)
		{
			base.InsertItem(index, item);
			RibbonNode.SetOwner(item, mOwner);
			RibbonNode.Changed(mOwner, true);
		}

		protected override void SetItem(int index, T item)
		{
			RibbonNode.SetOwner(this[index], null);
			base.SetItem(index, item);
			RibbonNode.SetOwner(item, mOwner);
			RibbonNode.Changed(mOwner, true);
		}

		protected override void RemoveItem(int index)
		{
			RibbonNode.SetOwner(this[index], null);
			base.RemoveItem(index);
			RibbonNode.Changed(mOwner, true);
		}

		protected override void ClearItems()
		{
			foreach (T item in this)
				RibbonNode.SetOwner(item, null);
			base.ClearItems();
			RibbonNode.Changed(mOwner, true);
		}
	}
}
