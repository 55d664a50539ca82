namespace melveLia.MedullaClr
{
	using System;

	/// <summary>
	/// Value-set data as copied or dropped: a value set whose entries are keyed by module (each
	/// holding that module's data under Medulla.ValueKey_Data), with the data types it holds.
	/// </summary>
	public class ClipboardValueSetData
	{
		private readonly Guid[] mTypes;
		private readonly ValueSet mValues;

		public ClipboardValueSetData(Guid[] types, ValueSet values)
		{
			mTypes = types ?? new Guid[0];
			mValues = values;
		}

		public Guid[] Types
		{
			get { return mTypes; }
		}

		/// <summary>The values (shared, not copied); null when there are none.</summary>
		public ValueSet ToValueSet()
		{
			return mValues;
		}
	}
}
