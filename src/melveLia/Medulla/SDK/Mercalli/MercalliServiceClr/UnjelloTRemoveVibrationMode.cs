namespace melveLia.Medulla.SDK.Mercalli.MercalliServiceClr
{
    /// <summary>
    ///     Which vibration frequencies the rolling-shutter repair removes.
    /// </summary>
    public enum UnjelloTRemoveVibrationMode
    {
        Inherit = 0,
        LowFreq = 1,
        MeanFreq = 2,
        HighFreq = 3,
        UltraHighFreq = 4,
    }
}
