namespace melveLia.pSystemClr
{
	/// <summary>
	/// A yes/no state that may also be unknown (Null), e.g. the combined state of several controls.
	/// Yes and No name True and False; NotNot names False too.
	/// </summary>
	public enum TripleBoolean
	{
		Null = -1,
		False = 0,
		True = 1,
		No = False,
		Yes = True,
		NotNot = False,
	}
}
