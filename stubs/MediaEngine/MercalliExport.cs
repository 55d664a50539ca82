// Stand-in for the native export interfaces the stabilisation service holds by pointer: the
// export media a clip's frames are written to (IExportMedia), the shared export media of a combined
// export (IExportMediaShell, laid out as an IExportMedia) and the transcoder process that decodes
// a clip, renders each frame through the clip's deshaker and writes it (IMediaTranscoderProcess).
// Frames are decoded and written through Debian's ffmpeg (MediaSource, VideoFrameWriter). The
// structs live in unmanaged memory and reach their managed state through a GC handle.

using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using melveLia.Medulla.SDK.Mercalli;

namespace melveLia.Medulla.Media
{
	/// <summary>
	/// A target file, encoded as the export settings say (codec, quality, frame size; empty: the
	/// size of the frames written), at the rate of the first frame written to it. With an audio
	/// source, the audio from audioStart on, as long as the video, goes in too; without one (a
	/// combined export), the audio of each clip written, as long as its frames.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public unsafe struct IExportMedia
	{
		IntPtr mState;

		public static IExportMedia* Create(string path, melveLia.MedullaClr.MediaClr.Service.MediaEncodeSettings settings, string audioSource, double audioStart)
		{
			var p = (IExportMedia*)Marshal.AllocHGlobal(sizeof(IExportMedia));
			p->mState = GCHandle.ToIntPtr(GCHandle.Alloc(new ExportTarget(path, settings, audioSource, audioStart)));
			return p;
		}

		/// <summary>Closes the file (finishing it) and frees the object.</summary>
		public static void Release(IExportMedia* p)
		{
			if (p == null)
				return;
			GCHandle h = GCHandle.FromIntPtr(p->mState);
			((ExportTarget)h.Target).Close();
			h.Free();
			Marshal.FreeHGlobal((IntPtr)p);
		}

		internal ExportTarget Target { get { return (ExportTarget)GCHandle.FromIntPtr(mState).Target; } }

		public long GetFramesWritten() { return Target.FramesWritten; }

		public void Abort() { Target.Abort(); }
	}

	/// <summary>The export media all clips of a combined export go into.</summary>
	[StructLayout(LayoutKind.Sequential)]
	public unsafe struct IExportMediaShell
	{
		// Same layout as IExportMedia, so a shell pointer serves as one.
		IExportMedia mMedia;

		public static IExportMediaShell* Create(string path, melveLia.MedullaClr.MediaClr.Service.MediaEncodeSettings settings)
		{
			return (IExportMediaShell*)IExportMedia.Create(path, settings, null, 0);
		}

		public static void Release(IExportMediaShell* p)
		{
			IExportMedia.Release((IExportMedia*)p);
		}
	}

	internal class ExportTarget
	{
		readonly string mPath, mCodec, mOptions, mAudioSource, mAudioCodec;
		readonly double mAudioStart;
		readonly Size mPixelSize;
		VideoFrameWriter mWriter;
		readonly System.Collections.Generic.List<string> mAudioParts;
		string mAudioInputs = "", mAudioLabels = "";
		int mAudioFiles;

		public ExportTarget(string path, melveLia.MedullaClr.MediaClr.Service.MediaEncodeSettings settings, string audioSource, double audioStart)
		{
			mPath = path;
			var encode = new MediaTranscodeProcess { EncodeProfile = settings.EncodeProfile };
			mCodec = MediaTranscodeProcess.VideoEncoder(settings.VideoCodec);
			mOptions = encode.VideoOptions(mCodec);
			mPixelSize = settings.PixelSize;
			if (settings.AudioEnabled && !settings.IsImageContainer) {
				mAudioSource = audioSource;
				mAudioStart = Math.Max(0, audioStart);
				mAudioCodec = MediaTranscodeProcess.AudioEncoder(settings.AudioCodec);
				if (audioSource == null)
					mAudioParts = new System.Collections.Generic.List<string>();
			}
		}

		public long FramesWritten { get { return mWriter == null ? 0 : mWriter.FramesWritten; } }

		/// <summary>The size of the frames written so far; empty before the first.</summary>
		public Size Size { get { return mWriter == null ? Size.Empty : mWriter.Size; } }

		/// <summary>
		/// A combined export: the audio of a clip written (from start on, as long as its frames;
		/// silence for a clip without) follows that of the clips before it.
		/// </summary>
		public void AddAudio(string path, double start, double duration, bool hasAudio)
		{
			if (mAudioParts == null)
				return;
			string label = "[a" + mAudioParts.Count + "]";
			if (hasAudio) {
				mAudioInputs += " -ss " + FFmpegTool.Num(start) + " -i " + FFmpegTool.Quote(path);
				mAudioParts.Add("[" + ++mAudioFiles + ":a:0]apad,atrim=duration=" + FFmpegTool.Num(duration) + label);
			}
			else
				mAudioParts.Add("aevalsrc=0:d=" + FFmpegTool.Num(duration) + label);
			mAudioLabels += label;
		}

		public void Write(byte[] bgra, Size size, int rateNum, int rateDen)
		{
			if (mWriter == null) {
				string options = mOptions;
				if (!mPixelSize.IsEmpty && mPixelSize != size)
					options = (options == null ? "" : options + " ") + "-vf scale=" + mPixelSize.Width + ":" + mPixelSize.Height;
				mWriter = new VideoFrameWriter(mPath, size, rateNum, rateDen, mCodec, options, mAudioSource, mAudioStart, mAudioCodec);
			}
			mWriter.WriteFrame(bgra);
		}

