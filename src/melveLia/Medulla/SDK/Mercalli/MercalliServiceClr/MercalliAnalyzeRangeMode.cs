namespace melveLia.Medulla.SDK.Mercalli.MercalliServiceClr
{
    /// <summary>
    ///     Which part of a clip the analysis covers.
    /// </summary>
    public enum MercalliAnalyzeRangeMode
    {
        /// <summary>
        ///     Only the cut range (cut in to cut out) of the clip.
        /// </summary>
        ClipRange = 0,
        /// <summary>
        ///     The whole media, whatever the cut range is.
        /// </summary>
        FullRange = 1,
    }
}
