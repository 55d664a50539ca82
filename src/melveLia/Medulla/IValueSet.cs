namespace melveLia.Medulla
{
	/// <summary>
	/// The native value-set interface as native code holds it (by pointer). Managed code reaches a
	/// value set through melveLia.MedullaClr.IValueSet.
	/// </summary>
	public struct IValueSet
	{
	}
}
