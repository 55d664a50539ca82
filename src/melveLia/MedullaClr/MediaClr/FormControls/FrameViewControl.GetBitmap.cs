/*
 * Builds Bitmaps from frames: a saveable image of the frame at CurrentTimeCode, and the
 * FrameBitmap rebuilt from DisplayFrame.
 */
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.MedullaClr.MediaClr;
using System.Drawing;


namespace melveLia.MedullaClr.MediaClr.FormControls
{
    public partial class FrameViewControl
    {

        public Bitmap GetCurrentSaveableBitmap()
        {

            // Returns null when GetNormalFrame finds no frame at CurrentTimeCode.
            var frame = GetNormalFrame(CurrentTimeCode);

            Bitmap image = null;

            if (frame != null)
            {
                image = frame.CreateBitmap(DisplayFieldType);
            }

            return image;
        }

        void UpdateBitmapFromDisplayFrame()
        {
            // A FrameToBitmap delegate, when set, replaces the default DisplayFieldType
            // conversion. The default path needs DisplayFrame to be non-null.
            if (this.FrameToBitmap != null)
            {
                FrameBitmap = this.FrameToBitmap(DisplayFrame);
            }
            else
            {
                FrameBitmap = DisplayFrame.CreateBitmap(DisplayFieldType);
            }
        }

    }
}
