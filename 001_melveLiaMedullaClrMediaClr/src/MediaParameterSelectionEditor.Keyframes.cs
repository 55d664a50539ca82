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

		private unsafe melveLia.Medulla.Media.IMediaKeyframeInstantEditor* ValidateInstantEditor()
		{
			if (InstantEditor == null)
				InstantEditor = melveLia.Medulla.Media.IMediaKeyframeInstantEditor.Create();
			return InstantEditor;
		}

		public unsafe bool TimeInvariant
		{
			get { return InstantEditor != null && InstantEditor->TimeInvariant != 0; }
			set
			{
				melveLia.Medulla.Media.IMediaKeyframeInstantEditor* ie = ValidateInstantEditor();
				int v = value ? 1 : 0;
				if (ie->TimeInvariant != v)
				{
					ie->TimeInvariant = v;
					ie->ModifyCount++;
					Touch();
				}
			}
		}
	}
}
