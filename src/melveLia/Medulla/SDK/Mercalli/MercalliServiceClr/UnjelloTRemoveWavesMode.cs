namespace melveLia.Medulla.SDK.Mercalli.MercalliServiceClr
{
    /// <summary>
    ///     How long the waves are that the rolling-shutter repair removes.
    /// </summary>
    public enum UnjelloTRemoveWavesMode
    {
        Inherit = 0,
        Mean = 1,
        Long = 2,
        ExtremLong = 3,
    }
}
