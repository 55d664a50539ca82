namespace melveLia.Medulla.SDK.Mercalli.MercalliServiceClr
{
    /// <summary>
    ///     What happens to the frames analysed so far when an analysis is aborted.
    /// </summary>
    public enum MercalliAnalyzeAbortMode
    {
        /// <summary>
        ///     The analysed part is kept and the range shrinks to it; with nothing analysed the
        ///     analysis is discarded.
        /// </summary>
        AdjustRangeOrDiscard = 0,
        /// <summary>
        ///     The whole analysis is discarded.
        /// </summary>
        Discard = 1,
    }
}
