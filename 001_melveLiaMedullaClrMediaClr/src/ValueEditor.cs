namespace melveLia.MedullaClr.MediaClr
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Edits one value of any type. Editors made from one another (the copy constructor, SetObject)
	/// edit the same value; Release detaches an editor to a value of its own.
	/// </summary>
	public class ValueEditor : IValueEditorService, IDisposable
	{
		/// <summary>The edited value with its type, and the count of its changes.</summary>
		private sealed class ValueCell
		{
			public Guid Type;
			public object Value;
			public uint ModifyCount;
		}

		private ValueCell mCell;

		public ValueEditor()
		{
			mCell = new ValueCell();
		}

		/// <summary>An editor of the same value as source (a new value when source is null).</summary>
		public ValueEditor(ValueEditor source)
		{
			mCell = source == null ? new ValueCell() : source.mCell;
		}

		/// <summary>
		/// Attaches the editor to the value of the editor behind obj (a GCHandle of a ValueEditor);
		/// IntPtr.Zero detaches it.
		/// </summary>
		public void SetObject(IntPtr obj)
		{
			if (obj == IntPtr.Zero)
			{
				Release();
				return;
			}
			ValueEditor source = GCHandle.FromIntPtr(obj).Target as ValueEditor;
			if (source == null)
				throw new ArgumentException("The object is no value editor.", "obj");
			mCell = source.mCell;
		}

		/// <summary>Detaches the editor: from now on it edits an empty value of its own.</summary>
		public void Release()
		{
			mCell = new ValueCell();
		}

		public uint ModifyCount
		{
			get { return mCell.ModifyCount; }
		}

		/// <summary>Counts a change that is not a change of the value (e.g. of how it is keyed).</summary>
		protected void Touch()
		{
			lock (mCell)
				mCell.ModifyCount++;
		}

		public bool Contains(Guid valueType)
		{
			ValueCell c = mCell;
			return c.Value != null && c.Type == valueType;
		}

		public object GetValue(Guid valueType)
		{
			ValueCell c = mCell;
			lock (c)
				return c.Type == valueType ? c.Value : null;
		}

		public void SetValue(Guid valueType, object value)
		{
			ValueCell c = mCell;
			lock (c)
			{
				c.Type = valueType;
				c.Value = value;
				c.ModifyCount++;
			}
		}

		private T Get<T>(Guid valueType, T defaultValue)
		{
			object value = GetValue(valueType);
			return value is T ? (T)value : defaultValue;
		}

		public bool ContainsGuid() { return Contains(ValueItem.Type_Guid); }
		public Guid GetGuid() { return Get(ValueItem.Type_Guid, Guid.Empty); }
		public void SetGuid(Guid value) { SetValue(ValueItem.Type_Guid, value); }

		public bool ContainsFLOAT32() { return Contains(ValueItem.Type_FLOAT32); }
		public float GetFLOAT32() { return Get(ValueItem.Type_FLOAT32, 0f); }
		public void SetFLOAT32(float value) { SetValue(ValueItem.Type_FLOAT32, value); }

		public bool ContainsFLOAT64() { return Contains(ValueItem.Type_FLOAT64); }
		public double GetFLOAT64() { return Get(ValueItem.Type_FLOAT64, 0.0); }
		public void SetFLOAT64(double value) { SetValue(ValueItem.Type_FLOAT64, value); }

		public bool ContainsString() { return Contains(ValueItem.Type_String); }
		public string GetString() { return Get<string>(ValueItem.Type_String, null); }
		public void SetString(string value) { SetValue(ValueItem.Type_String, value ?? string.Empty); }

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
				Release();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
