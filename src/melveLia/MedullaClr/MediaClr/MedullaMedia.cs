/*
 * Wraps a media engine reached through COM-style interfaces (IMedia, IMediaStream, IMediaFrame)
 * with static helpers and disposable wrapper objects. MedullaMedia's static methods open media,
 * pick video and audio streams, read stream and frame info from value sets, request decoded frames
 * and call memory-flush hooks gated by the flag CreateFlushers sets. SuperMedia holds one opened
 * media object and fetches its video stream, audio stream and CPU frame decoder on first use, then
 * caches them. Its frame requests return SuperVidFrame or SuperDisplayVidFrame wrappers, each of
 * which releases its frame in Close. Close, called directly or through Dispose, releases the
 * engine objects and leaves the cached members null.
 */
namespace melveLia.MedullaClr.MediaClr
{
	using System;
	using System.Data;
	using System.Diagnostics;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.IO;
	using System.Runtime.InteropServices;
	using System.Security;
	using System.Text;
	using System.Threading;

	public partial class MedullaMedia
	{
		public MedullaMedia()
		{
		}

		//
		// melveLia.Medulla.Media.MediaTranscoder interface
		//
		public static Guid CLSID_MediaTranscoder = Guid.Empty;

		//
		// Predefined media file suffix patterns
		// Not localizable !!
		//
		public static string ImageSuffixPattern = "*.jpg;*.tif;*.png;*.tga;*.gif;*.bmp;*.dpx;*.pgm";
		/// <summary>
		/// Suffix lists are semicolon-separated wildcard patterns, matched case as written.
		/// </summary>
		public static string VideoSuffixPattern = "*.mov;*.mpg;*.mpeg;*.mp4;*.mts;*.m2t;*.m2ts;*.m2v;*.avi;*.wmv;*.asf;*.mxf;*.vob;*.vcd;*.3gp;*.mkv;*.tod;*.mod;*.mk3d";
		/// <summary>
		/// Static initializers run in textual order, so both lists are already set here; moved
		/// above them this would concatenate nulls and yield just ";". The value is computed once
		/// at type initialization, so later assignments to the two source fields do not change it.
		/// </summary>
		public static string MediaSuffixPattern = VideoSuffixPattern + ";" + ImageSuffixPattern;
		/// <summary>
		/// Alternates label and pattern list with '|': a "Media" entry with every video and image
		/// suffix, then an "All" entry matching *.*.
		/// </summary>
		public static string MediaFileSuffixPattern = "Media|" + MediaSuffixPattern + "|All|*.*";

		/// <summary>
		/// Returns false whenever DisableInstalledMediaFileImportService is set; otherwise the
		/// result is whatever Module1.ars reports.
		/// </summary>
		public static bool HasInstalledMediaFileImportService()
		{

			// Runs before the setting check, so ValidateClsids is invoked on every call even when
			// the service is disabled.
			MedullaMedia.ValidateClsids();
			if (MedullaMedia.DisableInstalledMediaFileImportService)
			{
				return false;
			}
			else
			{
				if (!Module1.ars())
				{
					return false;
				}
				else
				{
					return true;
				}
			}
		}

		public static bool TryOpenMedia(out object media, ValueSetObject param)
		{
			// The out parameter must be assigned on every path, so a null param yields media =
			// null and false.
			if (param == null)
			{
				media = null;
				return false;
			}
			// Hands the COM form of the value set to the overload taking an object.
			return TryOpenMedia(out media, param.ToComObject());
		}

		public static bool TryOpenMedia(out object media, string fileName)
		{
			// Opens without encryption: an empty crypt type and a null key.
			return TryOpenMedia(out media, fileName, Guid.Empty, null);
		}


		public static void FlushMedia()
		{
			Module1.aqy();
		}




		//----------------------------------------------------------------------------------
		// Settings
		//
		public static bool DisableInstalledMediaFileImportService = false;
		public static bool DisableInstalledMediaTranscoder = false;

		/// <summary>
		/// Selects which fields CreateBitmap keeps when building a bitmap from a frame.
		/// </summary>
		public enum DeinterlaceModeType
		{
			None,
			OnlyTopField,
			OnlyBottomField,
		}




		//----------------------------------------------------------------------------------
		// Utility
		//


		//
		// IMediaVideoCpuFrameDecoder
		//
		public static IMediaStream GetVideoStream(IMedia media)
		{
			return GetStream(media, MediaParam.StreamType_Video);
		}

