namespace melveLia.MedullaClr.MediaClr
{
	using System;
	using System.Diagnostics;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.Runtime.InteropServices;
	using melveLia.Medulla.Media;

	/// <summary>
	/// Opening media through the media engine, and reading streams, decoders and frames and the
	/// values they report.
	/// </summary>
	public partial class MedullaMedia
	{
		private static bool mClsidsValidated = false;

		/// <summary>
		/// Resolves the class ids the media code creates objects from, once: the transcoder's id from
		/// its ProgId, and turns off what the engine has no class for (the installed transcoder, the
		/// installed file import service).
		/// </summary>
		public static void ValidateClsids()
		{
			if (mClsidsValidated)
				return;
			if (CLSID_MediaTranscoder == Guid.Empty)
				CLSID_MediaTranscoder = MediaClassRegistry.ClsidFromProgId(MediaClassRegistry.MediaTranscoderProgId);
			if (!MediaClassRegistry.IsRegistered(CLSID_MediaTranscoder))
				DisableInstalledMediaTranscoder = true;
			if (!MediaClassRegistry.IsRegistered(MediaCLSID.FFmpegMediaFileImportService))
				DisableInstalledMediaFileImportService = true;
			mClsidsValidated = true;
		}

		/// <summary>
		/// Opens the file the parameter set names (MediaParam.MediaObjectValue_Path, and for an
		/// encrypted file MediaCryptType and MediaCryptKey). The parameter is an IValueSet or a
		/// ComObject holding one. False, with media null, when the file cannot be opened.
		/// </summary>
		public static bool TryOpenMedia(out object media, object param)
		{
			media = null;
			if (param == null)
				return false;
			ValidateClsids();
			IMediaFactory factory = MediaClassRegistry.CreateInstance(MediaCLSID.CommonMediaFactory) as IMediaFactory;
			if (factory == null)
				return false;
			try
			{
				factory.OpenMedia(param, out media);
			}
			catch (Exception e)
			{
				Medulla.VerboseException(e);
				media = null;
			}
			return media != null;
		}

		public static bool TryOpenMedia(out object media, string fileName, Guid cryptType, string cryptKey)
		{
			media = null;
			if (string.IsNullOrEmpty(fileName))
				return false;
			ValueSetObject param = new ValueSetObject();
			param.Create();
			param.SetString(MediaParam.MediaObjectValue_Path, fileName);
			// The key goes with the type only; without a type the file is read as it is.
			if (cryptType != Guid.Empty)
			{
				param.SetGuid(MediaParam.MediaCryptType, cryptType);
				param.SetString(MediaParam.MediaCryptKey, cryptKey);
			}
			return TryOpenMedia(out media, param.ToComObject());
		}

		/// <summary>
		/// Gives the engine's object back: a COM object loses its wrapper's reference, an object of
		/// the engine's stand-in is disposed (which ends its decoding).
		/// </summary>
		public static void ReleaseMediaObject(object obj)
		{
			if (obj == null)
				return;
			if (Marshal.IsComObject(obj))
				Marshal.ReleaseComObject(obj);
			else if (obj is IDisposable)
				((IDisposable)obj).Dispose();
		}

		/// <summary>The first stream of the type (MediaParam.StreamType_*), or null.</summary>
		public static IMediaStream GetStream(IMedia media, Guid streamType)
		{
			if (media == null)
				return null;
			int count = media.GetStreamCount();
			for (int i = 0; i < count; i++)
			{
				object obj;
				media.GetStream(i, out obj);
				IMediaStream stream = obj as IMediaStream;
				if (stream == null)
					continue;
				IValueSet vs = GetValueSet(stream);
				if (vs != null && new ValueSet(vs).GetGuid(MediaParam.StreamType) == streamType)
					return stream;
			}
			return null;
		}

		/// <summary>A new decoder of the video stream; null for no stream or a stream without video.</summary>
		public static IMediaVideoCpuFrameDecoder GetVideoCpuFrameDecoder(IMediaStream stream)
		{
			if (stream == null)
				return null;
			IValueSet vs = GetValueSet(stream);
			if (vs == null || new ValueSet(vs).GetGuid(MediaParam.StreamType) != MediaParam.StreamType_Video)
				return null;
			object decoder;
			stream.CreateVideoCpuFrameDecoder(out decoder);
			return decoder as IMediaVideoCpuFrameDecoder;
		}

		public static IMediaFrame GetVideoFrame(IMediaVideoCpuFrameDecoder decoder, double tc, Guid format, Guid purpose)
		{
			return GetVideoFrame(decoder, Size.Empty, tc, format, purpose, uint.MaxValue);
		}

