using System;

namespace melveLia.Medulla.SDK.Mercalli.MercalliServiceClr
{
    /// <summary>
    ///     The conversions between the engine's GUIDs and managed ones, and the GPU query.
    /// </summary>
    public partial class MercalliService
    {
        public static Guid FromGUID(_GUID value)
        {
            return value.Value;
        }

        public static _GUID ToGUID(Guid value)
        {
            _GUID ret = new _GUID();
            ret.Value = value;
            return ret;
        }

        /// <summary>
        ///     Asks the engine whether it stabilises on the GPU: 1 yes, -1 no. The engine here
        ///     renders on the CPU only.
        /// </summary>
        private static void UpdateGPUAvalableStatus()
        {
            mGPUStatus = -1;
        }
    }
}
