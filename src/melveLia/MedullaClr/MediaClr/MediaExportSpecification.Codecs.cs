namespace melveLia.MedullaClr.MediaClr
{
	using melveLia.Medulla.Media;

	/// <summary>Which encoders the media engine offers for an export.</summary>
	public partial class MediaExportSpecification
	{
		/// <summary>Asks the engine once for each encoder; later calls keep the answers.</summary>
		private static void ValidateCodecInfos()
		{
			if (HasCodecInfos)
				return;
			mEncCodecIntel420_Availabale = MediaTranscodeProcess.EncoderAvailable(MediaParam.MediaCodec_Intel420);
			mEncCodecCanopusHQ_Availabale = MediaTranscodeProcess.EncoderAvailable(MediaParam.MediaCodec_CanopusHQ);
			mEncCodecCanopusHQX_Availabale = MediaTranscodeProcess.EncoderAvailable(MediaParam.MediaCodec_CanopusHQX);
			mEncCodecH265_Availabale = MediaTranscodeProcess.EncoderAvailable(MediaParam.MediaCodec_H265);
			mEncCodecProRes_Availabale = MediaTranscodeProcess.EncoderAvailable(MediaParam.MediaCodec_PRORES);
			mEncCodecALAC_Availabale = MediaTranscodeProcess.EncoderAvailable(MediaParam.MediaCodec_ALAC);
			mEncCodecAC3_Availabale = MediaTranscodeProcess.EncoderAvailable(MediaParam.MediaCodec_AC3);
			HasCodecInfos = true;
		}
	}
}
