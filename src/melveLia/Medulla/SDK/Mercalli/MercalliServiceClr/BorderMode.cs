namespace melveLia.Medulla.SDK.Mercalli.MercalliServiceClr
{
    /// <summary>
    ///     How the stabilised frame treats the border that the correction uncovers.
    /// </summary>
    public enum BorderMode
    {
        /// <summary>
        ///     Not known (e.g. several clips with different modes).
        /// </summary>
        Unknown = -1,
        /// <summary>
        ///     Taken from the profile.
        /// </summary>
        Inherit = 0,
        /// <summary>
        ///     Uncovered border stays visible.
        /// </summary>
        Raw = 1,
        /// <summary>
        ///     The correction is held back where it would uncover the border.
        /// </summary>
        Suppress = 2,
        /// <summary>
        ///     Zooms in frame by frame as far as each frame needs.
        /// </summary>
        DynCrop = 3,
        /// <summary>
        ///     Zooms in once as far as the whole clip needs.
        /// </summary>
        FixCrop = 4,
    }
}