		public static IMediaStream GetAudioStream(IMedia media)
		{
			return GetStream(media, MediaParam.StreamType_Audio);
		}

		public static VideoStreamInfo GetVideoStreamInfo(IMediaStream stream)
		{
			return GetVideoStreamInfo(GetValueSet(stream));
		}

		public static VideoStreamInfo GetVideoStreamInfo(IMediaSettings settings)
		{
			return GetVideoStreamInfo(GetValueSet(settings));
		}

		public static AudioStreamInfo GetAudioStreamInfo(IMediaStream stream)
		{
			return GetAudioStreamInfo(GetValueSet(stream));
		}

		public static AudioStreamInfo GetAudioStreamInfo(IMediaSettings settings)
		{
			return GetAudioStreamInfo(GetValueSet(settings));
		}

		public static IMediaVideoCpuFrameDecoder GetVideoCpuFrameDecoder(IMedia media)
		{
			return GetVideoCpuFrameDecoder(GetVideoStream(media));
		}

		public static IMediaFrame GetVideoFrame(IMediaVideoCpuFrameDecoder decoder,
												double tc, Guid purpose)
		{
			// Requests 8-bit BGRA pixels; ISuperMedia's own overloads default to 8-bit BGR
			// instead.
			return GetVideoFrame(decoder, tc, MediaParam.MediaFormat_BGRA_UNIT8,
								 purpose);
		}


		public static VideoFrameInfo GetVideoFrameInfo(IMediaFrame frame)
		{
			// The cast needs the frame to implement IMediaSettings; a null frame stays null and
			// GetValueSet then returns null.
			return GetVideoFrameInfo((IMediaSettings)frame);
		}

		public static VideoFrameInfo GetVideoFrameInfo(IMediaSettings settings)
		{
			return GetVideoFrameInfo(GetValueSet(settings));
		}

		//
		// Memory manager flush callback
		//
		public static void CreateFlushers()
		{
			// Starting at zero makes the first call run; each later call runs only while every
			// earlier one returned a non-negative HRESULT. If aro returns a negative code, arn is
			// skipped and the flag ends up false.
			int hr = 0;

			if (hr >= 0)
				hr = Module1.arp();
			if (hr >= 0)
				hr = Module1.aro();
			if (hr >= 0)
				hr = Module1.arn();

			// The flag read by HasFlushers; all three Call...Flusher methods do nothing while it
			// is false.
			Module1.yv = (hr >= 0);
		}


		public static bool HasFlushers()
		{
			return Module1.yv;
		}

		public static void CallLowMemoryFlusher()
		{
			if (HasFlushers())
				Module1.arm();
		}

		//
		// this can flush a lot because we don't know the memory needs of the next process
		//
		public static void CallBeginExportMediaFlusher()
		{
			if (HasFlushers())
				Module1.arl();
		}

		//
		// this should flush nothing because the render process only needs constant amount of memory
		//
		public static void CallEndExportMediaFlusher()
		{
			if (HasFlushers())
				Module1.ark();
		}




		//----------------------------------------------------------------------------------
		// Gpu
		//

		//
		// OpenGL
		//
		private static int mOglGPUStatus = 0;

		/// <summary>
		/// Reports false whenever the GPU environment setting is off, without touching the cached
		/// status.
		/// </summary>
		public static bool OglGPUAvailable
		{
			[DebuggerStepThrough]
			get
			{
				bool enabled = true;

				// Defaults to true when the setting is absent.
				Medulla.EnvarcGetBool(MediaParam.EnvarcGpuEnabled, out enabled, true);
				if (!enabled)
					return false;

				// Zero means not yet determined; once the update stores a nonzero status it is not
				// rerun. Positive means available, negative gives false.
				if (mOglGPUStatus == 0)
					UpdateOglGPUAvailableStatus();

				return (mOglGPUStatus > 0);
			}
		}




		/// <summary>
		/// Only SmpteNonDropped counts; Unspecified and every other format return false.
		/// </summary>
		public static bool NonDroppedTimeCodeFormat(TimeCodeFormatType fmt)
		{
			return fmt == TimeCodeFormatType.SmpteNonDropped;
		}



		//
		// To SMPTE time code text
		//
		public static string SmpteTimeCodeTextFrom(TimeCode tc)
		{
			return SmpteTimeCodeTextFrom(tc, TimeCodeFormatType.Unspecified);
		}

