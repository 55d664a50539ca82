// Stand-in for the native media engine's module functions that the managed media code calls
// (the C++ module class, Module1): the file import service probe, media flushing, the memory
// manager's flushers and the value type descriptors of time codes and time bounds.

using System;
using System.Runtime.InteropServices;
using melveLia.Medulla.Media;
using melveLia.MedullaClr;

namespace melveLia.Medulla
{
	/// <summary>A native value type descriptor: the type id a value set stores its values under.</summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct ValueTypeInfo
	{
		public Guid Type;
	}
}

internal static unsafe partial class Module1
{
	/// <summary>True once CreateFlushers has registered every flusher.</summary>
	public static bool yv;

	static Action mLowMemoryFlusher, mBeginExportFlusher, mEndExportFlusher;

	/// <summary>Whether the file import service (ffprobe/ffmpeg) is installed.</summary>
	public static bool ars()
	{
		return MediaClassRegistry.IsRegistered(melveLia.MedullaClr.MediaClr.MediaCLSID.FFmpegMediaFileImportService);
	}

	/// <summary>Drops what the open decoders keep (decoded frames, decoder processes).</summary>
	public static void aqy()
	{
		VideoCpuFrameDecoder.FlushAll();
	}

	/// <summary>Registers the low-memory flusher: everything decoded can go.</summary>
	public static int arp()
	{
		mLowMemoryFlusher = VideoCpuFrameDecoder.FlushAll;
		return 0;
	}

	/// <summary>Registers the flusher run before an export: it frees as much as it can.</summary>
	public static int aro()
	{
		mBeginExportFlusher = () => {
			VideoCpuFrameDecoder.FlushAll();
			GC.Collect();
		};
		return 0;
	}

	/// <summary>Registers the flusher run after an export; the export used constant memory, so it frees nothing.</summary>
	public static int arn()
	{
		mEndExportFlusher = () => { };
		return 0;
	}

	public static void arm()
	{
		var f = mLowMemoryFlusher;
		if (f != null)
			f();
	}

	public static void arl()
	{
		var f = mBeginExportFlusher;
		if (f != null)
			f();
	}

	public static void ark()
	{
		var f = mEndExportFlusher;
		if (f != null)
			f();
	}

	static melveLia.Medulla.ValueTypeInfo* mTimeCodeType, mTimeBoundsType;

	static melveLia.Medulla.ValueTypeInfo* NewType(Guid type)
	{
		var p = (melveLia.Medulla.ValueTypeInfo*)Marshal.AllocHGlobal(sizeof(melveLia.Medulla.ValueTypeInfo));
		p->Type = type;
		return p;
	}

	/// <summary>The value type descriptor of time codes.</summary>
	public static melveLia.Medulla.ValueTypeInfo* aqg()
	{
		if (mTimeCodeType == null)
			mTimeCodeType = NewType(ValueItem.Type_TimeCode);
		return mTimeCodeType;
	}

	/// <summary>The value type descriptor of time bounds.</summary>
	public static melveLia.Medulla.ValueTypeInfo* aov()
	{
		if (mTimeBoundsType == null)
			mTimeBoundsType = NewType(ValueItem.Type_TimeBounds);
		return mTimeBoundsType;
	}

	/// <summary>The type id of a value type descriptor.</summary>
	public static Guid aig(melveLia.Medulla.ValueTypeInfo* type)
	{
		return type == null ? Guid.Empty : type->Type;
	}

	/// <summary>Puts the module back to its start: no flushers registered, nothing decoded kept.</summary>
	public static void ResetState()
	{
		yv = false;
		mLowMemoryFlusher = mBeginExportFlusher = mEndExportFlusher = null;
		VideoCpuFrameDecoder.FlushAll();
	}
}
