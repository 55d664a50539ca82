/*
 * Keeps the state of one Mercalli clip transcode: display attributes, the clip's Mercalli unit,
 * encode settings, a tryout flag, native export and process pointers, and two decoration images.
 * PrvDispose only calls ReleaseResources, while Dispose also runs the base class disposal
 * afterwards.
 */
using System;

namespace melveLia.Medulla.SDK.Mercalli.MercalliServiceClr
{
    using melveLia.MedullaClr;
    using melveLia.MedullaClr.MediaClr.Service;

    using System.Drawing;
    using melveLia.MedullaClr.MediaClr;
    using System.Windows.Forms;

    public unsafe partial class MercalliClipTranscoder : MediaClipTranscoder, IDisposable
    {
        private CommonDisplayAttributs DisplayAttributs;
        private object MercalliUnit;
        private MediaEncodeSettings Settings;

        private bool Tryout;

        private melveLia.Medulla.Media.IExportMedia* mExportMedia;
        private melveLia.Medulla.Media.IMediaTranscoderProcess* mTranscoderProcess;

        private Image SourceDecoImage;
        private Image TargetDecoImage;

        private void Release()
        {
            ReleaseResources();
        }

        public override void PrvDispose()
        {
            ReleaseResources();
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing == true)
            {
                try
                {
                    Release();
                }
                finally
                {
                    // Sits in finally so the base class is disposed even when releasing resources
                    // throws.
                    base.Dispose();
                }
            }
            else
            {
                // The false path skips base.Dispose and releases only this class's resources.
                ReleaseResources();
            }
        }

        public sealed override void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
