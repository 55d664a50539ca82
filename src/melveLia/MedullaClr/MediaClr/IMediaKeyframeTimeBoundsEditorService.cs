namespace melveLia.MedullaClr.MediaClr
{
	/// <summary>
	/// Edits a parameter's keyframes within a range of the time line. No caller uses a member of
	/// its own yet; a parameter selection editor offers it beside IMediaKeyframeInstantEditorService.
	/// </summary>
	public interface IMediaKeyframeTimeBoundsEditorService
	{
	}
}