		public static IMediaFrame GetVideoFrame(IMediaVideoCpuFrameDecoder decoder, Size size, TimeCode tc,
												Guid format, Guid purpose)
		{
			return GetVideoFrame(decoder, size, tc.Time, format, purpose, uint.MaxValue);
		}

		/// <summary>A frame for display: decoded at the pixel size the display asks for (empty: the stream's).</summary>
		public static IMediaFrame GetVideoFrame(IMediaVideoCpuFrameDecoder decoder, DisplayFrameParams param,
												TimeCode tc, Guid format, Guid purpose, uint s3dEyeMask)
		{
			return GetVideoFrame(decoder, param.PixelSize, tc.Time, format, purpose, s3dEyeMask);
		}

		private static IMediaFrame GetVideoFrame(IMediaVideoCpuFrameDecoder decoder, Size size, double time,
												 Guid format, Guid purpose, uint s3dEyeMask)
		{
			if (decoder == null)
				return null;
			object frame;
			decoder.GetFrame(time, format, purpose, size, s3dEyeMask, out frame);
			return frame as IMediaFrame;
		}

		//
		// The same for a playback thread, which keeps the engine's objects in ComObjects
		//
		public static ComObject GetVidCpuFrameDecoderFromMedia(ComObject media)
		{
			IMedia m = media == null ? null : media.GetWrapperObject() as IMedia;
			IMediaVideoCpuFrameDecoder decoder = GetVideoCpuFrameDecoder(GetVideoStream(m));
			return decoder == null ? null : ComObject.FromIUnknown(decoder, typeof(IMediaVideoCpuFrameDecoder).GUID);
		}

		public static ComObject GetVideoFrameFormDecoder(ComObject decoder, double time, Guid format, Guid purpose,
														 Size size, uint s3dEyeMask)
		{
			IMediaVideoCpuFrameDecoder d = decoder == null ? null : decoder.GetWrapperObject() as IMediaVideoCpuFrameDecoder;
			IMediaFrame frame = GetVideoFrame(d, size, time, format, purpose, s3dEyeMask);
			return frame == null ? null : ComObject.FromIUnknown(frame, typeof(IMediaFrame).GUID);
		}

		public static ComObject GetVideoFrameFormDecoder(ComObject decoder, double time, Guid format, Guid purpose,
														 uint s3dEyeMask)
		{
			return GetVideoFrameFormDecoder(decoder, time, format, purpose, Size.Empty, s3dEyeMask);
		}

		/// <summary>
		/// Locks and unlocks the frame once, so its pixels are ready before it is handed on; false for
		/// no frame.
		/// </summary>
		public static bool TryLockUnlockFrame(ComObject frame)
		{
			IMediaFrame f = frame == null ? null : frame.GetWrapperObject() as IMediaFrame;
			if (f == null)
				return false;
			IntPtr scan0;
			int stride;
			f.Lock(out scan0, out stride);
			f.Unlock();
			return scan0 != IntPtr.Zero;
		}

		//
		// Values of streams and frames
		//
		private static T GetValue<T>(ValueSet vs, Guid key, T defaultValue)
		{
			object value = vs.GetObject(key);
			return value is T ? (T)value : defaultValue;
		}

		/// <summary>The video stream's values; null for no values or the values of another stream type.</summary>
		public static VideoStreamInfo GetVideoStreamInfo(IValueSet values)
		{
			if (values == null)
				return null;
			ValueSet vs = new ValueSet(values);
			if (vs.ContainsGuid(MediaParam.StreamType) && vs.GetGuid(MediaParam.StreamType) != MediaParam.StreamType_Video)
				return null;
			VideoStreamInfo info = new VideoStreamInfo();
			info.Size = GetValue(vs, MediaEngineParam.Size, Size.Empty);
			info.TimeCodeOrigin = GetValue(vs, MediaEngineParam.TimeCodeOrigin, info.TimeCodeOrigin);
			info.Duration = GetValue(vs, MediaEngineParam.Duration, TimeCode.Disabled);
			info.FrameRate = GetValue(vs, MediaEngineParam.FrameRate, Rational.Disabled);
			info.PixelAspectRatio = GetValue(vs, MediaEngineParam.PixelAspectRatio, new Rational(1, 1));
			info.MediaFormat = vs.GetGuid(MediaEngineParam.MediaFormat);
			info.FramePacking = vs.ContainsGuid(MediaParam.ValueType_FramePackingProperty)
				? vs.GetGuid(MediaParam.ValueType_FramePackingProperty) : MediaParam.FramePacking_Standard;
			info.CameraType = vs.ContainsGuid(MediaParam.ValueType_CameraTypeProperty)
				? vs.GetGuid(MediaParam.ValueType_CameraTypeProperty) : MediaParam.CameraType_Standard;
			info.CodecName = vs.GetString(MediaEngineParam.CodecName);
			info.SVCM = GetValue(vs, MediaParam.ValueType_SphericalVideoCaptureMetricProperty, info.SVCM);
			if (vs.ContainsGuid(MediaParam.ValueType_InterpupillaryDistanceProperty))
				info.IPD = vs.GetFLOAT32(MediaParam.ValueType_InterpupillaryDistanceProperty);
			info.VariableRate = vs.GetBool(MediaEngineParam.VariableRate);
			info.Interlaced = vs.GetBool(MediaEngineParam.Interlaced);
			info.TopFieldFirst = vs.GetBool(MediaEngineParam.TopFieldFirst);
			return info;
		}