		public void Close()
		{
			if (mWriter != null) {
				mWriter.Close();
				mWriter = null;
				if (mAudioFiles > 0)
					MuxAudio();
			}
		}

		/// <summary>Puts the audio of the clips written, one after the other, beside the video.</summary>
		void MuxAudio()
		{
			string video = mPath + ".video";
			File.Delete(video);
			File.Move(mPath, video);
			try {
				FFmpegTool.Run(FFmpegTool.FFmpegPath, "-v error -nostdin -y -i " + FFmpegTool.Quote(video) + mAudioInputs
					+ " -filter_complex " + FFmpegTool.Quote(string.Join(";", mAudioParts) + ";" + mAudioLabels + "concat=n=" + mAudioParts.Count + ":v=0:a=1[a]")
					+ " -map 0:v:0 -map [a] -c:v copy" + (mAudioCodec != null ? " -c:a " + mAudioCodec : "") + " " + FFmpegTool.Quote(mPath));
			}
			finally {
				File.Delete(video);
			}
		}

		public void Abort()
		{
			if (mWriter != null) {
				mWriter.Abort();
				mWriter = null;
			}
		}
	}

	/// <summary>
	/// Decodes the frames from start to end (seconds; end &lt;= start: to the end) of a file,
	/// renders each through the deshaker and writes it into the export media. Step: 0 more,
	/// 1 done, negative error.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public unsafe struct IMediaTranscoderProcess
	{
		IntPtr mState;

		public static IMediaTranscoderProcess* Create(string path, double start, double end, CDeshakerV4* deshaker, IExportMedia* target)
		{
			var p = (IMediaTranscoderProcess*)Marshal.AllocHGlobal(sizeof(IMediaTranscoderProcess));
			p->mState = GCHandle.ToIntPtr(GCHandle.Alloc(new TranscodeRun(path, start, end, deshaker, target)));
			return p;
		}

		public static void Release(IMediaTranscoderProcess* p)
		{
			if (p == null)
				return;
			GCHandle h = GCHandle.FromIntPtr(p->mState);
			((TranscodeRun)h.Target).Close();
			h.Free();
			Marshal.FreeHGlobal((IntPtr)p);
		}

		TranscodeRun Run { get { return (TranscodeRun)GCHandle.FromIntPtr(mState).Target; } }

		public int Step() { return Run.Step(); }

		public float GetProgress() { return Run.Progress; }
	}

	internal unsafe class TranscodeRun
	{
		readonly string mPath;
		readonly double mStart, mEnd;
		readonly CDeshakerV4* mDeshaker;
		readonly IExportMedia* mTarget;
		MediaSource mSource;
		VideoFrameReader mReader;
		long mFirst, mCount, mDone;
		double mRate;
		bool mFinished;

		public TranscodeRun(string path, double start, double end, CDeshakerV4* deshaker, IExportMedia* target)
		{
			mPath = path;
			mStart = start;
			mEnd = end;
			mDeshaker = deshaker;
			mTarget = target;
		}

		public float Progress { get { return mFinished ? 1f : (mCount > 0 ? Math.Min(1f, (float)mDone / mCount) : 0f); } }

		public int Step()
		{
			if (mFinished)
				return 1;
			try {
				if (mReader == null) {
					mSource = MediaSource.Open(mPath);
					SourceStreamInfo v = mSource.Video;
					if (v == null)
						return -1;
					mRate = v.RateNum > 0 && v.RateDen > 0 ? (double)v.RateNum / v.RateDen : 25.0;
					long total = v.FrameCount > 0 ? v.FrameCount : (long)Math.Round((v.Duration > 0 ? v.Duration : mSource.Duration) * mRate);
					mFirst = Math.Max(0, (long)Math.Round(mStart * mRate));
					long last = mEnd > mStart ? Math.Min(total, (long)Math.Round(mEnd * mRate)) : total;
					mCount = Math.Max(0, last - mFirst);
					mReader = new VideoFrameReader(mSource);
				}
				SourceStreamInfo s = mSource.Video;
				// a later clip of a combined export is decoded at the size of the frames written before
				Size size = mTarget->Target.Size.IsEmpty ? new Size(s.Width, s.Height) : mTarget->Target.Size;
				byte[] frame = mDone < mCount ? mReader.ReadFrame(mFirst + mDone, size) : null;
				if (frame == null) {
					if (mDone == 0)
						return -1;
					return Finish();
				}
				byte[] output = frame;
				if (mDeshaker != null) {
					output = new byte[frame.Length];
					mDeshaker->RenderStabilized(frame, output, size.Width, size.Height, (mFirst + mDone) / mRate);
				}
				mTarget->Target.Write(output, size, s.RateNum > 0 ? s.RateNum : 25, s.RateDen > 0 ? s.RateDen : 1);
				mDone++;
				return mDone >= mCount ? Finish() : 0;
			}
			catch (Exception e) {
				melveLia.MedullaClr.Medulla.VerboseException(e);
				return -1;
			}
		}

		int Finish()
		{
			mFinished = true;
			mTarget->Target.AddAudio(mPath, mFirst / mRate, mDone / mRate, mSource.Audio != null);
			Close();
			return 1;
		}

		public void Close()
		{
			if (mReader != null) {
				mReader.Dispose();
				mReader = null;
			}
			if (mSource != null) {
				mSource.Dispose();
				mSource = null;
			}
		}
	}
}
