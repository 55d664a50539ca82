namespace melveLia.MedullaClr.MediaClr
{
	/// <summary>The lock on a display frame, taken before its pixels are read.</summary>
	public partial class SuperDisplayVidFrame
	{
		/// <summary>Locks the frame once (until Unlock or Close); false when there is no frame or no pixels.</summary>
		private unsafe bool Lock()
		{
			if (mFrame == null)
				return false;
			if (mObjectLock == null)
				mObjectLock = melveLia.Medulla.Media.MediaFrameObjectLock.Create(mFrame);
			return melveLia.Medulla.Media.MediaFrameObjectLock.Lock(mObjectLock);
		}

		private unsafe void Unlock()
		{
			if (mObjectLock != null)
			{
				melveLia.Medulla.Media.MediaFrameObjectLock.Release(mObjectLock);
				mObjectLock = null;
			}
		}
	}
}
