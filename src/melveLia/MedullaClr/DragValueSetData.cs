namespace melveLia.MedullaClr
{
	using System;
	using System.Windows.Forms;

	/// <summary>
	/// A value set dragged within the program (e.g. an effect preset from the preset tree onto the
	/// viewer), with the data types it holds, first the main one. It travels in the drag's data
	/// object under its own type name.
	/// </summary>
	public class DragValueSetData
	{
		private readonly Guid[] mTypes;
		private readonly ValueSet mValues;

		public DragValueSetData(Guid[] types, ValueSet values)
		{
			mTypes = types ?? new Guid[0];
			mValues = values;
		}

		/// <summary>The data types, the main one first.</summary>
		public Guid[] Types
		{
			get { return mTypes; }
		}

		/// <summary>The dragged data from a drag's data object, or null when it holds none.</summary>
		public static DragValueSetData From(IDataObject data)
		{
			if (data == null || !data.GetDataPresent(typeof(DragValueSetData)))
				return null;
			return data.GetData(typeof(DragValueSetData)) as DragValueSetData;
		}

		/// <summary>A data object to start a drag with (DoDragDrop).</summary>
		public DataObject ToDataObject()
		{
			DataObject obj = new DataObject();
			obj.SetData(typeof(DragValueSetData), this);
			return obj;
		}

		/// <summary>A copy of the dragged values, as the clipboard keeps them.</summary>
		public ClipboardValueSetData CreateClipboardData()
		{
			ValueSetObject copy;
			if ((object)mValues == null)
			{
				copy = new ValueSetObject();
				copy.Create();
			}
			else
			{
				copy = mValues.Clone();
			}
			return new ClipboardValueSetData(mTypes, copy);
		}
	}
}
