using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.MedullaClr.MediaClr.KryptonEx {
	/// <summary>
	/// A control that edits one keyframed effect parameter: it is bound to the parameter's editor
	/// service and to the media time that selects the keyframe, and shows the value again on
	/// Update.
	/// </summary>
	public interface IInstantKeyframeControl {
		IMediaKeyframeInstantEditorService InstantEditorService { get; set; }
		MediaPropertyComponent MediaProperty { get; set; }
		bool Enabled { get; set; }
		void Update();
		void Update(bool force);
	}
}
