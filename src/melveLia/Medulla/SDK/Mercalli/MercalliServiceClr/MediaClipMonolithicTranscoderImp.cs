/*
 * Holds a native export-media shell pointer for a monolithic transcode and follows the dispose
 * pattern to tear it down. GetExportMedia hands the pointer out as the IExportMedia interface, and
 * disposal releases this class's resources before the base class finishes.
 */
using System;

namespace melveLia.Medulla.SDK.Mercalli.MercalliServiceClr
{
    using melveLia.MedullaClr;
    using melveLia.MedullaClr.MediaClr.Service;

    public unsafe partial class MediaClipMonolithicTranscoderImp : MediaClipMonolithicTranscoder, IDisposable
    {
        private melveLia.Medulla.Media.IExportMediaShell* mExportMedia;

        private void Release()
        {
            ReleaseResources();
        }

        public melveLia.Medulla.Media.IExportMedia* GetExportMedia()
        {
            // The cast reinterprets the pointer without any runtime check, and a null field comes
            // back as null.
            return (melveLia.Medulla.Media.IExportMedia*)mExportMedia;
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
                    base.Dispose();
                }
            }
            else
            {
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
