namespace melveLia.MedullaClr.MediaClr
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Runtime.InteropServices;
	using System.Runtime.Serialization.Formatters.Binary;

	/// <summary>
	/// Edits one value of any type. Editors made from one another (the copy constructor, SetObject)
	/// edit the same value; Release detaches an editor to a value of its own. A keyframed value
	/// follows the time: each editor reads and writes it at its own Time.
	/// </summary>
	public class ValueEditor : IValueEditorService, IDisposable
	{
		/// <summary>
		/// The edited value with its type, and the count of its changes; while keyframed, Keys
		/// holds its value at each keyframe's time (seconds).
		/// </summary>
		[Serializable]
		private sealed class ValueCell
		{
			public Guid Type;
			public object Value;
			public uint ModifyCount;
			public SortedList<double, object> Keys;
		}

		private ValueCell mCell;
		private double mTime;
		private uint mTimeCount;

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

		/// <summary>Counts the changes of the value and the moves of Time.</summary>
		public uint ModifyCount
		{
			get { return mCell.ModifyCount + mTimeCount; }
		}

		/// <summary>The time (seconds of the clip) at which a keyframed value is read and written.</summary>
		public double Time
		{
			get { return mTime; }
			set
			{
				if (mTime != value)
				{
					mTime = value;
					mTimeCount++;
				}
			}
		}

		/// <summary>
		/// True while the value follows keyframes. Switched on, the value becomes the keyframe at
		/// Time; switched off, the value at Time holds for all times.
		/// </summary>
		protected bool Keyframed
		{
			get { return mCell.Keys != null; }
			set
			{
				ValueCell c = mCell;
				lock (c)
				{
					if (value == (c.Keys != null))
						return;
					if (value)
					{
						c.Keys = new SortedList<double, object>();
						if (c.Value != null)
							c.Keys[mTime] = c.Value;
					}
					else
					{
						c.Value = ValueAt(c.Keys, mTime) ?? c.Value;
						c.Keys = null;
					}
					c.ModifyCount++;
				}
			}
		}

		public bool Contains(Guid valueType)
		{
			ValueCell c = mCell;
			return c.Value != null && c.Type == valueType;
		}

		public object GetValue(Guid valueType)
		{
			return GetValueAt(valueType, mTime);
		}

		/// <summary>The edited value at a time (seconds of the clip) when it is of the type, else null.</summary>
		public object GetValueAt(Guid valueType, double seconds)
		{
			ValueCell c = mCell;
			lock (c)
				return c.Type != valueType ? null : (c.Keys == null) ? c.Value : ValueAt(c.Keys, seconds);
		}

		/// <summary>Sets the edited value and its type; a keyframed value gets the keyframe at Time.</summary>
		public void SetValue(Guid valueType, object value)
		{
			ValueCell c = mCell;
			lock (c)
			{
				c.Type = valueType;
				c.Value = value;
				if (c.Keys != null)
					c.Keys[mTime] = value;
				c.ModifyCount++;
			}
		}

		/// <summary>
		/// The value of keyframes at a time: before the first and after the last the nearest one;
		/// between two, numbers, colours and vectors blend linearly, other values hold the earlier.
		/// </summary>
		private static object ValueAt(SortedList<double, object> keys, double seconds)
		{
			int i = 0;
			while (i < keys.Count && keys.Keys[i] <= seconds)
				i++;
			if (i == 0 || i == keys.Count)
				return (keys.Count == 0) ? null : keys.Values[Math.Max(0, i - 1)];
			object a = keys.Values[i - 1], b = keys.Values[i];
			float f = (float)((seconds - keys.Keys[i - 1]) / (keys.Keys[i] - keys.Keys[i - 1]));
			if (a is float && b is float)
				return (float)a + ((float)b - (float)a) * f;
			if (a is double && b is double)
				return (double)a + ((double)b - (double)a) * f;
			if (a is RGBA32f && b is RGBA32f)
			{
				RGBA32f p = (RGBA32f)a, q = (RGBA32f)b;
				return new RGBA32f(p.R + (q.R - p.R) * f, p.G + (q.G - p.G) * f, p.B + (q.B - p.B) * f, p.A + (q.A - p.A) * f);
			}
			if (a is Vector3D32f && b is Vector3D32f)
			{
				Vector3D32f p = (Vector3D32f)a, q = (Vector3D32f)b;
				return new Vector3D32f(p.X + (q.X - p.X) * f, p.Y + (q.Y - p.Y) * f, p.Z + (q.Z - p.Z) * f);
			}
			return a;
		}

		/// <summary>The values of the editors (each with its type and keyframes) as bytes to keep in a file.</summary>
		public static byte[] SaveValues(params ValueEditor[] editors)
		{
			using (MemoryStream stream = new MemoryStream())
			{
				new BinaryFormatter().Serialize(stream, Array.ConvertAll(editors, e => e.mCell));
				return stream.ToArray();
			}
		}

		/// <summary>Gives the editors the values SaveValues kept, in the same order.</summary>
		public static void LoadValues(byte[] data, params ValueEditor[] editors)
		{
			ValueCell[] saved = (ValueCell[])new BinaryFormatter().Deserialize(new MemoryStream(data));
			for (int i = 0; i < saved.Length && i < editors.Length; i++)
			{
				ValueCell c = editors[i].mCell;
				lock (c)
				{
					c.Type = saved[i].Type;
					c.Value = saved[i].Value;
					c.Keys = saved[i].Keys;
					c.ModifyCount++;
				}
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
