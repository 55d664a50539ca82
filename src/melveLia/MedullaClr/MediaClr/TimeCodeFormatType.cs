namespace melveLia.MedullaClr.MediaClr {
	/// <summary>
	/// How time codes are shown as SMPTE text. Unspecified follows the media: NTSC rates
	/// (29.97, 59.94) count drop-frame, like SmpteDropped; SmpteNonDropped never drops.
	/// </summary>
	public enum TimeCodeFormatType {
		Unspecified = 0,
		SmpteDropped = 1,
		SmpteNonDropped = 2,
	}
}
