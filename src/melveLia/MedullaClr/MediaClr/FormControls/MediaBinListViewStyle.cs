namespace melveLia.MedullaClr.MediaClr.FormControls
{
	/// <summary>
	/// How a MediaBinListViewControl lists the clips: one row a clip with its details and a small
	/// thumbnail, or a large thumbnail a clip.
	/// </summary>
	public enum MediaBinListViewStyle
	{
		Details,
		Thumbnails
	}
}
