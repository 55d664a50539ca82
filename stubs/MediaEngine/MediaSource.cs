// Stand-in for the native media engine's file reader (demuxer and decoders), which is not rebuilt
// here. Still images open with System.Drawing; other files (and images System.Drawing cannot read)
// through ffprobe (stream information) and ffmpeg (frames as raw BGRA through a pipe). Every value
// comes from the file.

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;

namespace melveLia.Medulla.Media
{
	/// <summary>What the reader found out about one stream of a file.</summary>
	internal class SourceStreamInfo
	{
		public int Index;
		public bool IsVideo;
		public string CodecName;
		// video
		public int Width, Height;
		public int RateNum, RateDen;
		public bool VariableRate;
		public long FrameCount;
		public int SarNum = 1, SarDen = 1;
		public string PixelFormat;
		public bool Interlaced, TopFieldFirst;
		// audio
		public int SampleRate, Channels;
		// both
		public double StartTime;
		public double Duration;
	}

	/// <summary>An opened media file: its streams, and the decoding of its video frames.</summary>
	internal class MediaSource : IDisposable
	{
		public string Path { get; private set; }
		public string ContainerName { get; private set; }
		public double Duration { get; private set; }
		public bool IsStill { get; private set; }
		public List<SourceStreamInfo> Streams { get; private set; }

		// a still image read by System.Drawing, kept as BGRA rows
		byte[] mStillPixels;

		static readonly string[] StillSuffixes = { ".jpg", ".jpeg", ".tif", ".tiff", ".png", ".gif", ".bmp" };

		MediaSource()
		{
			Streams = new List<SourceStreamInfo>();
		}

		public SourceStreamInfo Video { get { return Streams.Find(s => s.IsVideo); } }
		public SourceStreamInfo Audio { get { return Streams.Find(s => !s.IsVideo); } }

		/// <summary>Opens the file; throws when it is missing or no reader understands it.</summary>
		public static MediaSource Open(string path)
		{
			if (string.IsNullOrEmpty(path))
				throw new ArgumentNullException("path");
			if (!File.Exists(path))
				throw new FileNotFoundException("Media file not found", path);
			var src = new MediaSource { Path = path };
			string suffix = System.IO.Path.GetExtension(path).ToLowerInvariant();
			if (Array.IndexOf(StillSuffixes, suffix) >= 0 && src.TryOpenStill())
				return src;
			src.Probe();
			if (src.Streams.Count == 0)
				throw new InvalidDataException("No audio or video stream in " + path);
			return src;
		}

