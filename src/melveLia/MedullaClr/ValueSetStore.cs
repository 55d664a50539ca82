namespace melveLia.MedullaClr
{
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// The storage behind a value set: entries by key, keys in the order first stored. Several
	/// ValueSet handles (and ComObjects) may share one store; access is locked because the
	/// environment sets are read from worker threads too.
	/// </summary>
	internal sealed class ValueSetStore : IValueSet
	{
		private readonly Dictionary<Guid, ValueItem> mItems = new Dictionary<Guid, ValueItem>();
		private readonly List<Guid> mOrder = new List<Guid>();
		private readonly object mLock = new object();

		public int Count
		{
			get { lock (mLock) return mItems.Count; }
		}

		public bool Contains(Guid key, Guid type)
		{
			lock (mLock)
			{
				ValueItem item;
				if (!mItems.TryGetValue(key, out item))
					return false;
				return type == Guid.Empty || item.Type == type;
			}
		}

		public ValueItem GetItem(Guid key)
		{
			lock (mLock)
			{
				ValueItem item;
				mItems.TryGetValue(key, out item);
				return item;
			}
		}

		public void SetItem(ValueItem item)
		{
			if (item == null)
				throw new ArgumentNullException("item");
			lock (mLock)
			{
				if (!mItems.ContainsKey(item.Key))
					mOrder.Add(item.Key);
				mItems[item.Key] = item;
			}
		}

		public bool Remove(Guid key)
		{
			lock (mLock)
			{
				if (!mItems.Remove(key))
					return false;
				mOrder.Remove(key);
				return true;
			}
		}

		public Guid[] GetKeys()
		{
			lock (mLock)
				return mOrder.ToArray();
		}

		public void Clear()
		{
			lock (mLock)
			{
				mItems.Clear();
				mOrder.Clear();
			}
		}
	}
}