		/// <summary>The audio stream's values; null for no values or the values of another stream type.</summary>
		public static AudioStreamInfo GetAudioStreamInfo(IValueSet values)
		{
			if (values == null)
				return null;
			ValueSet vs = new ValueSet(values);
			if (vs.ContainsGuid(MediaParam.StreamType) && vs.GetGuid(MediaParam.StreamType) != MediaParam.StreamType_Audio)
				return null;
			AudioStreamInfo info = new AudioStreamInfo();
			info.TimeCodeOrigin = GetValue(vs, MediaEngineParam.TimeCodeOrigin, info.TimeCodeOrigin);
			info.Duration = GetValue(vs, MediaEngineParam.Duration, TimeCode.Disabled);
			info.SampleRate = GetValue(vs, MediaEngineParam.SampleRate, Rational.Disabled);
			info.MediaFormat = vs.GetGuid(MediaEngineParam.MediaFormat);
			info.CodecName = vs.GetString(MediaEngineParam.CodecName);
			return info;
		}

		public static VideoFrameInfo GetVideoFrameInfo(IValueSet values)
		{
			if (values == null)
				return null;
			ValueSet vs = new ValueSet(values);
			VideoFrameInfo info = new VideoFrameInfo();
			info.Size = GetValue(vs, MediaEngineParam.Size, Size.Empty);
			info.TimeCode = GetValue(vs, MediaEngineParam.TimeCode, TimeCode.Disabled);
			info.FrameRate = GetValue(vs, MediaEngineParam.FrameRate, Rational.Disabled);
			info.PixelAspectRatio = GetValue(vs, MediaEngineParam.PixelAspectRatio, new Rational(1, 1));
			info.VirtualSize = GetValue(vs, MediaEngineParam.VirtualSize, new SizeF(info.Size.Width, info.Size.Height));
			info.MediaFormat = vs.GetGuid(MediaEngineParam.MediaFormat);
			info.Interlaced = vs.GetBool(MediaEngineParam.Interlaced);
			info.TopFieldFirst = vs.GetBool(MediaEngineParam.TopFieldFirst);
			info.ROI = GetValue(vs, MediaEngineParam.ROI, Rectangle.Empty);
			return info;
		}

		/// <summary>
		/// Puts the properties into the video stream's values (e.g. a pixel aspect ratio, frame
		/// packing or camera type the file does not tell). vs is the stream's IUnknown.
		/// </summary>
		public static void UpdateVideoProperty(IntPtr vs, ValueItem[] props)
		{
			if (vs == IntPtr.Zero || props == null)
				return;
			IMediaSettings stream = Marshal.GetObjectForIUnknown(vs) as IMediaSettings;
			IValueSet values = GetValueSet(stream);
			if (values == null)
				return;
			foreach (ValueItem item in props)
			{
				if (item != null)
					values.SetItem(item);
			}
		}

		//
		// Texts of formats (not localizable: technical names)
		//
		public static string VideoFormatStaticText(Guid format)
		{
			if (format == MediaParam.MediaFormat_BGRA_UNIT8) return "BGRA 8 bit";
			if (format == MediaParam.MediaFormat_BGRX_UNIT8) return "BGRX 8 bit";
			if (format == MediaParam.MediaFormat_BGR_UNIT8) return "BGR 8 bit";
			if (format == MediaParam.MediaFormat_BGRA_FLOAT32) return "BGRA 32 bit float";
			if (format == MediaParam.MediaFormat_VUY444) return "YUV 4:4:4";
			if (format == MediaParam.MediaFormat_VUYA444) return "YUVA 4:4:4";
			if (format == MediaParam.MediaFormat_VUYA444_FLOAT32) return "YUVA 4:4:4 32 bit float";
			if (format == MediaParam.MediaFormat_YUYV422) return "YUYV 4:2:2";
			if (format == MediaParam.MediaFormat_UYVY422) return "UYVY 4:2:2";
			if (format == MediaParam.MediaFormat_Gray_UNIT8) return "Gray 8 bit";
			if (format == MediaParam.MediaFormat_Gray_UNIT16) return "Gray 16 bit";
			if (format == MediaParam.MediaFormat_Gray_FLOAT32) return "Gray 32 bit float";
			if (format == MediaParam.MediaFormat_YUV420P) return "YUV 4:2:0";
			return "";
		}

