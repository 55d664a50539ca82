// Stand-in for the native media engine's objects: the media factory, the opened media, its
// streams, the CPU frame decoder and the decoded frames, and the table that creates them from the
// class ids in MediaCLSID (there is no COM here). Files are read by MediaSource (System.Drawing for
// still images, ffprobe/ffmpeg for the rest); each object reports what was read in a value set.

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;

namespace melveLia.Medulla.Media
{
	// melveLia.Medulla.IValueSet is the native pointer form; the engine hands out the managed one
	using IValueSet = melveLia.MedullaClr.IValueSet;

	/// <summary>Opens media files from a value set holding MediaParam.MediaObjectValue_Path.</summary>
	public interface IMediaFactory
	{
		void OpenMedia(object param, out object media);
	}

	/// <summary>The classes the engine creates from a class id (or a ProgId).</summary>
	public static class MediaClassRegistry
	{
		/// <summary>Class id of the stand-in's transcoder, under the ProgId below.</summary>
		public static readonly Guid MediaTranscoderClsid = new Guid("0C6E2B7D-5E0E-4B8F-A7D4-2F1B8C6E9A31");
		public const string MediaTranscoderProgId = "melveLia.Medulla.Media.MediaTranscoder";

		static Func<object> Factory(Guid clsid)
		{
			if (clsid == Guid.Empty)
				return null;
			if (clsid == MediaCLSID.CommonMediaFactory || clsid == MediaCLSID.FFmpegSingleton)
				return () => new CommonMediaFactory();
			// The file import service reads files through ffprobe/ffmpeg; without them there is none.
			if (clsid == MediaCLSID.FFmpegMediaFileImportService)
				return FFmpegTool.Available ? (Func<object>)(() => new CommonMediaFactory()) : null;
			if (clsid == MediaTranscoderClsid)
				return () => new MediaTranscodeProcess();
			return null;
		}

		public static bool IsRegistered(Guid clsid)
		{
			return Factory(clsid) != null;
		}

		/// <summary>A new object of the class; null when the engine has no class of that id.</summary>
		public static object CreateInstance(Guid clsid)
		{
			Func<object> f = Factory(clsid);
			return f == null ? null : f();
		}

		public static Guid ClsidFromProgId(string progId)
		{
			return progId == MediaTranscoderProgId ? MediaTranscoderClsid : Guid.Empty;
		}
	}

	public class CommonMediaFactory : IMediaFactory
	{
		public void OpenMedia(object param, out object media)
		{
			IValueSet vs = param as IValueSet;
			if (vs == null && param is ComObject)
				vs = ((ComObject)param).GetWrapperObject() as IValueSet;
			if (vs == null)
				throw new ArgumentException("No value set", "param");
			var values = new ValueSet(vs);
			string path = values.GetString(MediaParam.MediaObjectValue_Path);
			// Encrypted media (MediaParam.MediaCryptType) is not read by this stand-in.
			if (values.GetGuid(MediaParam.MediaCryptType) != Guid.Empty)
				throw new NotSupportedException("Encrypted media is not supported");
			media = new MediaObject(MediaSource.Open(path));
		}
	}

	internal static class EngineValues
	{
		public static ValueSet New()
		{
			var vs = new ValueSet();
			vs.Create();
			return vs;
		}

		public static Guid PixelFormatId(string pixFmt)
		{
			switch (pixFmt) {
				case "yuv420p": case "yuvj420p": case "nv12": return MediaParam.MediaFormat_YUV420P;
				case "yuv444p": case "yuvj444p": return MediaParam.MediaFormat_VUY444;
				case "yuva444p": return MediaParam.MediaFormat_VUYA444;
				case "yuyv422": return MediaParam.MediaFormat_YUYV422;
				case "uyvy422": return MediaParam.MediaFormat_UYVY422;
				case "gray": return MediaParam.MediaFormat_Gray_UNIT8;
				case "gray16le": case "gray16be": return MediaParam.MediaFormat_Gray_UNIT16;
				case "bgra": case "rgba": case "argb": case "abgr": return MediaParam.MediaFormat_BGRA_UNIT8;
				case "bgr0": case "rgb0": case "0rgb": case "0bgr": return MediaParam.MediaFormat_BGRX_UNIT8;
				case "bgr24": case "rgb24": return MediaParam.MediaFormat_BGR_UNIT8;
				default: return Guid.Empty;
			}
		}

		public static Guid AudioCodecId(string codec)
		{
			switch (codec) {
				case "aac": return MediaParam.MediaCodec_AAC;
				case "pcm_s16le": return MediaParam.MediaCodec_PCM16LE;
				case "ac3": return MediaParam.MediaCodec_AC3;
				case "alac": return MediaParam.MediaCodec_ALAC;
				default: return Guid.Empty;
			}
		}

