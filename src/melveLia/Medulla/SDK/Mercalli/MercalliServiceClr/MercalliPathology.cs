using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;

namespace melveLia.Medulla.SDK.Mercalli.MercalliServiceClr
{
    /// <summary>
    /// Timecodes and frame infos of a stabilization
    /// </summary>
    public class MercalliPathology
    {
        /// <summary>
        /// Parallel to mTimeCodes; entry i describes the frame at mTimeCodes[i].
        /// </summary>
        private DeshakeFrameInfo[] mFrameInfos;
        private TimeCode[] mTimeCodes;

        /// <summary>
        /// Construct a new pathology
        /// </summary>
        public MercalliPathology()
        {
            Clear();
        }

        /// <summary>
        /// Get count of the entries in the pathology
        /// </summary>
        public int Count
        {
            get
            {
                // A null array counts as empty, so Count is never negative.
                return (mTimeCodes != null) ? mTimeCodes.Length : 0;
            }
        }

        /// <summary>
        /// Get timecodes array
        /// </summary>
        public TimeCode[] TimeCodes
        {
            get
            {
                // Returns the stored array itself, so changes made by a caller show up here.
                return mTimeCodes;
            }
        }

        /// <summary>
        /// Get frame infos array
        /// </summary>
        public DeshakeFrameInfo[] FrameInfos
        {
            get
            {
                return mFrameInfos;
            }
        }

        /// <summary>
        /// Clear this pathology
        /// </summary>
        public void Clear()
        {
            // Empty arrays rather than null, so IndexNearTime can read Length right after
            // construction.
            mFrameInfos = new DeshakeFrameInfo[] { };
            mTimeCodes = new TimeCode[] { };
        }

        /// <summary>
        /// Set the pathology to the given timecodes and frame infos
        /// </summary>
        public void Set(TimeCode[] tcs, DeshakeFrameInfo[] fis)
        {
            // Stores the arrays without copying. Count follows tcs only, so fis should have the
            // same length.
            mFrameInfos = fis;
            mTimeCodes = tcs;
        }

        /// <summary>
        /// Find index for given TimeCode
        /// </summary>
        public int IndexNearTime(TimeCode tc)
        {
            // Uses only the Time of tc and ignores its timebase.
            return IndexNearTime(tc.Time);
        }

        /// <summary>
        /// Find index for given TimeCode
        /// </summary>
        public int IndexNearTime(double time)
        {
            // Binary search over mTimeCodes, which must be sorted by ascending Time. With fewer
            // than two entries the loop never runs and -1 comes back.
            int index = -1;
            int left = 0;
            int n = mTimeCodes.Length;
            while (n > 1)
            {
                // Probes the middle of the window [left, left + n). The ±1 steps below mean the
                // result can land one before or one past the probe, so it is near the time but not
                // an exact match.
                index = left + (n / 2);
                if (mTimeCodes[index].Time > time)
                {
                    index--;
                    n = n / 2;
                }
                else
                {
                    index++;
                    left = index;
                    // Drops the probe and everything left of it. For example, n = 4 leaves (4 - 1)
                    // / 2 = 1.
                    n = (n - 1) / 2; 
                }
            }
            return index;
        }

        /// <summary>
        /// Get TimeCode in pathology for given TimeCode timestamp.
        /// </summary>
        public TimeCode GetTimeCodeForTime(double time, Rational frameRate)
        {
            int index = IndexNearTime(time);
            // IndexNearTime can return -1 or mTimeCodes.Length, so the range is checked before
            // indexing.
            if ((index < 0) || (index >= mTimeCodes.Length))
            {
                return TimeCode.Disabled;
            }
            else
            {
                if (Rational.IsDisabledOrInvalid(frameRate))
                {
                    return mTimeCodes[index];
                }
                else
                {
                    // Re-expresses the found timecode with a timebase of one frame duration,
                    // rounded, for example 1/25 for 25 fps.
                    return TimeCode.ChangeTimebase(mTimeCodes[index], frameRate.Inverse, TimeCode.TimeCodeRound.Round);
                }
            }
        }

        /// <summary>
        /// Get TimeCode in pathology for given index
        /// </summary>
        public TimeCode GetTimeCodeAt(int index)
        {
            // No range check; an index out of range throws.
            return mTimeCodes[index];
        }

        /// <summary>
        /// Get DeshakeFrameInfo in pathology for given index
        /// </summary>
        public DeshakeFrameInfo GetFrameInfoAt(int index)
        {
            return mFrameInfos[index];
        }
    }
}
