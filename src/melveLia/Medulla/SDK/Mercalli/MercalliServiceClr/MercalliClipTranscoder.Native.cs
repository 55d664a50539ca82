using System;
using System.Drawing;
using System.IO;

namespace melveLia.Medulla.SDK.Mercalli.MercalliServiceClr
{
    using melveLia.MedullaClr.MediaClr.Service;

    /// <summary>
    /// Exports one clip stabilised: the engine's transcoder process decodes the clip's cut range,
    /// renders every frame through the deshaker of the clip's Mercalli unit and writes it into the
    /// export media (the clip's own file, or the shared one of a combined export).
    /// </summary>
    public unsafe partial class MercalliClipTranscoder
    {
        public MercalliClipTranscoder(MediaClip sourceClip, MediaClip targetClip, MediaEncodeSettings settings, bool tryoutMode, Image sourceDecoImage, Image targetDecoImage, CommonDisplayAttributs displayAttributs, object mercalliUnit, MediaClipMonolithicTranscoder monolithicTranscoder)
            : base(sourceClip, targetClip, settings, tryoutMode, monolithicTranscoder)
        {
            if (mercalliUnit == null)
            {
                throw new ArgumentNullException("mercalliUnit");
            }
            Settings = settings;
            Tryout = tryoutMode;
            SourceDecoImage = sourceDecoImage;
            TargetDecoImage = targetDecoImage;
            DisplayAttributs = displayAttributs;
            MercalliUnit = mercalliUnit;
            mExportMedia = null;
            mTranscoderProcess = null;
        }

        public override float Progress
        {
            get { return (mTranscoderProcess != null) ? mTranscoderProcess->GetProgress() : 0; }
        }

        /// <summary>
        /// One frame a call; false once the cut range is written. An error of the engine throws.
        /// </summary>
        public override bool MoveNext()
        {
            if (mTranscoderProcess == null)
            {
                Begin();
            }
            int ret = mTranscoderProcess->Step();
            if (ret < 0)
            {
                throw new Exception("Could not export frame: " + SourceClip.FileName);
            }
            return ret == 0;
        }

        public override void Abort()
        {
            if (mExportMedia != null && MonolithicTranscoder == null)
            {
                mExportMedia->Abort();
            }
        }

        private void Begin()
        {
            MediaClipMonolithicTranscoderImp shared = MonolithicTranscoder as MediaClipMonolithicTranscoderImp;
            if (shared != null)
            {
                mExportMedia = shared.GetExportMedia();
            }
            else
            {
                if (TargetClip == null || TargetClip == SourceClip)
                {
                    throw new InvalidOperationException("The export has no target file");
                }
                string path = TargetClip.GetFullFileName();
                string folder = Path.GetDirectoryName(path);
                if (!string.IsNullOrEmpty(folder))
                {
                    Directory.CreateDirectory(folder);
                }
                mExportMedia = melveLia.Medulla.Media.IExportMedia.Create(path, Settings, SourceClip.GetFullFileName(), SourceClip.CutInTimeCode.Time);
            }
            if (mExportMedia == null)
            {
                throw new InvalidOperationException("The combined export has not begun");
            }
            mTranscoderProcess = melveLia.Medulla.Media.IMediaTranscoderProcess.Create(SourceClip.GetFullFileName(), SourceClip.CutInTimeCode.Time, SourceClip.CutOutTimeCode.Time, Module1.DeshakerOf(MercalliUnit), mExportMedia);
        }

        /// <summary>
        /// Frees the transcoder process and closes the clip's own export file (a shared one is
        /// closed by the combined export).
        /// </summary>
        private void ReleaseResources()
        {
            if (mTranscoderProcess != null)
            {
                melveLia.Medulla.Media.IMediaTranscoderProcess.Release(mTranscoderProcess);
                mTranscoderProcess = null;
            }
            if (mExportMedia != null)
            {
                if (!(MonolithicTranscoder is MediaClipMonolithicTranscoderImp))
                {
                    melveLia.Medulla.Media.IExportMedia.Release(mExportMedia);
                }
                mExportMedia = null;
            }
        }
    }
}
