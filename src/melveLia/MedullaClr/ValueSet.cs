namespace melveLia.MedullaClr
{
	using System;
	using System.Globalization;

	/// <summary>
	/// A handle on a value set (values keyed by Guid, see IValueSet) with the typed accessors the
	/// program uses. Handles share their storage: a set got from another set (GetValueSet), from a
	/// ComObject or from the environment changes the same values. Disposing a handle leaves the
	/// values alone.
	/// A typed Get of a missing key gives the type's default (false, 0, null, Guid.Empty); a stored
	/// value of another plain type is converted where it can be. ContainsGuid asks for the key
	/// alone, whatever the type of its value; the other Contains forms also check the type.
	/// </summary>
	public class ValueSet : IValueSet, IDisposable
	{
		private IValueSet mStore;

		public ValueSet()
		{
		}

		public ValueSet(IValueSet store)
		{
			mStore = store;
		}

		/// <summary>The storage behind this handle, created empty on first use.</summary>
		protected IValueSet Store
		{
			get
			{
				if (mStore == null)
					mStore = new ValueSetStore();
				return mStore;
			}
			set { mStore = value; }
		}

		/// <summary>Attaches this handle to a new, empty set.</summary>
		public void Create()
		{
			mStore = new ValueSetStore();
		}

		#region IValueSet
		public int Count
		{
			get { return Store.Count; }
		}

		public bool Contains(Guid key, Guid type)
		{
			return Store.Contains(key, type);
		}

		public ValueItem GetItem(Guid key)
		{
			return Store.GetItem(key);
		}

		public void SetItem(ValueItem item)
		{
			Store.SetItem(item);
		}

		public bool Remove(Guid key)
		{
			return Store.Remove(key);
		}

		public Guid[] GetKeys()
		{
			return Store.GetKeys();
		}

		public void Clear()
		{
			Store.Clear();
		}
		#endregion

		#region Typed access
		public bool ContainsBool(Guid key) { return Store.Contains(key, ValueItem.Type_Bool); }
		public bool GetBool(Guid key) { return GetAs<bool>(key, false); }
		public void SetBool(Guid key, bool value) { Store.SetItem(new ValueItem(key, ValueItem.Type_Bool, value)); }

		public bool ContainsSINT32(Guid key) { return Store.Contains(key, ValueItem.Type_SINT32); }
		public int GetSINT32(Guid key) { return GetAs<int>(key, 0); }
		public void SetSINT32(Guid key, int value) { Store.SetItem(new ValueItem(key, ValueItem.Type_SINT32, value)); }

		public bool ContainsSINT64(Guid key) { return Store.Contains(key, ValueItem.Type_SINT64); }
		public long GetSINT64(Guid key) { return GetAs<long>(key, 0L); }
		public void SetSINT64(Guid key, long value) { Store.SetItem(new ValueItem(key, ValueItem.Type_SINT64, value)); }

		public bool ContainsFLOAT32(Guid key) { return Store.Contains(key, ValueItem.Type_FLOAT32); }
		public float GetFLOAT32(Guid key) { return GetAs<float>(key, 0f); }
		public void SetFLOAT32(Guid key, float value) { Store.SetItem(new ValueItem(key, ValueItem.Type_FLOAT32, value)); }

		public bool ContainsFLOAT64(Guid key) { return Store.Contains(key, ValueItem.Type_FLOAT64); }
		public double GetFLOAT64(Guid key) { return GetAs<double>(key, 0.0); }
		public void SetFLOAT64(Guid key, double value) { Store.SetItem(new ValueItem(key, ValueItem.Type_FLOAT64, value)); }

		public bool ContainsString(Guid key) { return Store.Contains(key, ValueItem.Type_String); }
		public string GetString(Guid key) { return GetAs<string>(key, null); }

		public void SetString(Guid key, string value)
		{
			// A null string is stored as empty, so the key stays present.
			Store.SetItem(new ValueItem(key, ValueItem.Type_String, value ?? string.Empty));
		}

		/// <summary>True when the key is present, whatever the type of its value.</summary>
		public bool ContainsGuid(Guid key) { return Store.Contains(key, Guid.Empty); }

		public Guid GetGuid(Guid key)
		{
			ValueItem item = Store.GetItem(key);
			if (item == null)
				return Guid.Empty;
			if (item.Value is Guid)
				return (Guid)item.Value;
			Guid g;
			if (item.Value is string && Guid.TryParse((string)item.Value, out g))
				return g;
			return Guid.Empty;
		}

		public void SetGuid(Guid key, Guid value) { Store.SetItem(new ValueItem(key, ValueItem.Type_Guid, value)); }

		public bool ContainsValueSet(Guid key) { return Store.Contains(key, ValueItem.Type_ValueSet); }

		/// <summary>
		/// A handle on the nested set stored under key (changes go into this set), or null when the key
		/// holds no value set.
		/// </summary>
		public ValueSetObject GetValueSet(Guid key)
		{
			ValueItem item = Store.GetItem(key);
			IValueSet nested = item == null ? null : AsValueSet(item.Value);
			return nested == null ? null : new ValueSetObject(nested);
		}

		/// <summary>Stores the given set (its storage, not a copy) under key; null removes the key.</summary>
		public void SetValueSet(Guid key, ValueSet value)
		{
			if ((object)value == null)
			{
				Store.Remove(key);
				return;
			}
			Store.SetItem(new ValueItem(key, ValueItem.Type_ValueSet, value.Store));
		}

		public bool ContainsValue(Guid key) { return Store.Contains(key, ValueItem.Type_Object); }

		/// <summary>The object stored under key, wrapped as a ComObject; null when the key is missing.</summary>
		public ComObject GetValue(Guid key)
		{
			ValueItem item = Store.GetItem(key);
			if (item == null || item.Value == null)
				return null;
			ComObject obj = item.Value as ComObject;
			return obj ?? new ComObject(item.Value);
		}

		public void SetValue(Guid key, ComObject value)
		{
			if (value == null)
			{
				Store.Remove(key);
				return;
			}
			Store.SetItem(new ValueItem(key, ValueItem.Type_Object, value));
		}

		/// <summary>The raw value under key (null when missing).</summary>
		public object GetObject(Guid key)
		{
			ValueItem item = Store.GetItem(key);
			return item == null ? null : item.Value;
		}

		/// <summary>Stores a value with the type id TypeOf gives for it.</summary>
		public void SetObject(Guid key, object value)
		{
			Store.SetItem(new ValueItem(key, value));
		}
		#endregion

		/// <summary>Enumerates the keys, in the order first stored; a snapshot, so the set may change meanwhile.</summary>
		public MedullaEnumeratorGuidClr GetEnumeratorGuid()
		{
			return new MedullaEnumeratorGuidClr(Store.GetKeys());
		}

		/// <summary>Copies every entry of source into this set (nested sets deeply), replacing equal keys.</summary>
		public void Merge(ValueSet source)
		{
			if ((object)source == null)
				return;
			CopyEntries(source.Store, Store);
		}

		/// <summary>A new set with a deep copy of this one's entries.</summary>
		public ValueSetObject Clone()
		{
			ValueSetObject copy = new ValueSetObject();
			copy.Create();
			CopyEntries(Store, copy.Store);
			return copy;
		}

		/// <summary>Wraps this set's storage, so a ValueSetObject made from it shares the values.</summary>
		public ComObject ToComObject()
		{
			return new ComObject(Store);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			// The values belong to the storage, which other handles may still use.
		}

		internal static IValueSet AsValueSet(object value)
		{
			IValueSet vs = value as IValueSet;
			if (vs != null)
			{
				ValueSet handle = vs as ValueSet;
				return (object)handle != null ? handle.Store : vs;
			}
			ComObject obj = value as ComObject;
			return obj == null ? null : obj.GetWrapperObject() as IValueSet;
		}

		private static void CopyEntries(IValueSet from, IValueSet to)
		{
			foreach (Guid key in from.GetKeys())
			{
				ValueItem item = from.GetItem(key);
				if (item == null)
					continue;
				IValueSet nested = item.Type == ValueItem.Type_ValueSet ? AsValueSet(item.Value) : null;
				if (nested != null)
				{
					ValueSetStore copy = new ValueSetStore();
					CopyEntries(nested, copy);
					to.SetItem(new ValueItem(key, ValueItem.Type_ValueSet, copy));
				}
				else
				{
					to.SetItem(item);
				}
			}
		}

		private T GetAs<T>(Guid key, T defaultValue)
		{
			ValueItem item = Store.GetItem(key);
			if (item == null || item.Value == null)
				return defaultValue;
			if (item.Value is T)
				return (T)item.Value;
			if (item.Value is IConvertible)
			{
				try
				{
					return (T)Convert.ChangeType(item.Value, typeof(T), CultureInfo.InvariantCulture);
				}
				catch (FormatException)
				{
				}
				catch (InvalidCastException)
				{
				}
				catch (OverflowException)
				{
				}
			}
			return defaultValue;
		}
	}
}