		bool TryOpenStill()
		{
			Bitmap bmp;
			try {
				using (var fs = new FileStream(Path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				using (var img = Image.FromStream(fs)) {
					// Animated images (more than one frame in time) go to ffmpeg, which knows their timing.
					if (Array.IndexOf(img.FrameDimensionsList, FrameDimension.Time.Guid) >= 0
						&& img.GetFrameCount(FrameDimension.Time) > 1)
						return false;
					bmp = new Bitmap(img.Width, img.Height, PixelFormat.Format32bppArgb);
					using (Graphics g = Graphics.FromImage(bmp))
						g.DrawImage(img, new Rectangle(0, 0, img.Width, img.Height), 0, 0, img.Width, img.Height, GraphicsUnit.Pixel);
					ContainerName = new ImageFormatConverter().ConvertToInvariantString(img.RawFormat);
				}
			}
			catch (Exception) {
				return false;
			}
			using (bmp) {
				mStillPixels = BitmapToBgra(bmp);
				// One picture: a stream of one frame, one frame per second.
				var s = new SourceStreamInfo {
					Index = 0, IsVideo = true, CodecName = ContainerName.ToLowerInvariant(),
					Width = bmp.Width, Height = bmp.Height, RateNum = 1, RateDen = 1, FrameCount = 1,
					PixelFormat = "bgra", Duration = 1,
				};
				Streams.Add(s);
				Duration = s.Duration;
			}
			IsStill = true;
			return true;
		}

		static int ParseInt(Dictionary<string, string> d, string key, int def)
		{
			string v;
			int r;
			return d.TryGetValue(key, out v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out r) ? r : def;
		}

		static double ParseDouble(Dictionary<string, string> d, string key, double def)
		{
			string v;
			double r;
			return d.TryGetValue(key, out v) && double.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out r) ? r : def;
		}

		static bool ParseRatio(string text, char sep, out int num, out int den)
		{
			num = den = 0;
			if (text == null)
				return false;
			string[] p = text.Split(sep);
			return p.Length == 2
				&& int.TryParse(p[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out num)
				&& int.TryParse(p[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out den)
				&& num > 0 && den > 0;
		}

		void Probe()
		{
			string text = FFmpegTool.Run(FFmpegTool.FFprobePath,
				"-v error -show_entries format=duration,format_name:stream=index,codec_type,codec_name,width,height,"
				+ "r_frame_rate,avg_frame_rate,duration,nb_frames,sample_rate,channels,pix_fmt,sample_aspect_ratio,"
				+ "field_order,start_time -of flat " + FFmpegTool.Quote(Path));
			// "streams.stream.0.width=160", "format.duration=\"2.000000\""
			var format = new Dictionary<string, string>();
			var streams = new SortedDictionary<int, Dictionary<string, string>>();
			foreach (string raw in text.Split('\n')) {
				string line = raw.Trim();
				int eq = line.IndexOf('=');
				if (eq <= 0)
					continue;
				string key = line.Substring(0, eq);
				string value = line.Substring(eq + 1).Trim('"');
				if (key.StartsWith("format.")) {
					format[key.Substring(7)] = value;
				}
				else if (key.StartsWith("streams.stream.")) {
					string rest = key.Substring(15);
					int dot = rest.IndexOf('.');
					int idx;
					if (dot < 0 || !int.TryParse(rest.Substring(0, dot), out idx))
						continue;
					if (!streams.ContainsKey(idx))
						streams[idx] = new Dictionary<string, string>();
					streams[idx][rest.Substring(dot + 1)] = value;
				}
			}
			string fn;
			ContainerName = format.TryGetValue("format_name", out fn) ? fn : "";
			Duration = ParseDouble(format, "duration", 0);

			foreach (var kv in streams) {
				var d = kv.Value;
				string type;
				d.TryGetValue("codec_type", out type);
				if (type != "video" && type != "audio")
					continue;
				var s = new SourceStreamInfo { Index = kv.Key, IsVideo = type == "video" };
				d.TryGetValue("codec_name", out s.CodecName);
				s.StartTime = ParseDouble(d, "start_time", 0);
				s.Duration = ParseDouble(d, "duration", Duration);
				if (s.Duration <= 0)
					s.Duration = Duration;
				if (s.IsVideo) {
					s.Width = ParseInt(d, "width", 0);
					s.Height = ParseInt(d, "height", 0);
					string r, avg;
					d.TryGetValue("r_frame_rate", out r);
					d.TryGetValue("avg_frame_rate", out avg);
					int an, ad;
					bool hasAvg = ParseRatio(avg, '/', out an, out ad);
					if (!ParseRatio(r, '/', out s.RateNum, out s.RateDen)) {
						s.RateNum = an; s.RateDen = ad;
					}
					if (s.RateNum <= 0) {
						s.RateNum = 0; s.RateDen = 1;
					}
					s.VariableRate = hasAvg && (long)an * s.RateDen != (long)s.RateNum * ad;
					int sn, sd;
					string sar;
					d.TryGetValue("sample_aspect_ratio", out sar);
					if (ParseRatio(sar, ':', out sn, out sd)) {
						s.SarNum = sn; s.SarDen = sd;
					}
					d.TryGetValue("pix_fmt", out s.PixelFormat);
					string fo;
					d.TryGetValue("field_order", out fo);
					s.Interlaced = fo == "tt" || fo == "bb" || fo == "tb" || fo == "bt";
					s.TopFieldFirst = fo == "tt" || fo == "tb";
					long frames = ParseInt(d, "nb_frames", 0);
					if (frames <= 0 && s.RateNum > 0)
						frames = (long)Math.Round(s.Duration * s.RateNum / s.RateDen);
					// A single picture read by ffmpeg (dpx, pgm, tga ...) has no duration but one frame.
					if (frames <= 0 && s.Width > 0)
						frames = 1;
					s.FrameCount = frames;
				}
				else {
					s.SampleRate = ParseInt(d, "sample_rate", 0);
					s.Channels = ParseInt(d, "channels", 0);
				}
				Streams.Add(s);
			}
		}

		public static byte[] BitmapToBgra(Bitmap bmp)
		{
			var rect = new Rectangle(0, 0, bmp.Width, bmp.Height);
			BitmapData bd = bmp.LockBits(rect, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
			try {
				int row = bmp.Width * 4;
				var res = new byte[row * bmp.Height];
				for (int y = 0; y < bmp.Height; y++)
					Marshal.Copy(bd.Scan0 + y * bd.Stride, res, y * row, row);
				return res;
			}
			finally {
				bmp.UnlockBits(bd);
			}
		}

		/// <summary>
		/// The still picture, scaled to the asked size when it differs (an empty size keeps it).
		/// </summary>
		public byte[] GetStillPixels(Size size)
		{
			var v = Video;
			if (size.IsEmpty || (size.Width == v.Width && size.Height == v.Height))
				return mStillPixels;
			using (var src = BgraToBitmap(mStillPixels, v.Width, v.Height))
			using (var dst = new Bitmap(size.Width, size.Height, PixelFormat.Format32bppArgb)) {
				using (Graphics g = Graphics.FromImage(dst)) {
					g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;
					g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
					g.DrawImage(src, new Rectangle(0, 0, size.Width, size.Height));
				}
				return BitmapToBgra(dst);
			}
		}

		public static Bitmap BgraToBitmap(byte[] pixels, int width, int height)
		{
			var bmp = new Bitmap(width, height, PixelFormat.Format32bppArgb);
			BitmapData bd = bmp.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
			try {
				for (int y = 0; y < height; y++)
					Marshal.Copy(pixels, y * width * 4, bd.Scan0 + y * bd.Stride, width * 4);
			}
			finally {
				bmp.UnlockBits(bd);
			}
			return bmp;
		}

		public void Dispose()
		{
			mStillPixels = null;
		}
	}

	/// <summary>
	/// Decodes the video frames of a file through one ffmpeg process that writes raw BGRA frames
	/// into a pipe. Frames asked in order come from the running process; a jump backwards (or far
	/// ahead) starts a new process at the asked frame.
	/// </summary>
	internal class VideoFrameReader : IDisposable
	{
		readonly MediaSource mSource;
		Process mProcess;
		Stream mPipe;
		long mNextFrame = -1;
		Size mSize;
		readonly object mLock = new object();

		public VideoFrameReader(MediaSource source)
		{
			mSource = source;
		}

		/// <summary>
		/// The frame with the given number (0 based), as BGRA rows of the given size (an empty size
		/// is the stream's size). Null past the end of the stream.
		/// </summary>
		public byte[] ReadFrame(long frame, Size size)
		{
			SourceStreamInfo v = mSource.Video;
			if (v == null)
				return null;
			if (size.IsEmpty)
				size = new Size(v.Width, v.Height);
			if (frame < 0)
				frame = 0;
			if (mSource.IsStill)
				return mSource.GetStillPixels(size);
			lock (mLock) {
				double rate = v.RateNum > 0 ? (double)v.RateNum / v.RateDen : 25.0;
				// Reading on skips frames; more than two seconds ahead a new seek is quicker.
				if (mProcess == null || size != mSize || frame < mNextFrame || frame - mNextFrame > 2 * rate)
					Restart(frame, size, rate);
				int length = size.Width * size.Height * 4;
				byte[] buf = new byte[length];
				while (true) {
					if (!ReadExactly(buf, length)) {
						// past the end: the last frame the stream has
						Close();
						if (frame > 0 && v.FrameCount > 0 && frame >= v.FrameCount)
							return ReadFrame(v.FrameCount - 1, size);
						return null;
					}
					long got = mNextFrame++;
					if (got >= frame)
						return buf;
				}
			}
		}

		bool ReadExactly(byte[] buf, int length)
		{
			int done = 0;
			while (done < length) {
				int n = mPipe.Read(buf, done, length - done);
				if (n <= 0)
					return false;
				done += n;
			}
			return true;
		}

		void Restart(long frame, Size size, double rate)
		{
			Close();
			// Seeks a tenth of a frame before the frame's time: ffmpeg then hands out that frame first.
			double t = frame <= 0 ? 0 : (frame - 0.1) / rate;
			SourceStreamInfo v = mSource.Video;
			string args = "-v error -nostdin "
				+ (t > 0 ? "-ss " + FFmpegTool.Num(t) + " " : "")
				+ "-i " + FFmpegTool.Quote(mSource.Path)
				+ " -map 0:" + v.Index + " -an -sn -dn"
				+ (size.Width != v.Width || size.Height != v.Height ? " -s " + size.Width + "x" + size.Height : "")
				+ " -vsync passthrough -f rawvideo -pix_fmt bgra -";
			mProcess = FFmpegTool.Start(FFmpegTool.FFmpegPath, args, false, true);
			mPipe = mProcess.StandardOutput.BaseStream;
			mNextFrame = frame;
			mSize = size;
		}

		public void Close()
		{
			lock (mLock) {
				if (mProcess != null) {
					try {
						if (!mProcess.HasExited)
							mProcess.Kill();
						mProcess.WaitForExit();
					}
					catch (InvalidOperationException) {
					}
					catch (System.ComponentModel.Win32Exception) {
						// it ended between the look and the kill
					}
					mProcess.Dispose();
					mProcess = null;
					mPipe = null;
				}
				mNextFrame = -1;
			}
		}

		public void Dispose()
		{
			Close();
		}
	}
}
