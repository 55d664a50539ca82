using System;
using System.Collections;
using System.Collections.Generic;

namespace melveLia.pSystemClr.ContainerClr {
	/// <summary>
	/// A list that reports its changes: ItemInserted after an item came in, ItemRemoving and
	/// ItemRemoved around an item leaving, Clearing before all items go, and Modifiled after any
	/// change of the list. While DisableModifyEventCount is above zero Modifiled is held back (the
	/// item events still come); TouchModifies reports a change made meanwhile in one go.
	/// </summary>
	public class ContainerCollection<T> : IList<T> {
		private readonly List<T> mItems = new List<T>();

		public event ContainerCollectionItemHandler<T> ItemInserted;
		public event ContainerCollectionItemHandler<T> ItemRemoving;
		public event ContainerCollectionItemHandler<T> ItemRemoved;
		public event EventHandler Clearing;
		public event EventHandler Reordered;
		public event EventHandler Modifiled;

		/// <summary>Above zero, changes do not raise Modifiled.</summary>
		protected int DisableModifyEventCount;

		public int Count {
			get { return mItems.Count; }
		}

		public bool IsReadOnly {
			get { return false; }
		}

		/// <summary>Setting an item replaces it: the old one is removed, the new one inserted.</summary>
		public T this[int index] {
			get { return mItems[index]; }
			set {
				T old = mItems[index];
				OnItemRemoving(old, index);
				mItems[index] = value;
				OnItemRemoved(old, index);
				OnItemInserted(value, index);
				TouchModifies(true);
			}
		}

		public virtual void Add(T item) {
			Insert(mItems.Count, item);
		}

		public void Insert(int index, T item) {
			mItems.Insert(index, item);
			OnItemInserted(item, index);
			TouchModifies(true);
		}

		public virtual bool Remove(T item) {
			int index = mItems.IndexOf(item);
			if (index < 0)
				return false;
			RemoveAt(index);
			return true;
		}

		public void RemoveAt(int index) {
			T item = mItems[index];
			OnItemRemoving(item, index);
			mItems.RemoveAt(index);
			OnItemRemoved(item, index);
			TouchModifies(true);
		}

		/// <summary>Clearing comes while the items are still there; an empty list stays quiet.</summary>
		public void Clear() {
			if (mItems.Count == 0)
				return;
			if (Clearing != null)
				Clearing(this, EventArgs.Empty);
			mItems.Clear();
			TouchModifies(true);
		}

		public bool Contains(T item) {
			return mItems.Contains(item);
		}

		public int IndexOf(T item) {
			return mItems.IndexOf(item);
		}

		/// <summary>The first item the predicate accepts, or the default (null) when none does.</summary>
		public T Find(Predicate<T> match) {
			return mItems.Find(match);
		}

		public void CopyTo(T[] array, int arrayIndex) {
			mItems.CopyTo(array, arrayIndex);
		}

		public IEnumerator<T> GetEnumerator() {
			return mItems.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator() {
			return GetEnumerator();
		}

		/// <summary>Reports a change: raises Modifiled unless held back by DisableModifyEventCount.</summary>
		protected void TouchModifies(bool modified) {
			if (!modified || DisableModifyEventCount > 0)
				return;
			if (Modifiled != null)
				Modifiled(this, EventArgs.Empty);
		}

		protected virtual void OnItemInserted(T item, int index) {
			if (ItemInserted != null)
				ItemInserted(this, new ContainerCollectionItemEventArgs<T>(item, index));
		}

		protected virtual void OnItemRemoving(T item, int index) {
			if (ItemRemoving != null)
				ItemRemoving(this, new ContainerCollectionItemEventArgs<T>(item, index));
		}

		protected virtual void OnItemRemoved(T item, int index) {
			if (ItemRemoved != null)
				ItemRemoved(this, new ContainerCollectionItemEventArgs<T>(item, index));
		}
	}
}
