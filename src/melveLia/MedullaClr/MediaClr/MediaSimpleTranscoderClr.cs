/*
 * Holds the settings for one transcode job as plain properties over private fields: source and
 * target file names, cut points, video and audio switches, profile, format and codec GUIDs, pixel
 * size, and an encryption type and key for each side. A new instance starts with no native process
 * pointer, both cut points disabled and both streams enabled. Disposal ends in FreeUnmanaged
 * either way, and the public Dispose also suppresses finalization.
 */
using System;
using melveLia;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;
using System.Runtime.InteropServices;

namespace melveLia.MedullaClr.MediaClr {
	public partial class MediaSimpleTranscoderClr : IMediaTranscoderClr, IDisposable {

		/// <summary>
		/// The native process pointer starts null, so no unmanaged state is held at first.
		/// </summary>
		public unsafe MediaSimpleTranscoderClr()
		{
			mTranscoderProcess = (void*) 0;

			// Both cut points start as TimeCode.Disabled rather than a time.
			CutIn		= TimeCode.Disabled;
			CutOut		= TimeCode.Disabled;
			VideoEnabled= true;
			AudioEnabled= true;			
			return;

			}
		/// <summary>
		/// Managed cleanup path; here it does the same work as the disposing=false branch of
		/// Dispose(bool).
		/// </summary>
		private void Destroy () {
			FreeUnmanaged();
			return;

			}
		public string SourceFileName {
			get {
				return mSourceFileName;
				}
			set {
				mSourceFileName		= value;

			return;
				}

			}
		public string TargetFileName {
			get {
				return mTargetFileName;
				}
			set {
				mTargetFileName			= value;
			
			return;
				}

			}
		public TimeCode CutIn {
			get {
				return mCutIn;
				}
			set {
				mCutIn			= value;
			
			return;
				}

			}
		public TimeCode CutOut {
			get {
				return mCutOut;
				}
			set {
				mCutOut			= value;
			
			return;
				}

			}
		public bool VideoEnabled {
			// The U1 marker makes this bool marshal as a single byte when it crosses to native
			// code; AudioEnabled uses the same marker.
			[return: MarshalAs(UnmanagedType.U1)]
			get {
				return mVideoEnabled;
				}
			[param: MarshalAs(UnmanagedType.U1)]
			set {
				mVideoEnabled	= value;
			
			return;
				}

			}
		public bool AudioEnabled {
			[return: MarshalAs(UnmanagedType.U1)]
			get {
				return mAudioEnabled;
				}
			[param: MarshalAs(UnmanagedType.U1)]
			set {
				mAudioEnabled	= value;

				return;
				}

			}
		public Guid EncodeProfile {
			get {
				return mEncodeProfile;
				}
			set {
				mEncodeProfile		= value;
			
				return;
				}

			}
		public Guid VideoFormat {
			get {
				return mVideoFormat;
				}
			set {
				mVideoFormat		= value;
			
				return;
				}

			}
		public Guid VideoCodec {
			get {
				return mVideoCodec;
				}
			set {
				mVideoCodec			= value;
			
				return;
				}

			}
		public Guid AudioCodec {
			get {
				return mAudioCodec;
				}
			set {
				mAudioCodec			= value;
			
				return;
				}

			}
		public System.Drawing.Size PixelSize {
			get {
				return mPixelSize;
				}
			set {
				mPixelSize			= value;

				return;
				}

			}
		public Guid SourceCryptType {
			get {
				return mSourceCryptType;
				}
			set {
				mSourceCryptType	= value;
			
				return;
				}

			}
		public Guid TargetCryptType {
			get {
				return mTargetCryptType;
				}
			set {
				mTargetCryptType	= value;
			
				return;
				}

			}
		public string SourceCryptKey {
			get {
				return mSourceCryptKey;
				}
			set {
				mSourceCryptKey		= value;
			
				return;
				}

			}
		public string TargetCryptKey {
			get {
				return mTargetCryptKey;
				}
			set {
				mTargetCryptKey		= value;
			
				return;
				}

			}
		public override Int32 Abort ()
		{
			return 0;
			}
		/// <summary>
		/// disposing is true when called from the public Dispose; both branches reach
		/// FreeUnmanaged, the true one by way of Destroy.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
			if (disposing)
				Destroy();
			else
				FreeUnmanaged();

			return;
			}
		public void Dispose() {
			Dispose(true);
			// Keeps the runtime from also finalizing this object once it has been disposed
			// explicitly.
			GC.SuppressFinalize(this);

			return;
			}
		}
	}
