namespace melveLia.MedullaClr
{
	using System;
	using melveLia.MedullaClr.MediaClr;

	/// <summary>
	/// One entry of a value set: key, type id and value. The type ids name the value kinds a value
	/// set stores and writes out; TypeOf finds the id for a plain value.
	/// </summary>
	public class ValueItem
	{
		public static readonly Guid Type_Bool = new Guid("0842E5F1-383C-4E99-87FF-8A23C483BFE7");
		public static readonly Guid Type_SINT32 = new Guid("43320000-D8F7-409D-8992-6ED70BC2C09B");
		public static readonly Guid Type_SINT64 = new Guid("F29CEBEF-CF38-42C3-9DDD-0BB5BFE8EEDC");
		public static readonly Guid Type_FLOAT32 = new Guid("DC871BB8-58DA-45B5-8901-841FE24B29C8");
		public static readonly Guid Type_FLOAT64 = new Guid("BC38D926-909F-45AD-BB0D-59F68892D1B0");
		public static readonly Guid Type_String = new Guid("6FF716A0-7BE5-4945-8683-D76408A3A5A5");
		public static readonly Guid Type_Guid = new Guid("6A379BFF-28A1-43F3-8D44-A0EC67CB3272");
		public static readonly Guid Type_TimeCode = new Guid("275BA142-370F-4573-843C-4455A2F341EC");
		public static readonly Guid Type_TimeBounds = new Guid("F8991812-8D09-4831-8298-87AC43E779CE");
		public static readonly Guid Type_ValueSet = new Guid("C1B749C5-7006-4874-B4A3-28C5959475F5");
		public static readonly Guid Type_Blob = new Guid("C6550F8D-D3C1-409C-B233-82CFD7BD5CFD");
		/// <summary>Any other object (a ComObject or a plain managed object).</summary>
		public static readonly Guid Type_Object = new Guid("341F4C9A-8F17-467F-BFE3-1B24B6ADF75B");

		private Guid mKey;
		private Guid mType;
		private object mValue;

		public ValueItem(Guid key, object value)
			: this(key, TypeOf(value), value)
		{
		}

		public ValueItem(Guid key, Guid type, object value)
		{
			mKey = key;
			mType = type;
			mValue = value;
		}

		public Guid Key
		{
			get { return mKey; }
		}

		public Guid Type
		{
			get { return mType; }
		}

		public object Value
		{
			get { return mValue; }
		}

		/// <summary>
		/// The type id for a value: the plain kinds by their CLR type, value sets (wrapped or not) as
		/// Type_ValueSet, byte arrays as Type_Blob, anything else as Type_Object.
		/// </summary>
		public static Guid TypeOf(object value)
		{
			if (value is bool) return Type_Bool;
			if (value is int) return Type_SINT32;
			if (value is long) return Type_SINT64;
			if (value is float) return Type_FLOAT32;
			if (value is double) return Type_FLOAT64;
			if (value is string) return Type_String;
			if (value is Guid) return Type_Guid;
			if (value is TimeCode) return Type_TimeCode;
			if (value is TimeBounds) return Type_TimeBounds;
			if (value is IValueSet) return Type_ValueSet;
			if (value is byte[]) return Type_Blob;
			return Type_Object;
		}

		public override string ToString()
		{
			return string.Format("ValueItem[{0} = {1}]", mKey, mValue);
		}
	}
}