		public static bool TryParseSmpteTimeCode(out TimeCode tc, string text, Rational frameRate)
		{
			return TryParseSmpteTimeCode(out tc, text, frameRate,
										  TimeCodeFormatType.Unspecified);
		}

		/// <summary>
		/// Draws onto a 24bpp bitmap with no alpha channel, so the background fill shows through
		/// wherever the source is transparent. The caller owns and must dispose the returned
		/// bitmap.
		/// </summary>
		public static Bitmap CloneBitmap(Image image, Color backgroundColor)
		{
			Graphics imageRender = null;
			Bitmap bitmap = null;

			using (Brush brush = new SolidBrush(backgroundColor))
			{
				Rectangle rectImg = new Rectangle(0, 0, image.Width, image.Height);
				bitmap = new Bitmap(image.Width, image.Height, PixelFormat.Format24bppRgb);
				imageRender = Graphics.FromImage(bitmap);
				imageRender.FillRectangle(brush, rectImg);
				imageRender.DrawImage(image, rectImg, rectImg, GraphicsUnit.Pixel);
			}

			return bitmap;
		}




		//----------------------------------------------------------------
		// Access of IMediaSettings interface
		//
		public static IValueSet GetValueSet(IMediaSettings settings)
		{
			// Null settings, or settings that supply no value set, give null rather than an
			// exception.
			object vsObject = null;
			if (settings != null)
			{
				settings.GetValueSet(out vsObject);
			}
			return (IValueSet)vsObject;
		}

		public static string GetString(IMediaSettings settings, Guid paramKey)
		{
			IValueSet vs = GetValueSet(settings);
			// Null value set gives a null string, so Path reads null for a closed SuperMedia.
			if (vs == null)
				return null;
			return Medulla.GetString(vs, paramKey);
		}

		public static string GetPath(IMediaSettings settings)
		{
			return GetString(settings, MediaParam.MediaObjectValue_Path);
		}




		/// <summary>
		/// Builds text such as "1 hour  2 minutes  " from seconds; every part ends with two spaces,
		/// and a unit whose label is empty is folded into the next smaller unit.
		/// </summary>
		public static string HumanDurationTimeText(double time, string textSecond,
												   string textSeconds, string textMinute,
												   string textMinutes, string textHour,
												   string textHours)
		{
			string result = "";

			int second;
			int minute;
			int hour;
			double orgTime = time;
			hour = (int)(time / 3600);
			// Hours are only split off when the matching label exists; with textHours empty, 7200
			// s keeps hour 0 and becomes minute 120.
			if ((hour == 1 && !string.IsNullOrEmpty(textHour)) ||
				(hour > 1 && !string.IsNullOrEmpty(textHours)))
				time -= (hour * 3600);
			else
				hour = 0;
			minute = (int)(time / 60);

			// Same rule for minutes: with no minute label the minutes stay in time and are counted
			// as seconds.
			if ((minute == 1 && !string.IsNullOrEmpty(textMinute)) ||
				(minute > 1 && !string.IsNullOrEmpty(textMinutes)))
				time = time - (minute * 60);
			else
				minute = 0;

			second = (int)time;
			// Trace for 3725 s: hour 1 leaves 125, minute 2 leaves 5, second 5; from 300 s up
			// seconds are dropped, so the result is "1 hour  2 minutes  ".
			if (hour == 1 && !string.IsNullOrEmpty(textHour)) { result += string.Format("{0} {1}  ", hour, textHour); }
			else if (hour > 0) { result += string.Format("{0} {1}  ", hour, textHours); }

			// From 18000 s (five hours) up only the hour part is written.
			if (orgTime < 18000)
			{
				if (minute == 1 && !string.IsNullOrEmpty(textMinute)) { result += string.Format("{0} {1}  ", minute, textMinute); }
				else if (minute > 0) { result += string.Format("{0} {1}  ", minute, textMinutes); }

				// Seconds appear only under 300 s and above 3: 200 s gives "3 minutes  20 seconds
				// ", while 2.5 s gives an empty string.
				if (orgTime < 300 && second > 3)
				{
					if (second == 1 && !string.IsNullOrEmpty(textSecond)) { result += string.Format("{0} {1}  ", second, textSecond); }
					else if (second > 0) { result += string.Format("{0} {1}  ", second, textSeconds); }
				}
			}
			return result;
		}

