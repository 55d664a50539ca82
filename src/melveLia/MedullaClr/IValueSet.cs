namespace melveLia.MedullaClr
{
	using System;

	/// <summary>
	/// A set of typed values keyed by Guid. Each entry holds a key, a type id (see ValueItem) and the
	/// value. The media engine hands its settings out through this interface; ValueSet and
	/// ValueSetObject wrap any implementation of it.
	/// </summary>
	public interface IValueSet
	{
		/// <summary>Number of entries.</summary>
		int Count { get; }

		/// <summary>
		/// True when an entry is stored under key; when type is not Guid.Empty the entry must also be of
		/// that type.
		/// </summary>
		bool Contains(Guid key, Guid type);

		/// <summary>The entry stored under key, or null when there is none.</summary>
		ValueItem GetItem(Guid key);

		/// <summary>Stores the item under its key, replacing an entry of any type.</summary>
		void SetItem(ValueItem item);

		/// <summary>Removes the entry under key; false when there was none.</summary>
		bool Remove(Guid key);

		/// <summary>The keys in the order they were first stored.</summary>
		Guid[] GetKeys();

		/// <summary>Removes every entry.</summary>
		void Clear();
	}
}
