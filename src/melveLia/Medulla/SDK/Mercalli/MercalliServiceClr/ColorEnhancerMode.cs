namespace melveLia.Medulla.SDK.Mercalli.MercalliServiceClr
{
    /// <summary>
    ///     The colour enhancer settings SetColorEnhancer applies.
    /// </summary>
    public enum ColorEnhancerMode
    {
        /// <summary>
        ///     Contrast and brightness enhancement off, for all times.
        /// </summary>
        Off = 0,
        Disable = Off,
        /// <summary>
        ///     Standard enhancement.
        /// </summary>
        Standard = 1,
        /// <summary>
        ///     Strong (intensive) enhancement.
        /// </summary>
        Strange = 2,
        Strong = Strange,
    }
}