		public static unsafe bool ContainsTimeCode(ValueSet vs, Guid id)
		{
			// Matches only an entry stored under id with the type key produced by Module1.aig from
			// Module1.aqg; an entry with the same id but another type does not count.
			Guid type = Module1.aig(Module1.aqg());
			return vs.Contains(id, type);
		}

		public static unsafe bool ContainsTimeBounds(ValueSet vs, Guid id)
		{
			// Same check as ContainsTimeCode, with the type key built from Module1.aov.
			Guid type = Module1.aig(Module1.aov());
			return vs.Contains(id, type);
		}
	}

	/// <summary>
	/// Base for frame wrappers returned by ISuperMedia; Close releases the underlying frame.
	/// </summary>
	public abstract class ISuperVidFrame
	{
		private float mScale = default(float);

		public ISuperVidFrame()
		{
			// Every frame starts at scale 1.0.
			Scale = 1.0f;
		}

		public float Scale
		{
			get { return mScale; }
			set { mScale = value; }
		}

		public abstract IMediaFrame Frame
		{
			get;
		}

		public abstract VideoFrameInfo VideoFrameInf
		{
			get;
		}

		public virtual IAsyncProgress AsyncProgress
		{
			// The base class has no progress object: it returns null and discards assignments;
			// SuperDisplayVidFrame overrides both.
			get
			{
				return null;
			}
			internal set
			{
			}
		}

		public abstract void Close();

		public abstract Bitmap CreateBitmap(MedullaMedia.DeinterlaceModeType fields);
	}

	/// <summary>
	/// Base for media wrappers; the convenience overloads convert seconds to TimeCode and fill
	/// defaults before calling the abstract GetVideoFrame and GetDisplayVideoFrame.
	/// </summary>
	public abstract class ISuperMedia
	{

		public abstract string Path
		{
			get;
		}

		public abstract IMedia Media
		{
			get;
		}

		public abstract IMediaStream VideoStream
		{
			get;
		}

		public abstract VideoStreamInfo VideoStreamInf
		{
			get;
		}

		public abstract IMediaVideoCpuFrameDecoder VideoCpuFrameDecoder
		{
			get;
		}

		public abstract IMediaStream AudioStream
		{
			get;
		}

		public abstract AudioStreamInfo AudioStreamInf
		{
			get;
		}

		public virtual IMediaTimeRegionClr CacheTimeRegion
		{
			get
			{
				// Default has no cache region and ignores assignments; SuperMedia stores the
				// value.
				return null;
			}
			set
			{
			}
		}









		public ISuperVidFrame GetVideoFrame(double time)
		{
			TimeCode tc = TimeCode.FromSeconds(time);
			// Defaults to 8-bit BGR.
			return GetVideoFrame(tc, MediaParam.MediaFormat_BGR_UNIT8);
		}

		public ISuperVidFrame GetVideoFrame(double time, Guid format)
		{
			TimeCode tc = TimeCode.FromSeconds(time);
			return GetVideoFrame(tc, format);
		}


		public ISuperVidFrame GetVideoFrame(TimeCode tc, Guid format)
		{
			// Size.Empty is passed through unchanged; the implementation decides what an empty
			// size means.
			return GetVideoFrame(Size.Empty, tc, format);
		}

		public abstract ISuperVidFrame GetVideoFrame(Size size, TimeCode tc, Guid format);




		public ISuperVidFrame GetDisplayVideoFrame(double time)
		{
			TimeCode tc = TimeCode.FromSeconds(time);
			// uint.MaxValue sets every bit of the eye mask.
			return GetDisplayVideoFrame(DisplayFrameParams.Empty, tc, MediaParam.MediaFormat_BGR_UNIT8,
										uint.MaxValue);
		}

		public ISuperVidFrame GetDisplayVideoFrame(double time, Guid format)
		{
			TimeCode tc = TimeCode.FromSeconds(time);
			return GetDisplayVideoFrame(DisplayFrameParams.Empty, tc, format, uint.MaxValue);
		}

		public ISuperVidFrame GetDisplayVideoFrame(TimeCode tc, Guid format)
		{
			return GetDisplayVideoFrame(DisplayFrameParams.Empty, tc, format, uint.MaxValue);
		}

		public ISuperVidFrame GetDisplayVideoFrame(Size size, TimeCode tc, Guid format)
		{
			// Wraps the size with a scale of 1.0.
			DisplayFrameParams display = new DisplayFrameParams(size, 1.0f);
			return GetDisplayVideoFrame(display, tc, format, uint.MaxValue);
		}

