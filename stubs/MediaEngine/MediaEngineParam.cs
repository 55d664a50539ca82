// Stand-in for the native media engine's value keys: the keys under which its media, stream and
// frame objects report size, rate, duration, format and so on in their value sets (the keys the
// engine shares with the managed code are in the program's MediaParam; these are the others it uses).

using System;

namespace melveLia.MedullaClr.MediaClr
{
	public static class MediaEngineParam
	{
		/// <summary>System.Drawing.Size: pixel size of a video stream or frame.</summary>
		public static readonly Guid Size = new Guid("5B0C3E0A-6A35-4C1E-9F0B-3F4E2C7A1D01");
		/// <summary>Rational: frames a second of a video stream or frame.</summary>
		public static readonly Guid FrameRate = new Guid("5B0C3E0A-6A35-4C1E-9F0B-3F4E2C7A1D02");
		/// <summary>TimeCode: length of a stream or media (on the frame grid of a video stream).</summary>
		public static readonly Guid Duration = new Guid("5B0C3E0A-6A35-4C1E-9F0B-3F4E2C7A1D03");
		/// <summary>TimeCode: time of a stream's first frame.</summary>
		public static readonly Guid TimeCodeOrigin = new Guid("5B0C3E0A-6A35-4C1E-9F0B-3F4E2C7A1D04");
		/// <summary>Rational: width/height of one pixel.</summary>
		public static readonly Guid PixelAspectRatio = new Guid("5B0C3E0A-6A35-4C1E-9F0B-3F4E2C7A1D05");
		/// <summary>Guid: pixel format (MediaParam.MediaFormat_*) or audio codec (MediaParam.MediaCodec_*).</summary>
		public static readonly Guid MediaFormat = new Guid("5B0C3E0A-6A35-4C1E-9F0B-3F4E2C7A1D06");
		/// <summary>String: the codec's name.</summary>
		public static readonly Guid CodecName = new Guid("5B0C3E0A-6A35-4C1E-9F0B-3F4E2C7A1D07");
		/// <summary>Bool: the frames do not follow a fixed rate.</summary>
		public static readonly Guid VariableRate = new Guid("5B0C3E0A-6A35-4C1E-9F0B-3F4E2C7A1D08");
		/// <summary>Bool: interlaced frames.</summary>
		public static readonly Guid Interlaced = new Guid("5B0C3E0A-6A35-4C1E-9F0B-3F4E2C7A1D09");
		/// <summary>Bool: the top field comes first.</summary>
		public static readonly Guid TopFieldFirst = new Guid("5B0C3E0A-6A35-4C1E-9F0B-3F4E2C7A1D0A");
		/// <summary>Rational: samples a second of an audio stream.</summary>
		public static readonly Guid SampleRate = new Guid("5B0C3E0A-6A35-4C1E-9F0B-3F4E2C7A1D0B");
		/// <summary>Int: channels of an audio stream.</summary>
		public static readonly Guid Channels = new Guid("5B0C3E0A-6A35-4C1E-9F0B-3F4E2C7A1D0C");
		/// <summary>TimeCode: time of a frame.</summary>
		public static readonly Guid TimeCode = new Guid("5B0C3E0A-6A35-4C1E-9F0B-3F4E2C7A1D0D");
		/// <summary>System.Drawing.SizeF: size of a frame in display units (pixel aspect applied).</summary>
		public static readonly Guid VirtualSize = new Guid("5B0C3E0A-6A35-4C1E-9F0B-3F4E2C7A1D0E");
		/// <summary>System.Drawing.Rectangle: the part of a frame that holds picture.</summary>
		public static readonly Guid ROI = new Guid("5B0C3E0A-6A35-4C1E-9F0B-3F4E2C7A1D0F");
		/// <summary>Long: number of frames of a video stream.</summary>
		public static readonly Guid FrameCount = new Guid("5B0C3E0A-6A35-4C1E-9F0B-3F4E2C7A1D10");
		/// <summary>String: the reader's name for the file's format.</summary>
		public static readonly Guid ContainerName = new Guid("5B0C3E0A-6A35-4C1E-9F0B-3F4E2C7A1D11");
	}
}
