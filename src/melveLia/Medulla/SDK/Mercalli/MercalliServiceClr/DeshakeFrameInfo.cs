using melveLia.MedullaClr;

namespace melveLia.Medulla.SDK.Mercalli.MercalliServiceClr
{
    /// <summary>
    /// Info for a single frame
    /// </summary>
    public class DeshakeFrameInfo
    {
        /// <summary>
        /// Per-frame stabilization result: the applied transform plus rolling-shutter data.
        /// </summary>
        public DeshakeFrameInfo() 
        { 
        }
        
        // Transformation of the current frame
        public float XTranslate;
        public float YTranslate;
        public float ZTranslate;
        public float XRotation;
        public float YRotation;
        public float ZRotation;
        
        // Additional informations for rolling shutter repair
        public float RSTranslateX;
        public float RSTranslateY;
        public float RSError;
        public float RSSpeed;
        /// <summary>
        /// RequiredZoomIn and ZoomIn are kept as separate values.
        /// </summary>
        public float RequiredZoomIn;
        public float ZoomIn;
        public int RSIterations;
    }
}
