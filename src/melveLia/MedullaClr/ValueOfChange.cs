namespace melveLia.MedullaClr
{
	/// <summary>Which value a setting takes when the thing it belongs to changes.</summary>
	public enum ValueOfChange
	{
		/// <summary>The value the user last selected.</summary>
		AsLastSelected,
	}
}
