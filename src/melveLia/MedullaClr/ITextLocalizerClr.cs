namespace melveLia.MedullaClr
{
	using System;

	/// <summary>Texts by id that the program hands to the effects to show in the user's language.</summary>
	public interface ITextLocalizerClr
	{
		bool Contains(Guid id);

		string GetText(Guid id);

		Guid[] IDs { get; }
	}
}
