namespace melveLia.Medulla.SDK.Mercalli.MercalliServiceClr
{
    /// <summary>
    ///     The stage an analysis is in.
    /// </summary>
    public enum MercalliAnalyzeLevel
    {
        /// <summary>
        ///     Scanning the camera motion from the raw frames.
        /// </summary>
        Motion = 0,
        ScanCameraMotion = Motion,
        MercalliAnalyzeLevel_Raw = Motion,
        /// <summary>
        ///     Scanning the sensor (rolling shutter) distortions.
        /// </summary>
        Shadow = 1,
        /// <summary>
        ///     Writing the corrected frames.
        /// </summary>
        Export = 2,
    }
}
