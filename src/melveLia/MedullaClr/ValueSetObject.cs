namespace melveLia.MedullaClr
{
	using System;

	/// <summary>
	/// A value set the caller creates (new + Create) or attaches to an existing set: one wrapped in a
	/// ComObject (ToComObject of a set, or an engine's IValueSet) or any IValueSet.
	/// </summary>
	public class ValueSetObject : ValueSet
	{
		public ValueSetObject()
		{
		}

		public ValueSetObject(IValueSet values)
			: base(AsValueSet(values))
		{
		}

		/// <summary>Attaches to the set the object wraps; a null object gives a new, empty set.</summary>
		public ValueSetObject(ComObject values)
		{
			if (values != null)
			{
				IValueSet store = AsValueSet(values);
				if (store == null)
					throw new ArgumentException("The object holds no value set.", "values");
				Store = store;
			}
		}
	}
}