		public static string AudioFormatStaticText(Guid format)
		{
			if (format == MediaParam.MediaCodec_AAC) return "AAC";
			if (format == MediaParam.MediaCodec_PCM16LE) return "PCM 16 bit";
			if (format == MediaParam.MediaCodec_AC3) return "AC-3";
			if (format == MediaParam.MediaCodec_ALAC) return "ALAC";
			return "";
		}

		//
		// Gpu
		//
		/// <summary>Probes OpenGL once: 1 when the engine renders with it, -1 when it does not.</summary>
		public static void UpdateOglGPUAvailableStatus()
		{
			mOglGPUStatus = MediaRenderer.OpenGLAvailable ? 1 : -1;
		}

		//
		// Bitmaps of frames
		//
		public static Bitmap CreateBitmapFromLockedFrame(IMediaFrame frame, DeinterlaceModeType fields)
		{
			return CreateBitmap(frame, fields);
		}

		/// <summary>
		/// A bitmap with a copy of the frame's pixels (BGRA, BGRX, BGR or grey frames); with one
		/// field asked, that field's lines stand in for both. Null for no frame or another format.
		/// </summary>
		public static Bitmap CreateBitmap(IMediaFrame frame, DeinterlaceModeType fields)
		{
			VideoFrameInfo info = frame == null ? null : GetVideoFrameInfo(frame);
			if (info == null || info.Size.Width <= 0 || info.Size.Height <= 0)
				return null;
			PixelFormat pf;
			int bytesPerPixel;
			if (info.MediaFormat == MediaParam.MediaFormat_BGRA_UNIT8) { pf = PixelFormat.Format32bppArgb; bytesPerPixel = 4; }
			else if (info.MediaFormat == MediaParam.MediaFormat_BGRX_UNIT8) { pf = PixelFormat.Format32bppRgb; bytesPerPixel = 4; }
			else if (info.MediaFormat == MediaParam.MediaFormat_BGR_UNIT8) { pf = PixelFormat.Format24bppRgb; bytesPerPixel = 3; }
			else if (info.MediaFormat == MediaParam.MediaFormat_Gray_UNIT8) { pf = PixelFormat.Format24bppRgb; bytesPerPixel = 1; }
			else return null;

			int w = info.Size.Width, h = info.Size.Height;
			Bitmap bitmap = new Bitmap(w, h, pf);
			IntPtr scan0;
			int stride;
			frame.Lock(out scan0, out stride);
			try
			{
				BitmapData bd = bitmap.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.WriteOnly, pf);
				try
				{
					byte[] row = new byte[stride];
					byte[] grey = bytesPerPixel == 1 ? new byte[w * 3] : null;
					for (int y = 0; y < h; y++)
					{
						int sy = y;
						if (fields == DeinterlaceModeType.OnlyTopField)
							sy = y & ~1;
						else if (fields == DeinterlaceModeType.OnlyBottomField)
							sy = Math.Min(h - 1, y | 1);
						Marshal.Copy(scan0 + sy * stride, row, 0, stride);
						IntPtr dst = bd.Scan0 + y * bd.Stride;
						if (grey != null)
						{
							for (int x = 0; x < w; x++)
								grey[x * 3] = grey[x * 3 + 1] = grey[x * 3 + 2] = row[x];
							Marshal.Copy(grey, 0, dst, w * 3);
						}
						else
						{
							Marshal.Copy(row, 0, dst, w * bytesPerPixel);
						}
					}
				}
				finally
				{
					bitmap.UnlockBits(bd);
				}
			}
			finally
			{
				frame.Unlock();
			}
			return bitmap;
		}

		/// <summary>Draws the frame into the device context, stretched to the bounds.</summary>
		public static void DrawBitmap(IMediaFrame frame, DeinterlaceModeType fields, IntPtr hdc, Rectangle bounds)
		{
			if (frame == null || hdc == IntPtr.Zero)
				return;
			using (Bitmap bitmap = CreateBitmap(frame, fields))
			{
				if (bitmap == null)
					return;
				using (Graphics g = Graphics.FromHdc(hdc))
					g.DrawImage(bitmap, bounds);
			}
		}

		public static void DrawBitmap(ComObject frame, DeinterlaceModeType fields, IntPtr hdc, Rectangle bounds)
		{
			DrawBitmap(frame == null ? null : frame.GetWrapperObject() as IMediaFrame, fields, hdc, bounds);
		}
	}
}
