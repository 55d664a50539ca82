namespace melveLia.Medulla.SDK.Mercalli.MercalliServiceClr
{
    /// <summary>
    ///     What the uncovered border is filled with.
    /// </summary>
    public enum BorderFillMode
    {
        /// <summary>
        ///     Taken from the profile.
        /// </summary>
        Inherit = 0,
        /// <summary>
        ///     Filled with black.
        /// </summary>
        Black = 1,
        /// <summary>
        ///     Filled with the colours of the frame edge.
        /// </summary>
        Color = 2,
    }
}
