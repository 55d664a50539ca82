// Stand-in for the native media engine's COM interfaces (IMediaSettings, IMedia, IMediaStream,
// IMediaVideoCpuFrameDecoder, IMediaFrame, IMediaTimeRegionClr) and the managed transcoder base
// IMediaTranscoderClr. There is no COM here: the engine's stand-in classes (MediaObjects.cs)
// implement these interfaces directly.

using System;
using System.Drawing;

namespace melveLia.MedullaClr.MediaClr
{
	/// <summary>Anything of the engine that describes itself through a value set.</summary>
	public interface IMediaSettings
	{
		/// <summary>The object's values (an IValueSet; see MediaEngineParam for the keys).</summary>
		void GetValueSet(out object valueSet);
	}

	/// <summary>An opened media file.</summary>
	public interface IMedia : IMediaSettings
	{
		int GetStreamCount();
		/// <summary>The stream at index (0 based) as an IMediaStream; null past the last one.</summary>
		void GetStream(int index, out object stream);
	}

	/// <summary>One stream (video or audio) of a media; MediaParam.StreamType in its values tells which.</summary>
	public interface IMediaStream : IMediaSettings
	{
		void GetMedia(out object media);
		/// <summary>A decoder giving this (video) stream's frames in CPU memory; fails for audio.</summary>
		void CreateVideoCpuFrameDecoder(out object decoder);
	}

	/// <summary>Decodes frames of a video stream at any time.</summary>
	public interface IMediaVideoCpuFrameDecoder : IMediaSettings
	{
		/// <summary>
		/// The frame shown at the time (seconds from the stream's start), in the pixel format
		/// (a MediaParam.MediaFormat_* value) and size (empty: the stream's size) asked; null when
		/// the stream has no frame there or the format is not offered.
		/// </summary>
		void GetFrame(double time, Guid format, Guid purpose, Size size, uint s3dEyeMask, out object frame);
		/// <summary>Drops decoded frames and decoder processes kept for the next request.</summary>
		void Flush();
	}

	/// <summary>A decoded frame: pixel rows in CPU memory and, in its values, size, time and format.</summary>
	public interface IMediaFrame : IMediaSettings
	{
		/// <summary>Pins the pixel rows (top row first) until the matching Unlock.</summary>
		void Lock(out IntPtr scan0, out int stride);
		void Unlock();
	}

	/// <summary>A region of a media's time line the engine keeps at hand (the frame cache).</summary>
	public interface IMediaTimeRegionClr
	{
	}

	/// <summary>The base of the engine's managed transcoders.</summary>
	public abstract class IMediaTranscoderClr
	{
		/// <summary>Asks a running conversion to stop; the result is an HRESULT.</summary>
		public abstract Int32 Abort();
	}
}
