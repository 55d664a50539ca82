// Stand-in for the native media engine's file writer (encoders and muxer), which is not rebuilt
// here. Video frames go as raw BGRA through a pipe into Debian's ffmpeg, which encodes them (and
// takes the audio, when asked, from a part of a source file); image targets are written with
// System.Drawing.

using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace melveLia.Medulla.Media
{
	internal class VideoFrameWriter : IDisposable
	{
		public string Path { get; private set; }
		public Size Size { get; private set; }
		public int RateNum { get; private set; }
		public int RateDen { get; private set; }
		public long FramesWritten { get; private set; }

		Process mProcess;
		Stream mPipe;
		readonly ImageFormat mImageFormat;

		public static ImageFormat ImageFormatOf(string path)
		{
			switch (System.IO.Path.GetExtension(path).ToLowerInvariant()) {
				case ".jpg": case ".jpeg": return ImageFormat.Jpeg;
				case ".tif": case ".tiff": return ImageFormat.Tiff;
				case ".png": return ImageFormat.Png;
				case ".bmp": return ImageFormat.Bmp;
				case ".gif": return ImageFormat.Gif;
				default: return null;
			}
		}

		/// <summary>
		/// Opens the target. videoCodec and audioCodec are ffmpeg encoder names (null: ffmpeg's
		/// choice for the container); audioSource, when given, is a file whose audio from
		/// audioStart on, as long as the video, goes into the target.
		/// </summary>
		public VideoFrameWriter(string path, Size size, int rateNum, int rateDen,
			string videoCodec, string videoOptions, string audioSource, double audioStart, string audioCodec)
		{
			if (size.Width <= 0 || size.Height <= 0)
				throw new ArgumentException("Frame size " + size.Width + "x" + size.Height);
			if (rateNum <= 0 || rateDen <= 0)
				throw new ArgumentException("Frame rate " + rateNum + "/" + rateDen);
			Path = path;
			Size = size;
			RateNum = rateNum;
			RateDen = rateDen;
			mImageFormat = ImageFormatOf(path);
			if (mImageFormat != null)
				return;
			string args = "-v error -y -f rawvideo -pix_fmt bgra -s " + size.Width + "x" + size.Height
				+ " -framerate " + rateNum + "/" + rateDen + " -i -";
			if (audioSource != null)
				args += (audioStart > 0 ? " -ss " + FFmpegTool.Num(audioStart) : "") + " -i " + FFmpegTool.Quote(audioSource)
					+ " -map 0:v:0 -map 1:a:0? -shortest" + (audioCodec != null ? " -c:a " + audioCodec : "");
			else
				args += " -an";
			if (videoCodec != null)
				args += " -c:v " + videoCodec;
			if (!string.IsNullOrEmpty(videoOptions))
				args += " " + videoOptions;
			args += " " + FFmpegTool.Quote(path);
			mProcess = FFmpegTool.Start(FFmpegTool.FFmpegPath, args, true, false);
			mPipe = mProcess.StandardInput.BaseStream;
		}

		/// <summary>Writes one frame of BGRA rows in the writer's size.</summary>
		public void WriteFrame(byte[] bgra)
		{
			if (bgra.Length != Size.Width * Size.Height * 4)
				throw new ArgumentException("Frame of " + bgra.Length + " bytes for " + Size.Width + "x" + Size.Height);
			if (mImageFormat != null) {
				// An image target keeps the first frame.
				if (FramesWritten == 0) {
					using (Bitmap bmp = MediaSource.BgraToBitmap(bgra, Size.Width, Size.Height))
						bmp.Save(Path, mImageFormat);
				}
			}
			else {
				try {
					mPipe.Write(bgra, 0, bgra.Length);
				}
				catch (IOException e) {
					throw new IOException("ffmpeg stopped: " + FFmpegTool.ErrorText(mProcess), e);
				}
			}
			FramesWritten++;
		}

		/// <summary>Ends the file; throws when ffmpeg reports a failure.</summary>
		public void Close()
		{
			if (mProcess == null)
				return;
			Process p = mProcess;
			mProcess = null;
			try {
				mPipe.Close();
			}
			catch (IOException) {
			}
			p.WaitForExit();
			int code = p.ExitCode;
			string err = FFmpegTool.ErrorText(p);
			p.Dispose();
			if (code != 0)
				throw new IOException("ffmpeg failed (" + code + "): " + err);
		}

		/// <summary>Stops without finishing the file.</summary>
		public void Abort()
		{
			if (mProcess == null)
				return;
			try {
				if (!mProcess.HasExited)
					mProcess.Kill();
				mProcess.WaitForExit();
			}
			catch (InvalidOperationException) {
			}
			mProcess.Dispose();
			mProcess = null;
		}

		public void Dispose()
		{
			Abort();
		}
	}
}
