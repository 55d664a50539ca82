/*
 * Publishes static Mercalli facts: a fixed list of three profile ids filled by the static
 * constructor, and GPU availability worked out lazily.
 */
using System;

namespace melveLia.Medulla.SDK.Mercalli.MercalliServiceClr
{
    using System.Runtime.InteropServices;


    public partial class MercalliService
    {
        private static Guid[] mProfiles;
        private static int mGPUStatus;

        /// <summary>
        ///     Gets the available Mercalli profiles.
        /// </summary>
        public static Guid[] Profiles
        {
            get { return mProfiles; }
        }

        /// <summary>
        ///     Gets whether Mercalli GPU Support is available or not.
        /// </summary>
        public static bool GPUAvalable
        {
            get
            {
                // 0 means not yet determined, so the update runs on each read until it leaves a
                // nonzero value. Only a positive status counts as available.
                if (mGPUStatus == 0)
                {
                    UpdateGPUAvalableStatus();
                }
                return mGPUStatus > 0;
            }
        }


        static MercalliService()
        {
            mGPUStatus = 0;
            mProfiles = new Guid[3];
            mProfiles[0] = MercalliParam.Profile_SmartUniversal;
            mProfiles[1] = MercalliParam.Profile_GlideCam;
            mProfiles[2] = MercalliParam.Profile_RockSteady;
        }
    }
}
