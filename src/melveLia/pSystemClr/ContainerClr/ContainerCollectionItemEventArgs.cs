using System;

namespace melveLia.pSystemClr.ContainerClr {
	/// <summary>The item a ContainerCollection inserts or removes, and its index there.</summary>
	public class ContainerCollectionItemEventArgs<T> : EventArgs {
		private readonly T mItem;
		private readonly int mIndex;

		public ContainerCollectionItemEventArgs(T item, int index) {
			mItem = item;
			mIndex = index;
		}

		public T Item {
			get { return mItem; }
		}

		public int Index {
			get { return mIndex; }
		}
	}
}
