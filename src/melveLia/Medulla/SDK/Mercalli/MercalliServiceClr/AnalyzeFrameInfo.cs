namespace melveLia.Medulla.SDK.Mercalli.MercalliServiceClr
{
    /// <summary>
    /// Info for a single frame
    /// </summary>
    public class AnalyzeFrameInfo
    {
        /// <summary>
        /// Motion measured for one frame during analysis, before stabilization is applied.
        /// </summary>
        public AnalyzeFrameInfo() 
        { 
        }

        // Transformation of the current frame
        public float XTranslate;
        public float YTranslate;
        public float ZTranslate;
        public float XRotation;
        public float YRotation;
        public float ZRotation;
    }
}