		public abstract ISuperVidFrame GetDisplayVideoFrame(DisplayFrameParams param, TimeCode tc,
															Guid format, uint s3dEyeMask);

		public abstract void Close();

		public abstract void UpdateVideoProperty(ValueItem[] props);
	}

	public class SuperVidFrame : ISuperVidFrame, IDisposable
	{
		/// <summary>
		/// Owned by this wrapper and released in Close.
		/// </summary>
		private IMediaFrame mFrame = null;

		private void DisposeCore()
		{
			Close();
		}

		private void FinalizeCore()
		{
			Close();
		}

		public SuperVidFrame(IMediaFrame frame)
		{
			mFrame = frame;
		}

		public override IMediaFrame Frame
		{
			[DebuggerStepThrough]
			get
			{
				return mFrame;
			}
		}

		public override VideoFrameInfo VideoFrameInf
		{
			[DebuggerStepThrough]
			get
			{
				// Recomputed on every read; SuperDisplayVidFrame caches it instead.
				return MedullaMedia.GetVideoFrameInfo(mFrame);
			}
		}


		public override void Close()
		{
			if (mFrame != null)
			{
				// Releases the frame (a COM wrapper or the engine's object) once, then clears the field. A
				// second Close or Dispose call does nothing.
				MedullaMedia.ReleaseMediaObject(mFrame);
				mFrame = null;
			}
		}

		public override Bitmap CreateBitmap(MedullaMedia.DeinterlaceModeType fields)
		{
			// After Close the frame is null, so no bitmap is produced.
			if (mFrame == null)
				return null;
			return MedullaMedia.CreateBitmap(mFrame, fields);
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Both paths end in Close, which is safe to repeat.
			if (disposing)
			{
				DisposeCore();
				return;
			}
			FinalizeCore();
		}

		public void Dispose()
		{
			Dispose(true);
			// Close has already run, so finalization is not needed.
			GC.SuppressFinalize(this);

		}
	}

	public partial class SuperDisplayVidFrame : ISuperVidFrame, IDisposable
	{
		private IMediaFrame mFrame = null;
		private IAsyncProgress mAsyncProgress = null;
		/// <summary>
		/// Filled on first read of VideoFrameInf; Close does not clear it.
		/// </summary>
		private VideoFrameInfo mVideoFrameInf = null;

		/// <summary>
		/// Starts null in both constructors; Unlock runs at the start of Close.
		/// </summary>
		unsafe private melveLia.Medulla.IObjectLock* mObjectLock = null;

		private void DisposeCore()
		{
			Close();
		}

		private void FinalizeCore()
		{
			Close();
		}

		unsafe public SuperDisplayVidFrame(IMediaFrame frame)
		{
			mFrame = frame;
			mObjectLock = null;
		}

		unsafe public SuperDisplayVidFrame(IMediaFrame frame, IAsyncProgress ap)
		{
			mFrame = frame;
			mAsyncProgress = ap;
			mObjectLock = null;
		}

		public override IMediaFrame Frame
		{
			[DebuggerStepThrough]
			get
			{
				return mFrame;
			}
		}

		public override VideoFrameInfo VideoFrameInf
		{
			[DebuggerStepThrough]
			get
			{
				// Reads the frame's value set once and keeps the result for later calls.
				if (mVideoFrameInf == null)
				{
					mVideoFrameInf = MedullaMedia.GetVideoFrameInfo(mFrame);
				}
				return mVideoFrameInf;
			}
		}

		public override IAsyncProgress AsyncProgress
		{
			get
			{
				return mAsyncProgress;
			}
			internal set
			{
				mAsyncProgress = value;
			}
		}

		public override void Close()
		{
			// Releases any lock taken by CreateBitmap before the frame itself is released.
			Unlock();

			if (mFrame != null)
			{
				MedullaMedia.ReleaseMediaObject(mFrame);
				mFrame = null;
			}
			mAsyncProgress = null;
		}

