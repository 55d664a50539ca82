namespace melveLia.MedullaClr.MediaClr.FormControls
{
	/// <summary>
	/// How many clips of a MediaBinListViewControl the user can select at once.
	/// </summary>
	public enum MediaBinListViewSelecting
	{
		Single,
		Multiple
	}
}
