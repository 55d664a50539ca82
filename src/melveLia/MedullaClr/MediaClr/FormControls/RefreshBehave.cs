namespace melveLia.MedullaClr.MediaClr.FormControls
{
	/// <summary>
	/// How a view refreshes its display frame: painted at once when asked, or fetched by its
	/// refresh timer and painted afterwards.
	/// </summary>
	public enum RefreshBehave
	{
		Synchronous,
		Asynchronous
	}
}
