namespace melveLia.Medulla.SDK.Mercalli.MercalliServiceClr
{
    /// <summary>
    ///     A switch that may be left to the profile (Inherit).
    /// </summary>
    public enum InheritBool
    {
        Inherit = 0,
        True = 1,
        False = 2,
    }
}
