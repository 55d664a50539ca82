/*
 * Per-frame result holder with a mean error, an iteration count and float arrays for trajectory
 * and map components; the arrays stay null until a caller assigns them.
 */
using melveLia.MedullaClr;

namespace melveLia.Medulla.SDK.Mercalli.MercalliServiceClr
{
    /// <summary>
    /// Info for a single frame
    /// </summary>
    public class UnjelloFrameInfo
    {
        public UnjelloFrameInfo() 
        { 
        }

        public float MeanError;
        public int Iterations;
        public float[] TrajTx;
        public float[] TrajTy;
        public float[] TrajRz;
        public float[] MapUX;
        public float[] MapUY;
        public float[] MapVX;
        public float[] MapVY;
    }
}