		public static Guid ContainerId(string name, string path)
		{
			if (name == null)
				return Guid.Empty;
			// one reader serves both; the suffix tells them apart
			if (name.StartsWith("mov,mp4"))
				return path.EndsWith(".mov", StringComparison.OrdinalIgnoreCase) ? MediaParam.MediaContainerType_MOV : MediaParam.MediaContainerType_MP4;
			if (name == "avi")
				return MediaParam.MediaContainerType_AVI;
			if (name == "Jpeg" || name == "jpeg_pipe")
				return MediaParam.MediaContainerType_JPEG;
			if (name == "Tiff" || name == "tiff_pipe")
				return MediaParam.MediaContainerType_TIFF;
			return Guid.Empty;
		}
	}

	/// <summary>An opened media file (IMedia).</summary>
	public class MediaObject : IMedia, IDisposable
	{
		internal readonly MediaSource Source;
		/// <summary>Set by whoever renders the decoded frames (frame, size, time) into new ones.</summary>
		internal Func<byte[], Size, double, byte[]> FrameFilter;
		readonly ValueSet mValues;
		readonly List<MediaStreamObject> mStreams = new List<MediaStreamObject>();

		internal MediaObject(MediaSource source)
		{
			Source = source;
			mValues = EngineValues.New();
			mValues.SetString(MediaParam.MediaObjectValue_Path, source.Path);
			mValues.SetString(MediaParam.MediaObjectValue_ViewName, System.IO.Path.GetFileName(source.Path));
			mValues.SetString(MediaEngineParam.ContainerName, source.ContainerName ?? "");
			Guid container = EngineValues.ContainerId(source.ContainerName, source.Path);
			if (container != Guid.Empty)
				mValues.SetGuid(MediaParam.MediaContainerType, container);
			mValues.SetObject(MediaEngineParam.Duration, TimeCode.FromSeconds(source.Duration));
			foreach (SourceStreamInfo s in source.Streams)
				mStreams.Add(new MediaStreamObject(this, s));
		}

		public void GetValueSet(out object valueSet) { valueSet = mValues; }

		public int GetStreamCount() { return mStreams.Count; }

		public void GetStream(int index, out object stream)
		{
			stream = index >= 0 && index < mStreams.Count ? mStreams[index] : null;
		}

		public void Dispose()
		{
			foreach (MediaStreamObject s in mStreams)
				s.CloseDecoders();
			Source.Dispose();
		}
	}

	/// <summary>One stream of an opened media (IMediaStream).</summary>
	public class MediaStreamObject : IMediaStream
	{
		readonly MediaObject mMedia;
		internal readonly SourceStreamInfo Info;
		readonly ValueSet mValues;
		readonly List<WeakReference> mDecoders = new List<WeakReference>();

		internal MediaStreamObject(MediaObject media, SourceStreamInfo info)
		{
			mMedia = media;
			Info = info;
			mValues = EngineValues.New();
			mValues.SetGuid(MediaParam.StreamType, info.IsVideo ? MediaParam.StreamType_Video : MediaParam.StreamType_Audio);
			mValues.SetString(MediaParam.MediaObjectValue_Path, media.Source.Path);
			mValues.SetString(MediaEngineParam.CodecName, info.CodecName ?? "");
			if (info.IsVideo) {
				Rational rate = Rational.From(info.RateNum, info.RateDen);
				// frame n lies at n * RateDen / RateNum seconds
				Rational frameDuration = new Rational(info.RateDen, info.RateNum);
				mValues.SetObject(MediaEngineParam.Size, new Size(info.Width, info.Height));
				mValues.SetObject(MediaEngineParam.FrameRate, rate);
				mValues.SetObject(MediaEngineParam.PixelAspectRatio, Rational.From(info.SarNum, info.SarDen));
				mValues.SetSINT64(MediaEngineParam.FrameCount, info.FrameCount);
				if (info.RateNum > 0) {
					mValues.SetObject(MediaEngineParam.Duration, TimeCode.From(info.FrameCount * frameDuration.Num, frameDuration));
					mValues.SetObject(MediaEngineParam.TimeCodeOrigin, TimeCode.From(0, frameDuration));
				}
				mValues.SetGuid(MediaEngineParam.MediaFormat, media.Source.IsStill ? MediaParam.MediaFormat_BGRA_UNIT8 : EngineValues.PixelFormatId(info.PixelFormat));
				mValues.SetBool(MediaEngineParam.VariableRate, info.VariableRate);
				mValues.SetBool(MediaEngineParam.Interlaced, info.Interlaced);
				mValues.SetBool(MediaEngineParam.TopFieldFirst, info.TopFieldFirst);
				mValues.SetGuid(MediaParam.ValueType_FramePackingProperty, MediaParam.FramePacking_Standard);
				mValues.SetGuid(MediaParam.ValueType_CameraTypeProperty, MediaParam.CameraType_Standard);
			}
			else {
				Rational sampleRate = new Rational(info.SampleRate, 1);
				mValues.SetObject(MediaEngineParam.SampleRate, sampleRate);
				mValues.SetSINT32(MediaEngineParam.Channels, info.Channels);
				mValues.SetGuid(MediaEngineParam.MediaFormat, EngineValues.AudioCodecId(info.CodecName));
				mValues.SetObject(MediaEngineParam.Duration, TimeCode.FromSeconds(info.Duration));
				mValues.SetObject(MediaEngineParam.TimeCodeOrigin, TimeCode.FromSeconds(0));
			}
		}

