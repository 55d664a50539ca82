/*
 * Opens and closes the single export media that every clip transcoder of a combined export writes
 * into. Begin must run before the clip transcoders take the media, and End only after they finish,
 * because a clip transcoder that shares this media never releases it itself.
 */
using System;
using System.IO;

namespace melveLia.Medulla.SDK.Mercalli.MercalliServiceClr
{
    using melveLia.MedullaClr.MediaClr.Service;

    /// <summary>
    /// The combined export: one export media (the engine's shell) that every clip transcoder of
    /// the run writes into, opened by Begin and finished by End.
    /// </summary>
    public unsafe partial class MediaClipMonolithicTranscoderImp
    {
        public MediaClipMonolithicTranscoderImp(MediaClip targetClip, MediaEncodeSettings settings, bool tryoutMode)
            : base(targetClip, settings, tryoutMode)
        {
            mExportMedia = null;
        }

        public static MediaClipMonolithicTranscoderImp From(MediaTranscodeServiceComponent.CreateMonolithicTranscoderEventArgs e)
        {
            return new MediaClipMonolithicTranscoderImp(e.TargetClip, e.Settings, e.TryoutMode);
        }

        public override void Begin()
        {
            // Releasing first lets Begin run again without leaving an earlier shell open.
            ReleaseResources();
            string path = TargetClip.GetFullFileName();
            string folder = Path.GetDirectoryName(path);
            // A bare file name yields an empty folder and a root path yields null; neither has a
            // folder to create.
            if (!string.IsNullOrEmpty(folder))
            {
                Directory.CreateDirectory(folder);
            }
            mExportMedia = melveLia.Medulla.Media.IExportMediaShell.Create(path, Settings);
        }

        public override void End()
        {
            ReleaseResources();
        }

        private void ReleaseResources()
        {
            if (mExportMedia != null)
            {
                melveLia.Medulla.Media.IExportMediaShell.Release(mExportMedia);
                // Clearing the field makes a repeated End, or the Begin that follows it, skip the
                // release.
                mExportMedia = null;
            }
        }
    }
}
