namespace melveLia.MedullaClr.MediaClr.KryptonEx {
	/// <summary>
	/// Collects the state changes of the instant keyframe elements registered with it. An element
	/// calls TouchState when its neutral state changes; the manager counts the changes, so a
	/// container can tell by ModifyCount whether its children changed since it last looked.
	/// </summary>
	public interface IInstantManager {
		uint ModifyCount { get; }
		void TouchState();
	}
}