		public void GetValueSet(out object valueSet) { valueSet = mValues; }

		public void GetMedia(out object media) { media = mMedia; }

		public void CreateVideoCpuFrameDecoder(out object decoder)
		{
			if (!Info.IsVideo)
				throw new InvalidOperationException("An audio stream has no video frames");
			var d = new VideoCpuFrameDecoder(this, mMedia.Source);
			lock (mDecoders)
				mDecoders.Add(new WeakReference(d));
			decoder = d;
		}

		internal void CloseDecoders()
		{
			lock (mDecoders) {
				foreach (WeakReference w in mDecoders) {
					var d = w.Target as VideoCpuFrameDecoder;
					if (d != null)
						d.Close();
				}
				mDecoders.Clear();
			}
		}
	}

	/// <summary>Decodes the frames of a video stream (IMediaVideoCpuFrameDecoder).</summary>
	public class VideoCpuFrameDecoder : IMediaVideoCpuFrameDecoder, IDisposable
	{
		readonly MediaStreamObject mStream;
		readonly MediaSource mSource;
		VideoFrameReader mReader;
		readonly ValueSet mValues;
		// the frames decoded last, for a repeated request (newest last)
		readonly List<KeyValuePair<string, byte[]>> mCache = new List<KeyValuePair<string, byte[]>>();
		const int CacheFrames = 4;

		static readonly List<WeakReference> mAll = new List<WeakReference>();

		internal VideoCpuFrameDecoder(MediaStreamObject stream, MediaSource source)
		{
			mStream = stream;
			mSource = source;
			mReader = new VideoFrameReader(source);
			object sv;
			stream.GetValueSet(out sv);
			mValues = EngineValues.New();
			mValues.Merge(new ValueSet((IValueSet)sv));
			lock (mAll)
				mAll.Add(new WeakReference(this));
		}

		public void GetValueSet(out object valueSet) { valueSet = mValues; }

		/// <summary>Flushes every open decoder of the process (engine-wide memory flush).</summary>
		internal static void FlushAll()
		{
			lock (mAll) {
				mAll.RemoveAll(w => !w.IsAlive);
				foreach (WeakReference w in mAll) {
					var d = w.Target as VideoCpuFrameDecoder;
					if (d != null)
						d.Flush();
				}
			}
		}

		public void Flush()
		{
			lock (mCache)
				mCache.Clear();
			if (mReader != null)
				mReader.Close();
		}

		public void Close()
		{
			Flush();
		}

		public void Dispose()
		{
			Close();
		}

