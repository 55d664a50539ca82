// Stand-in for the native media engine's transcoder process (created under the ProgId
// "melveLia.Medulla.Media.MediaTranscoder"). It decodes the source's frames with MediaSource and
// writes them through an ffmpeg pipe (VideoFrameWriter), or with System.Drawing for an image target;
// the audio of the cut is taken from the source file by ffmpeg.

using System;
using System.Drawing;
using melveLia.MedullaClr.MediaClr;

namespace melveLia.Medulla.Media
{
	public class MediaTranscodeProcess : IDisposable
	{
		public string SourcePath;
		public string TargetPath;
		/// <summary>Cut in and cut out in seconds from the source's start; negative: not set.</summary>
		public double CutInTime = -1, CutOutTime = -1;
		public bool VideoEnabled = true, AudioEnabled = true;
		public Guid VideoCodec, AudioCodec, VideoFormat, EncodeProfile;
		/// <summary>Size of the written frames; empty: the source's size.</summary>
		public Size PixelSize;

		volatile bool mAbort;
		public long FramesDone { get; private set; }
		public long FramesTotal { get; private set; }

		public void Abort()
		{
			mAbort = true;
		}

		internal static string VideoEncoder(Guid codec)
		{
			if (codec == Guid.Empty || codec == MediaParam.MediaCodec_EncVideo) return null;
			if (codec == MediaParam.MediaCodec_H264) return "libx264";
			if (codec == MediaParam.MediaCodec_H265) return "libx265";
			if (codec == MediaParam.MediaCodec_MJPEG) return "mjpeg";
			if (codec == MediaParam.MediaCodec_PRORES) return "prores_ks";
			throw new NotSupportedException("Video codec " + codec + " is not available");
		}

		internal static string AudioEncoder(Guid codec)
		{
			if (codec == Guid.Empty || codec == MediaParam.MediaCodec_EncAudio) return null;
			if (codec == MediaParam.MediaCodec_AAC) return "aac";
			if (codec == MediaParam.MediaCodec_PCM16LE) return "pcm_s16le";
			if (codec == MediaParam.MediaCodec_AC3) return "ac3";
			if (codec == MediaParam.MediaCodec_ALAC) return "alac";
			throw new NotSupportedException("Audio codec " + codec + " is not available");
		}

		static System.Collections.Generic.HashSet<string> mEncoders;

		/// <summary>Whether ffmpeg here has an encoder for the codec (a MediaParam.MediaCodec_* id).</summary>
		public static bool EncoderAvailable(Guid codec)
		{
			string name;
			try {
				name = VideoEncoder(codec);
			}
			catch (NotSupportedException) {
				try {
					name = AudioEncoder(codec);
				}
				catch (NotSupportedException) {
					return false;
				}
			}
			if (name == null || !FFmpegTool.Available)
				return false;
			if (mEncoders == null) {
				var set = new System.Collections.Generic.HashSet<string>();
				// lines like " V....D libx264   libx264 H.264 / AVC ..."
				foreach (string line in FFmpegTool.Run(FFmpegTool.FFmpegPath, "-hide_banner -encoders").Split('\n')) {
					string[] parts = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
					if (parts.Length >= 2 && parts[0].Length == 6)
						set.Add(parts[1]);
				}
				mEncoders = set;
			}
			return mEncoders.Contains(name);
		}

		static string PixelFormat(Guid format)
		{
			if (format == MediaParam.MediaFormat_YUV420P) return "yuv420p";
			if (format == MediaParam.MediaFormat_YUYV422) return "yuyv422";
			if (format == MediaParam.MediaFormat_UYVY422) return "uyvy422";
			if (format == MediaParam.MediaFormat_VUY444) return "yuv444p";
			if (format == MediaParam.MediaFormat_Gray_UNIT8) return "gray";
			return null;
		}

		internal string VideoOptions(string encoder)
		{
			string pix = PixelFormat(VideoFormat);
			// quality by the profile: low, medium (also when not set), high
			int level = EncodeProfile == MediaParam.MediaObjectValue_EncodeProfile_NormalLow ? 0
				: EncodeProfile == MediaParam.MediaObjectValue_EncodeProfile_NormalHigh ? 2 : 1;
			switch (encoder) {
				case "libx264":
				case "libx265":
					return "-pix_fmt " + (pix ?? "yuv420p") + " -crf " + new[] { 28, 23, 18 }[level];
				case "mjpeg":
					return "-pix_fmt yuvj422p -q:v " + new[] { 10, 5, 2 }[level];
				case "prores_ks":
					return "-pix_fmt yuv422p10le -profile:v " + new[] { 0, 2, 3 }[level];
				default:
					return pix != null ? "-pix_fmt " + pix : null;
			}
		}

		/// <summary>Converts the whole cut; throws when reading or writing fails or when aborted.</summary>
		public void Run()
		{
			mAbort = false;
			using (MediaSource src = MediaSource.Open(SourcePath)) {
				SourceStreamInfo v = src.Video;
				if (v == null || !VideoEnabled)
					throw new NotSupportedException("Only targets with video are written");
				if (v.RateNum <= 0)
					throw new NotSupportedException("The source has no frame rate");
				double rate = (double)v.RateNum / v.RateDen;
				long first = CutInTime >= 0 ? (long)Math.Floor(CutInTime * rate + 1e-6) : 0;
				long end = CutOutTime >= 0 ? (long)Math.Floor(CutOutTime * rate + 1e-6) : v.FrameCount;
				end = Math.Min(end, v.FrameCount);
				if (end <= first)
					throw new ArgumentException("The cut holds no frame");
				FramesTotal = end - first;
				Size size = PixelSize.IsEmpty ? new Size(v.Width, v.Height) : PixelSize;
				string encoder = VideoEncoder(VideoCodec);
				bool audio = AudioEnabled && src.Audio != null && VideoFrameWriter.ImageFormatOf(TargetPath) == null;
				using (var reader = new VideoFrameReader(src))
				using (var writer = new VideoFrameWriter(TargetPath, size, v.RateNum, v.RateDen, encoder, VideoOptions(encoder),
					audio ? SourcePath : null, first / rate, audio ? AudioEncoder(AudioCodec) : null)) {
					for (long n = first; n < end; n++) {
						if (mAbort) {
							writer.Abort();
							throw new OperationCanceledException("Transcoding aborted");
						}
						byte[] frame = reader.ReadFrame(n, size);
						if (frame == null)
							break;
						writer.WriteFrame(frame);
						FramesDone++;
					}
					writer.Close();
				}
			}
		}

		public void Dispose()
		{
			Abort();
		}
	}
}
