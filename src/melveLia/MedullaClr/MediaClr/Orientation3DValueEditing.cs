namespace melveLia.MedullaClr.MediaClr
{
	/// <summary>
	/// Reading and writing an Orientation3D through a value editor, where it is kept under the type
	/// MediaParam.ValueType_Orientation3D (see Orientation3D.Contains).
	/// </summary>
	public static class Orientation3DValueEditing
	{
		/// <summary>Takes the editor's orientation; leaves o as it is when the editor holds none.</summary>
		public static void ReadFrom(ref this Orientation3D o, IValueEditorService s)
		{
			object value = s == null ? null : s.GetValue(MediaParam.ValueType_Orientation3D);
			if (value is Orientation3D)
				o = (Orientation3D)value;
		}

		public static void WriteTo(this Orientation3D o, IValueEditorService s)
		{
			if (s != null)
				s.SetValue(MediaParam.ValueType_Orientation3D, o);
		}
	}
}
