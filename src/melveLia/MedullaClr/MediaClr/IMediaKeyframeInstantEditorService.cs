namespace melveLia.MedullaClr.MediaClr
{
	/// <summary>
	/// Edits a parameter at the current instant of the time line: a control reads and writes it,
	/// and watches ModifyCount to see changes made elsewhere.
	/// </summary>
	public interface IMediaKeyframeInstantEditorService
	{
		/// <summary>Counts the changes of the edited value and of TimeInvariant.</summary>
		uint ModifyCount { get; }

		/// <summary>True when the value holds for the whole time line instead of keyframes.</summary>
		bool TimeInvariant { get; set; }
	}
}
