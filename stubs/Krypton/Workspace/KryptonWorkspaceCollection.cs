// Stand-in for the ComponentFactory.Krypton.Workspace part of the ComponentFactory.Krypton UI toolkit,
// written from its callers in this program.
// The children of a workspace sequence: cells and further sequences, in the order they are laid out.

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace ComponentFactory.Krypton.Workspace
{
	public class KryptonWorkspaceCollection : Collection<Component>
	{
		readonly KryptonWorkspaceSequence mOwner;

		internal KryptonWorkspaceCollection(KryptonWorkspaceSequence owner)
		{
			mOwner = owner;
		}

		public void AddRange(Component[] children)
		{
			foreach (Component child in children)
				Add(child);
		}

		protected override void InsertItem(int index, Component item)
		{
			Check(item);
			base.InsertItem(index, item);
			Attach(item);
			mOwner.ChildrenChanged();
		}

		protected override void SetItem(int index, Component item)
		{
			Check(item);
			Detach(this[index]);
			base.SetItem(index, item);
			Attach(item);
			mOwner.ChildrenChanged();
		}

		protected override void RemoveItem(int index)
		{
			Component child = this[index];
			base.RemoveItem(index);
			Detach(child);
			mOwner.ChildrenChanged();
		}

		protected override void ClearItems()
		{
			List<Component> children = new List<Component>(this);
			base.ClearItems();
			foreach (Component child in children)
				Detach(child);
			mOwner.ChildrenChanged();
		}

		static void Check(Component item)
		{
			if (!(item is KryptonWorkspaceCell) && !(item is KryptonWorkspaceSequence))
				throw new ArgumentException("A workspace sequence holds only cells and sequences.");
		}

		void Attach(Component item)
		{
			KryptonWorkspaceSequence sequence = item as KryptonWorkspaceSequence;
			if (sequence != null)
				sequence.ParentSequence = mOwner;
			KryptonWorkspaceCell cell = item as KryptonWorkspaceCell;
			if (cell != null)
				cell.ParentSequence = mOwner;
		}

		void Detach(Component item)
		{
			KryptonWorkspaceSequence sequence = item as KryptonWorkspaceSequence;
			if (sequence != null && sequence.ParentSequence == mOwner)
				sequence.ParentSequence = null;
			KryptonWorkspaceCell cell = item as KryptonWorkspaceCell;
			if (cell != null && cell.ParentSequence == mOwner)
				cell.ParentSequence = null;
		}
	}
}
