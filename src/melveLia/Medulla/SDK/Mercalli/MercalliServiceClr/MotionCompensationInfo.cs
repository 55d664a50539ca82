/*
 * Plain data holder for a motion compensation run. It has timecodes marking the first, last and
 * end frames and the last field, frame and field counts, an interlacing flag and three required
 * view scales. The constructor assigns nothing, so every field keeps its default until a caller
 * sets it.
 */
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;

namespace melveLia.Medulla.SDK.Mercalli.MercalliServiceClr
{
    /// <summary>
    /// Info for the current motion compensation
    /// </summary>
    public class MotionCompensationInfo
    {
        public MotionCompensationInfo()
        {
        }

        public melveLia.MedullaClr.MediaClr.TimeCode FrameFirstTimeCode;
        public melveLia.MedullaClr.MediaClr.TimeCode FrameLastTimeCode;
        public melveLia.MedullaClr.MediaClr.TimeCode FieldLastTimeCode;
        public melveLia.MedullaClr.MediaClr.TimeCode FrameEndTimeCode;
        public int FrameCount;
        public int FieldCount;
        public bool Interlaced;
        public float MaxRequiredViewScale;
        public float MinRequiredViewScale;
        public float MedRequiredViewScale;
    }
}