		public void GetFrame(double time, Guid format, Guid purpose, Size size, uint s3dEyeMask, out object frame)
		{
			frame = null;
			SourceStreamInfo v = mStream.Info;
			if (!MediaFrameObject.IsOffered(format))
				return;
			if (size.IsEmpty)
				size = new Size(v.Width, v.Height);
			// the frame shown at that time: frame n covers [n, n+1) frame durations
			long n = v.RateNum > 0 ? (long)Math.Floor(time * v.RateNum / v.RateDen + 1e-6) : 0;
			if (n < 0 || (v.FrameCount > 0 && n >= v.FrameCount))
				return;
			string key = n + ":" + size.Width + "x" + size.Height;
			byte[] bgra = null;
			lock (mCache) {
				int i = mCache.FindIndex(kv => kv.Key == key);
				if (i >= 0)
					bgra = mCache[i].Value;
			}
			if (bgra == null) {
				bgra = mReader.ReadFrame(n, size);
				if (bgra == null)
					return;
				lock (mCache) {
					mCache.Add(new KeyValuePair<string, byte[]>(key, bgra));
					if (mCache.Count > CacheFrames)
						mCache.RemoveAt(0);
				}
			}
			object owner;
			mStream.GetMedia(out owner);
			if (((MediaObject)owner).FrameFilter != null)
				bgra = ((MediaObject)owner).FrameFilter(bgra, size, v.RateNum > 0 ? n * (double)v.RateDen / v.RateNum : 0);
			var values = EngineValues.New();
			Rational frameDuration = v.RateNum > 0 ? new Rational(v.RateDen, v.RateNum) : new Rational(1, 1);
			Rational par = Rational.From(v.SarNum, v.SarDen);
			// a frame scaled to another size keeps the picture's aspect: its pixels change shape
			if (size.Width != v.Width || size.Height != v.Height)
				par = Rational.From((long)v.SarNum * v.Width * size.Height, (long)v.SarDen * v.Height * size.Width);
			values.SetObject(MediaEngineParam.Size, size);
			values.SetObject(MediaEngineParam.TimeCode, TimeCode.From(n * frameDuration.Num, frameDuration));
			values.SetObject(MediaEngineParam.FrameRate, frameDuration.Inverse);
			values.SetObject(MediaEngineParam.PixelAspectRatio, par);
			values.SetObject(MediaEngineParam.VirtualSize, new SizeF((float)(size.Width * par.Rate), size.Height));
			values.SetObject(MediaEngineParam.ROI, new Rectangle(0, 0, size.Width, size.Height));
			values.SetGuid(MediaEngineParam.MediaFormat, format);
			values.SetBool(MediaEngineParam.Interlaced, v.Interlaced);
			values.SetBool(MediaEngineParam.TopFieldFirst, v.TopFieldFirst);
			frame = new MediaFrameObject(MediaFrameObject.Convert(bgra, size, format), size, format, values);
		}
	}

	/// <summary>A decoded frame in CPU memory (IMediaFrame).</summary>
	public class MediaFrameObject : IMediaFrame
	{
		readonly byte[] mPixels;
		readonly ValueSet mValues;
		GCHandle mPin;
		int mLockCount;
		public readonly Size Size;
		public readonly Guid Format;
		public readonly int Stride;

		internal MediaFrameObject(byte[] pixels, Size size, Guid format, ValueSet values)
		{
			mPixels = pixels;
			Size = size;
			Format = format;
			Stride = StrideOf(format, size.Width);
			mValues = values;
		}

		public void GetValueSet(out object valueSet) { valueSet = mValues; }

		public static bool IsOffered(Guid format)
		{
			return format == MediaParam.MediaFormat_BGRA_UNIT8 || format == MediaParam.MediaFormat_BGRX_UNIT8
				|| format == MediaParam.MediaFormat_BGR_UNIT8 || format == MediaParam.MediaFormat_Gray_UNIT8;
		}

		/// <summary>Bytes a row: 4 a pixel for BGRA/BGRX, else rounded up to 4 bytes as GDI+ wants.</summary>
		public static int StrideOf(Guid format, int width)
		{
			if (format == MediaParam.MediaFormat_BGR_UNIT8)
				return (width * 3 + 3) & ~3;
			if (format == MediaParam.MediaFormat_Gray_UNIT8)
				return (width + 3) & ~3;
			return width * 4;
		}

		/// <summary>BGRA rows into the asked format.</summary>
		public static byte[] Convert(byte[] bgra, Size size, Guid format)
		{
			if (format == MediaParam.MediaFormat_BGRA_UNIT8)
				return bgra;
			int w = size.Width, h = size.Height, stride = StrideOf(format, w);
			var res = new byte[stride * h];
			for (int y = 0; y < h; y++) {
				int s = y * w * 4, d = y * stride;
				for (int x = 0; x < w; x++, s += 4) {
					if (format == MediaParam.MediaFormat_BGRX_UNIT8) {
						res[d++] = bgra[s]; res[d++] = bgra[s + 1]; res[d++] = bgra[s + 2]; res[d++] = 255;
					}
					else if (format == MediaParam.MediaFormat_BGR_UNIT8) {
						res[d++] = bgra[s]; res[d++] = bgra[s + 1]; res[d++] = bgra[s + 2];
					}
					else {
						// BT.601 luma
						res[d++] = (byte)((bgra[s] * 29 + bgra[s + 1] * 150 + bgra[s + 2] * 77 + 128) >> 8);
					}
				}
			}
			return res;
		}

		public void Lock(out IntPtr scan0, out int stride)
		{
			lock (this) {
				if (mLockCount++ == 0)
					mPin = GCHandle.Alloc(mPixels, GCHandleType.Pinned);
				scan0 = mPin.AddrOfPinnedObject();
				stride = Stride;
			}
		}

		public void Unlock()
		{
			lock (this) {
				if (mLockCount <= 0)
					return;
				if (--mLockCount == 0)
					mPin.Free();
			}
		}
	}
}
