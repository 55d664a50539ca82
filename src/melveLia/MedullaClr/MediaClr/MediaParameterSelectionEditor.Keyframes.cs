namespace melveLia.MedullaClr.MediaClr
{
	/// <summary>The keyframe side of a parameter selection editor: its instant and time bounds editors.</summary>
	public partial class MediaParameterSelectionEditor
	{
		private unsafe void InternalRelease()
		{
			if (InstantEditor != null)
			{
				melveLia.Medulla.Media.IMediaKeyframeInstantEditor.Release(InstantEditor);
				InstantEditor = null;
			}
			if (TimeBoundsEditor != null)
			{
				melveLia.Medulla.Media.IMediaKeyframeTimeBoundsEditor.Release(TimeBoundsEditor);
				TimeBoundsEditor = null;
			}
		}

		/// <summary>True while the value holds for all times; false while it follows its keyframes.</summary>
		public bool TimeInvariant
		{
			get { return !Keyframed; }
			set { Keyframed = !value; }
		}
	}
}
