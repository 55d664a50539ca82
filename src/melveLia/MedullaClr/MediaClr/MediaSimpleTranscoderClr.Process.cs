using System;
using System.Runtime.InteropServices;
using melveLia.Medulla.Media;

namespace melveLia.MedullaClr.MediaClr {
	/// <summary>
	/// The conversion itself: a transcoder process of the media engine (created from
	/// MedullaMedia.CLSID_MediaTranscoder) converts the source's cut into the target.
	/// </summary>
	public partial class MediaSimpleTranscoderClr {
		private const Int32 E_ABORT			= unchecked((Int32)0x80004004);
		private const Int32 E_FAIL			= unchecked((Int32)0x80004005);
		private const Int32 E_NOTIMPL		= unchecked((Int32)0x80004001);
		private const Int32 E_INVALIDARG	= unchecked((Int32)0x80070057);

		private unsafe void*	mTranscoderProcess;
		private string			mSourceFileName;
		private string			mTargetFileName;
		private TimeCode		mCutIn;
		private TimeCode		mCutOut;
		private bool			mVideoEnabled;
		private bool			mAudioEnabled;
		private Guid			mEncodeProfile;
		private Guid			mVideoFormat;
		private Guid			mVideoCodec;
		private Guid			mAudioCodec;
		private System.Drawing.Size mPixelSize;
		private Guid			mSourceCryptType;
		private Guid			mTargetCryptType;
		private string			mSourceCryptKey;
		private string			mTargetCryptKey;

		~MediaSimpleTranscoderClr() {
			Dispose(false);
			}

		private unsafe void FreeUnmanaged() {
			if (mTranscoderProcess != null) {
				GCHandle handle = GCHandle.FromIntPtr((IntPtr)mTranscoderProcess);
				mTranscoderProcess = null;
				MediaTranscodeProcess process = handle.Target as MediaTranscodeProcess;
				handle.Free();
				if (process != null)
					process.Dispose();
				}
			return;
			}

		private static double SecondsOf(TimeCode tc) {
			return TimeCode.IsDisabledOrInvalid(tc) ? -1.0 : tc.Time;
			}

		/// <summary>
		/// Converts the source (from CutIn to CutOut, each when set) into the target, in PixelSize
		/// (when set) and with the codecs asked. Returns an HRESULT: 0 when the target is written.
		/// </summary>
		public unsafe Int32 Transcode() {
			if (string.IsNullOrEmpty(mSourceFileName) || string.IsNullOrEmpty(mTargetFileName))
				return E_INVALIDARG;
			// The engine's transcoder reads and writes plain files only.
			if (mSourceCryptType != Guid.Empty || mTargetCryptType != Guid.Empty)
				return E_NOTIMPL;
			if (mVideoEnabled == false)
				return E_NOTIMPL;
			MedullaMedia.ValidateClsids();
			FreeUnmanaged();
			MediaTranscodeProcess process = MediaClassRegistry.CreateInstance(MedullaMedia.CLSID_MediaTranscoder) as MediaTranscodeProcess;
			if (process == null)
				return E_FAIL;
			mTranscoderProcess = (void*)GCHandle.ToIntPtr(GCHandle.Alloc(process));

			process.SourcePath		= mSourceFileName;
			process.TargetPath		= mTargetFileName;
			process.CutInTime		= SecondsOf(mCutIn);
			process.CutOutTime		= SecondsOf(mCutOut);
			process.VideoEnabled	= mVideoEnabled;
			process.AudioEnabled	= mAudioEnabled;
			process.VideoCodec		= mVideoCodec;
			process.AudioCodec		= mAudioCodec;
			process.VideoFormat		= mVideoFormat;
			process.EncodeProfile	= mEncodeProfile;
			process.PixelSize		= mPixelSize;
			try {
				process.Run();
				}
			catch (OperationCanceledException) {
				return E_ABORT;
				}
			catch (NotSupportedException e) {
				Medulla.VerboseException(e);
				return E_NOTIMPL;
				}
			catch (Exception e) {
				Medulla.VerboseException(e);
				return E_FAIL;
				}
			return 0;
			}
		}
	}
