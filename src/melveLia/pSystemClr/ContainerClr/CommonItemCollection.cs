using System;
using System.Collections.ObjectModel;

namespace melveLia.pSystemClr.ContainerClr {
	/// <summary>
	/// The entries of a choice list in their shown order. Every insert, removal, replacement or
	/// clear raises Modifiled, so a control that shows the list can rebuild it.
	/// </summary>
	public class CommonItemCollection : Collection<CommonItem> {
		public event EventHandler Modifiled;

		public void AddRange(CommonItem[] items) {
			if (items == null)
				return;
			foreach (CommonItem item in items)
				base.InsertItem(Count, item);
			OnModifiled(EventArgs.Empty);
		}

		/// <summary>
		/// The first entry with the given key, or null when no entry has it.
		/// </summary>
		public CommonItem FindKey(Guid key) {
			foreach (CommonItem item in this) {
				if (item != null && item.Key == key)
					return item;
			}
			return null;
		}

		protected virtual void OnModifiled(EventArgs e) {
			if (Modifiled != null)
				Modifiled(this, e);
		}

		protected override void InsertItem(int index, CommonItem item) {
			base.InsertItem(index, item);
			OnModifiled(EventArgs.Empty);
		}

		protected override void RemoveItem(int index) {
			base.RemoveItem(index);
			OnModifiled(EventArgs.Empty);
		}

		protected override void SetItem(int index, CommonItem item) {
			base.SetItem(index, item);
			OnModifiled(EventArgs.Empty);
		}

		protected override void ClearItems() {
			base.ClearItems();
			OnModifiled(EventArgs.Empty);
		}
	}
}
