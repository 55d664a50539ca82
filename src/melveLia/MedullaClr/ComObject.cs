namespace melveLia.MedullaClr
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Holds a reference on an object of the media engine or of the value-set framework (a media, a
	/// decoder, a frame, a value set, a serialised preset). Release drops the reference, and for a
	/// COM object also its reference count.
	/// </summary>
	public class ComObject : IDisposable
	{
		private object mObject;

		public ComObject(object obj)
		{
			if (obj == null)
				throw new ArgumentNullException("obj");
			mObject = obj;
		}

		/// <summary>
		/// Wraps an object for the interface iid. A COM object must offer that interface; a null
		/// object gives null.
		/// </summary>
		public static ComObject FromIUnknown(object unknown, Guid iid)
		{
			if (unknown == null)
				return null;
			if (Marshal.IsComObject(unknown) && iid != Guid.Empty)
			{
				IntPtr punk = Marshal.GetIUnknownForObject(unknown);
				try
				{
					IntPtr pitf;
					Guid id = iid;
					if (Marshal.QueryInterface(punk, ref id, out pitf) != 0)
						throw new InvalidCastException("The object does not offer interface " + iid + ".");
					Marshal.Release(pitf);
				}
				finally
				{
					Marshal.Release(punk);
				}
			}
			return new ComObject(unknown);
		}

		/// <summary>The wrapped object; null once released.</summary>
		public object GetWrapperObject()
		{
			return mObject;
		}

		public bool IsReleased
		{
			get { return mObject == null; }
		}

		public void Release()
		{
			object obj = mObject;
			mObject = null;
			if (obj != null && Marshal.IsComObject(obj))
				Marshal.ReleaseComObject(obj);
		}

		public void Dispose()
		{
			Release();
		}

		public override string ToString()
		{
			return "ComObject[" + (mObject == null ? "released" : mObject.GetType().Name) + "]";
		}
	}
}