		public override Bitmap CreateBitmap(MedullaMedia.DeinterlaceModeType fields)
		{
			// The frame must be locked first; if locking fails the result is null.
			if (!Lock())
				return null;
			return MedullaMedia.CreateBitmapFromLockedFrame(mFrame, fields);
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				DisposeCore();
				return;
			}
			FinalizeCore();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	public partial class SuperMedia : ISuperMedia, IDisposable
	{
		/// <summary>
		/// The same object as mMedia, held untyped so Close can release it.
		/// </summary>
		private object mMediaObject = null;
		private IMedia mMedia = null;
		private IMediaStream mVidStream = null;
		private IMediaStream mAudStream;
		private IMediaVideoCpuFrameDecoder mVidCpuFrameDecoder;
		private IAsyncProgress mAsyncProgress = null;
		private IMediaTimeRegionClr mCacheTimeRegion = null;






		private void DisposeCore()
		{
			Close();
		}

		private void FinalizeCore()
		{
			Close();
		}


		// avoid the need for Interop officially, so you can used it in C# purely
		public static SuperMedia FromMedia(IntPtr mediaObject)
		{

			if (mediaObject == IntPtr.Zero) {
				// A zero pointer is rejected before Marshal.GetObjectForIUnknown is called.
				throw new NullReferenceException("mediaObject");
			}
			return FromMedia(Marshal.GetObjectForIUnknown(mediaObject));
		}

		/// <summary>
		/// Does no format checks, unlike FromPathMO; an object that does not implement IMedia
		/// throws InvalidCastException at the cast.
		/// </summary>
		public static SuperMedia FromMedia(object mediaObject)
		{
			if (mediaObject == null) {
				throw new NullReferenceException("mediaObject");
			}
			SuperMedia res = new SuperMedia();
			res.mMediaObject = mediaObject;
			res.mMedia = (IMedia)mediaObject;
			return res;
		}

		public static SuperMedia FromPath(string path)
		{
			return FromPath(path, Guid.Empty, null);
		}

		public static SuperMedia FromPath(string path, Guid cryptType, string cryptKey)
		{
			OpenMediaParam p = new OpenMediaParam(path, cryptType, cryptKey);
			return FromPath(p);
		}

		public static SuperMedia FromPath(OpenMediaParam p)
		{
			SuperMedia res = null;
			object mediaObject = null;
			// A failed open returns null rather than throwing.
			if (MedullaMedia.TryOpenMedia(out mediaObject, p.FileName, p.CryptType, p.CryptKey))
				res = FromPathMO(mediaObject, p.Properties);
			return res;
		}

		/// <summary>
		/// Returns null for a null object; otherwise throws unless the media has a usable video
		/// stream.
		/// </summary>
		public static SuperMedia FromPathMO(object mediaObject, ValueItem[] properties)
		{
			SuperMedia res = null;
			string errorText = null;
			const string UnsupportedFormatText = "Unsupported video format";
			VideoStreamInfo vsi;
			if (mediaObject != null) {
				res = new SuperMedia();
				res.mMediaObject = mediaObject;
				res.mMedia = (IMedia)mediaObject;
				// Properties are applied before the checks so that the stream info checked below
				// reflects them.
				res.UpdateVideoProperty(properties);
				vsi = null;

				if (res.VideoStream == null) {
					errorText = UnsupportedFormatText;
				}
				else {
					vsi = res.VideoStreamInf;
					if (vsi == null) {
						errorText = UnsupportedFormatText;
					}
					else if (vsi.Duration.FrameNumber <= 0) {
						errorText = UnsupportedFormatText + " (Duration <= 0 frames)";
					}
					else if (vsi.Size.Width < 4 || vsi.Size.Height < 4 || vsi.Size.Width > 64000 || vsi.Size.Height > 64000) {
						errorText = UnsupportedFormatText + " (Resolution " + vsi.Size.Width + "x" + vsi.Size.Height + ")";
					}
				}
				if (errorText != null) {
					throw new Exception(errorText);
				}
			}
			return res;
		}

		public override string Path
		{
			[DebuggerStepThrough]
			get
			{
				return MedullaMedia.GetPath(mMedia);
			}
		}

		public override IMedia Media
		{
			[DebuggerStepThrough]
			get
			{
				return mMedia;
			}
		}

		public IAsyncProgress AsyncProgress
		{
			get
			{
				return mAsyncProgress;
			}
			set
			{
				mAsyncProgress = value;
			}
		}

		public override IMediaTimeRegionClr CacheTimeRegion
		{
			get
			{
				return mCacheTimeRegion;
			}
			set
			{
				mCacheTimeRegion = value;
			}
		}

		public override IMediaStream VideoStream
		{
			[DebuggerStepThrough]
			get
			{
				return ValidateVidStream();
			}
		}

		public override VideoStreamInfo VideoStreamInf
		{
			[DebuggerStepThrough]
			get
			{
				return MedullaMedia.GetVideoStreamInfo(ValidateVidStream());
			}
		}

		public override IMediaVideoCpuFrameDecoder VideoCpuFrameDecoder
		{
			[DebuggerStepThrough]
			get
			{
				return ValidateVidCpuFrameDecoder();
			}
		}

		public override IMediaStream AudioStream
		{
			[DebuggerStepThrough]
			get
			{
				return ValidateAudStream();
			}
		}

		public override AudioStreamInfo AudioStreamInf
		{
			[DebuggerStepThrough]
			get
			{
				return MedullaMedia.GetAudioStreamInfo(ValidateAudStream());
			}
		}




		public override void Close()
		{
			// Releases the engine object once; a second call finds it null.
			if (mMediaObject != null) {
				MedullaMedia.ReleaseMediaObject(mMediaObject);
				mMediaObject = null;
			}
			// Clearing mMedia stops the lazy getters from fetching again, so streams and decoder
			// read null after Close.
			mMedia = null;
			mVidStream = null;
			mAudStream = null;
			mVidCpuFrameDecoder = null;
			mAsyncProgress = null;

		}





		public override ISuperVidFrame GetVideoFrame(Size size, TimeCode tc, Guid format)
		{
			// Passes an empty purpose; a null frame from the engine gives a null result.
			IMediaFrame frame = MedullaMedia.GetVideoFrame(ValidateVidCpuFrameDecoder(), size, tc, format,
														   Guid.Empty);
			SuperVidFrame vidFrame;
			if (frame == null) {
				vidFrame = null;
			}
			else {
				vidFrame = new SuperVidFrame(frame);
			}
			return vidFrame;
		}

		public override ISuperVidFrame GetDisplayVideoFrame(DisplayFrameParams param, TimeCode tc,
															   Guid format, uint s3dEyeMask)
		{
			// Requests the preview purpose and hands the current AsyncProgress to the frame
			// wrapper.
			IMediaFrame frame = MedullaMedia.GetVideoFrame(ValidateVidCpuFrameDecoder(), param, tc, format,
														   MediaParam.MediaPurpose_Preview, s3dEyeMask);
			SuperDisplayVidFrame vidFrame;
			if (frame == null) {
				vidFrame = null;
			}
			else {
				vidFrame = new SuperDisplayVidFrame(frame, AsyncProgress);
			}
			return vidFrame;
		}

		public override void UpdateVideoProperty(ValueItem[] props)
		{
			IMediaStream vs = null;
			IntPtr pvs;
			// Does nothing for null or empty props or when there is no video stream.
			if (props != null && props.Length > 0) {
				vs = ValidateVidStream();
				if (vs != null) {
					// GetIUnknownForObject adds a reference; the Release in finally balances it
					// even if the update throws.
					pvs = Marshal.GetIUnknownForObject(vs);
					try {
						MedullaMedia.UpdateVideoProperty(pvs, props);
					}
					finally {
						Marshal.Release(pvs);
					}
				}
			}
		}

		//----------------------------------------------
		// helpers
		//----------------------------------------------
		private IMediaStream ValidateVidStream()
		{
			// A null result is not cached, so the next call asks again.
			if (mVidStream == null && mMedia != null) {
				mVidStream = MedullaMedia.GetVideoStream(mMedia);
			}
			return mVidStream;
		}

		private IMediaVideoCpuFrameDecoder ValidateVidCpuFrameDecoder()
		{
			// Built from the video stream, which is fetched first if needed.
			if (mVidCpuFrameDecoder == null && mMedia != null) {
				mVidCpuFrameDecoder = MedullaMedia.GetVideoCpuFrameDecoder(ValidateVidStream());
			}
			return mVidCpuFrameDecoder;
		}

		private IMediaStream ValidateAudStream()
		{
			if (mAudStream == null && mMedia != null) {
				mAudStream = MedullaMedia.GetAudioStream(mMedia);
			}
			return mAudStream;
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing) {
				DisposeCore();
				return;
			}
			FinalizeCore();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);

		}
	}



	//---------------------------------------------------------------------------------------
	// MediaParameterSelectionEditor
	//
	public partial class MediaParameterSelectionEditor : ValueEditor, IMediaKeyframeInstantEditorService, IMediaKeyframeTimeBoundsEditorService
	{
		private void DisposeCore()
		{
			InternalRelease();
		}

		private void FinalizeCore()
		{
			InternalRelease();
		}

		public unsafe MediaParameterSelectionEditor(MediaParameterSelectionEditor source)
		: base(source)
		{
			unsafe
			{
				bool constructed = false;
				// If anything here throws, constructed stays false and the base is disposed so no
				// half-built object keeps its resources.
				try
				{
					this.InstantEditor = null;
					this.TimeBoundsEditor = null;
					constructed = true;
				}
				finally
				{
					if (!constructed)
						base.Dispose(true);
				}
			}
		}

		public unsafe MediaParameterSelectionEditor(IntPtr obj)
		{
			unsafe
			{
				bool constructed = false;
				try
				{
					this.InstantEditor = null;
					this.TimeBoundsEditor = null;
					// Any exception thrown here triggers the base Dispose(true) in finally.
					this.SetObject(obj);
					constructed = true;
				}
				finally
				{
					if (!constructed)
						base.Dispose(true);
				}
			}
		}

		public unsafe MediaParameterSelectionEditor()
		{
			unsafe
			{
				bool constructed = false;
				try
				{
					this.InstantEditor = null;
					this.TimeBoundsEditor = null;
					constructed = true;
				}
				finally
				{
					if (!constructed)
						base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// Native pointers that start null in every constructor.
		/// </summary>
		unsafe private melveLia.Medulla.Media.IMediaKeyframeInstantEditor* InstantEditor;

		unsafe private melveLia.Medulla.Media.IMediaKeyframeTimeBoundsEditor* TimeBoundsEditor;

		public void Release()
		{
			// Releases this class's resources before the base class releases its own.
			InternalRelease();
			base.Release();
		}

		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					DisposeCore();
				}
				finally
				{
					// The base still disposes even if DisposeCore throws.
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
					FinalizeCore();
				}
				finally
				{
					// Same order on the finalizer path, with the base told it is not disposing.
					base.Dispose(false);
				}
			}
		}
	}




	//---------------------------------------------------------------------------------------
	// MediaExportSpecification
	//
	public partial class MediaExportSpecification
	{

		public MediaExportSpecification()
		{
		}

		/// <summary>
		/// Static fields, so every instance reads the same codec flags.
		/// </summary>
		private static string mRegistrySpecPath = null;
		private static Boolean HasCodecInfos = false;
		private static Boolean mEncCodecIntel420_Availabale = false;
		private static Boolean mEncCodecCanopusHQ_Availabale = false;
		private static Boolean mEncCodecCanopusHQX_Availabale = false;
		private static Boolean mEncCodecH265_Availabale = false;
		private static Boolean mEncCodecProRes_Availabale = false;
		private static Boolean mEncCodecALAC_Availabale = false;
		private static Boolean mEncCodecAC3_Availabale = false;


		public Boolean EncCodecCanopusHQ_Availabale
		{
			get
			{
				// Each availability property calls ValidateCodecInfos before reading its flag, so
				// the flag reflects that check rather than just its false initial value.
				ValidateCodecInfos();
				return mEncCodecCanopusHQ_Availabale;
			}
		}
		public Boolean EncCodecCanopusHQX_Availabale
		{
			get
			{
				ValidateCodecInfos();
				return mEncCodecCanopusHQX_Availabale;
			}
		}

		public Boolean EncCodecIntel420_Availabale
		{
			get
			{
				ValidateCodecInfos();
				return mEncCodecIntel420_Availabale;
			}
		}

		public Boolean EncCodecH265_Availabale
		{
			get
			{
				ValidateCodecInfos();
				return mEncCodecH265_Availabale;
			}
		}

		public Boolean EncCodecAppleProRes_Availabale
		{
			get
			{
				ValidateCodecInfos();
				return mEncCodecProRes_Availabale;
			}
		}

		public Boolean EncCodecAppleALAC_Availabale
		{
			get
			{
				ValidateCodecInfos();
				return mEncCodecALAC_Availabale;
			}
		}
		public Boolean EncCodecAC3_Availabale
		{
			get
			{
				ValidateCodecInfos();
				return mEncCodecAC3_Availabale;
			}
		}

		/// <summary>
		/// Static and settable by any caller; it starts null.
		/// </summary>
		public static string RegistrySpecPath
		{
			get
			{
				return mRegistrySpecPath;
			}
			set
			{
				mRegistrySpecPath = value;
			}
		}
	}
}
