/*
 * Plain holder of limits for translation and rotation on the X, Y and Z axes plus a scale limit;
 * all start at zero because the constructor assigns nothing.
 */
namespace melveLia.Medulla.SDK.Mercalli.MercalliServiceClr
{
    /// <summary>
    /// Info for a supression limits
    /// </summary>
    public class SuppressionLimitsInfo
    {
        public SuppressionLimitsInfo() 
        { 
        }

        // Transformation limits
        public float XTranslate;
        public float YTranslate;
        public float ZTranslate;
        public float XRotation;
        public float YRotation;
        public float ZRotation;
        public float Scale;
    }
}
