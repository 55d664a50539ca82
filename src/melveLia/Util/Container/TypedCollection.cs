using System.Collections.ObjectModel;

namespace melveLia.Util.Container {
	/// <summary>A list of items of one type, filled at once by AddRange (as the designer writes it).</summary>
	public class TypedCollection<T> : Collection<T> {
		public void AddRange(T[] items) {
			if (items == null)
				return;
			foreach (T item in items)
				Add(item);
		}
	}
}
