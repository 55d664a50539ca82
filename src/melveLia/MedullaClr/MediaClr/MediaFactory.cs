/*
 * Plain data types that describe media for callers to fill in and pass on: how to open a file
 * (path, optional encryption type and key, extra property items), each video and audio stream, a
 * single video frame, display frame sizing, and a spherical capture range. Apart from
 * constructors, they only add text formatting and field-by-field equality checks.
 */
using System;
using melveLia;
using melveLia.MedullaClr;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace melveLia.MedullaClr.MediaClr
{
using System.Drawing;

public struct DisplayFrameParams
{
	/// <summary>
	/// Nothing here initializes this field, so it starts with every member zero: empty sizes, empty
	/// bounds and a FrameScale of 0.
	/// </summary>
	static public DisplayFrameParams Empty;
	public DisplayFrameParams(Size pixSize, float frameScale)
	{ 
		this.PixelSize = pixSize;
		this.VirtualSize = SizeF.Empty;
		this.Bounds = Rectangle.Empty;
		this.FrameScale = frameScale;
	}
	/// <summary>
	/// Chaining to this() leaves FrameScale at 0, and PixelSize is copied from the bounds: bounds
	/// at (10,20) sized 640x480 give PixelSize 640x480.
	/// </summary>
	public DisplayFrameParams(SizeF virtSize, Rectangle bounds) : this()
	{ 
		this.PixelSize = bounds.Size;
		this.VirtualSize = virtSize;
		this.Bounds = bounds;
	}
	public DisplayFrameParams(Size pixSize, SizeF virtSize, Rectangle bounds, float frameScale)
	{ 
		this.PixelSize = pixSize;
		this.VirtualSize = virtSize;
		this.Bounds = bounds;
		this.FrameScale = frameScale;
	}

	public Size PixelSize;
	public SizeF VirtualSize;
	public Rectangle Bounds;
	public float FrameScale;
}

////////////////////////////////////////////////////////////////////////
public struct SphericalVideoCaptureMetric
{
	public float Longitude;
	public float Latitude;

	/// <summary>
	/// A new value is returned on each call, set to 2π (about 6.283) longitude and π (about 3.142)
	/// latitude.
	/// </summary>
	public static SphericalVideoCaptureMetric Default { get {
		return new SphericalVideoCaptureMetric {
			Longitude = (float)(Math.PI * 2.0),
			Latitude = (float)Math.PI,
		};
	} }

    /// <summary>
    /// Both components are compared as exact floats, so values that differ only by rounding are
    /// unequal.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public static bool operator == (SphericalVideoCaptureMetric a, SphericalVideoCaptureMetric b)
	{ return a.Latitude == b.Latitude && a.Longitude == b.Longitude; }
    [return: MarshalAs(UnmanagedType.U1)]
    public static bool operator != (SphericalVideoCaptureMetric a, SphericalVideoCaptureMetric b)
	{ return a.Latitude != b.Latitude || a.Longitude != b.Longitude; }
}

[DebuggerDisplay("FileName:{FileName}")]
public struct OpenMediaParam
{
	public string FileName;
	//
	public Guid CryptType;
	public string CryptKey;
	//
	public ValueItem[] Properties;

	/// <summary>
	/// Chaining to this() leaves CryptType as Guid.Empty and CryptKey and Properties as null.
	/// </summary>
	public OpenMediaParam(string path) : this()
	{ FileName = path; }
	public OpenMediaParam(string path, Guid cryptType, string cryptKey) : this()
	{ FileName = path; CryptType = cryptType; CryptKey = cryptKey; }
	/// <summary>
	/// This constructor assigns every field itself, so it needs no chaining to this().
	/// </summary>
	public OpenMediaParam(string path, Guid cryptType, string cryptKey, ValueItem[] props)
	{ FileName = path; CryptType = cryptType; CryptKey = cryptKey; Properties = props; }
}

[DebuggerDisplay("Size: {Size} Rate: {FrameRate.Rate} Duration:{Duration.Time} PAR: {PixelAspectRatio.Rate}")]
public class VideoStreamInfo
{
	public Size Size;
	//
	public TimeCode TimeCodeOrigin;
	public TimeCode Duration;
	public Rational FrameRate;
	public Rational PixelAspectRatio;
	public Guid MediaFormat;
	public Guid FramePacking;
	public Guid CameraType;
	public string CodecName;
	public SphericalVideoCaptureMetric SVCM;
	public float IPD;
	public bool VariableRate;
	public bool Interlaced;
	public bool TopFieldFirst;

	/// <summary>
	/// IPD starts at 0.07 and SVCM at its Default, while codec, format and flag fields stay null,
	/// empty or false.
	/// </summary>
	public VideoStreamInfo()
	{
		Size.Width = Size.Height = 0;
		IPD = 0.07f;
		TimeCodeOrigin = TimeCode.Ntsc2997Frame0;
		SVCM = SphericalVideoCaptureMetric.Default;
	}

	public override string ToString()
	{
		// Duration and frame rate are rounded to two decimals: a rate of 29.97003 prints as 29.97.
		return string.Format("Size: {0}x{1} Duration: {2:0.00} FrameRate: {3:0.00}",
			Size.Width, Size.Height, Duration.Time, FrameRate.Rate);
	}

    [return: MarshalAs(UnmanagedType.U1)]
    public bool Equals(VideoStreamInfo r)
	{
		// Only size, duration, frame rate, variable-rate flag, pixel aspect ratio, media format
		// and field order are compared, and a null argument gives false. Infos that differ only in
		// codec name, time code origin, frame packing, camera type, SVCM or IPD count as equal.
		return r == null ? false
			: Size != r.Size ? false
			: Duration != r.Duration ? false
			: FrameRate != r.FrameRate ? false
			: VariableRate != r.VariableRate ? false
			: PixelAspectRatio != r.PixelAspectRatio ? false
			: MediaFormat != r.MediaFormat ? false
			: Interlaced != r.Interlaced ? false
			: TopFieldFirst != r.TopFieldFirst ? false
			: true
			;
	}
}

////////////////////////////////////////////////////////////////////////
public class AudioStreamInfo
{
	public TimeCode TimeCodeOrigin;
	public TimeCode Duration;
	public Rational SampleRate;
	public Guid MediaFormat;
	public string CodecName;

	public AudioStreamInfo()
	{
		TimeCodeOrigin = TimeCode.Ntsc2997Frame0;
	}

    [return: MarshalAs(UnmanagedType.U1)]
    public bool Equals(AudioStreamInfo r)
	{
		// A null argument gives false, and TimeCodeOrigin and CodecName are not compared.
		return r == null ? false
			: Duration != r.Duration ? false
			: SampleRate != r.SampleRate ? false
			: MediaFormat != r.MediaFormat ? false
			: true
			;
	}
}

////////////////////////////////////////////////////////////////////////
[DebuggerDisplay("Size: {Size} Rate: {FrameRate.Rate} PAR: {PixelAspectRatio.Rate} ROI: {ROI}")]
public class VideoFrameInfo
{
	public Size Size;
	public TimeCode TimeCode;
	public Rational FrameRate;
	public Rational PixelAspectRatio;
	public System.Drawing.SizeF VirtualSize;
	public Guid MediaFormat;
	//
	public bool Interlaced;
	public bool TopFieldFirst;
	public Rectangle ROI;

	/// <summary>
	/// Every other field keeps its default, so TimeCode, FrameRate and VirtualSize start at zero.
	/// </summary>
	public VideoFrameInfo()
	{
		Size = Size.Empty;
		ROI = Rectangle.Empty;
	}

	public override string ToString()
	{
		return string.Format("Size: {0}x{1} TimeCode: {2}  FrameRate: {3:0.00}",
			Size.Width, Size.Height, TimeCode, FrameRate.Rate);
	}
}
}
