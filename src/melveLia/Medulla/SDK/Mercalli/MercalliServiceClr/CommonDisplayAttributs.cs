/*
 * Holds display options shared across views; a new instance starts with the MediaParam
 * split-screen value that shows only the target.
 */
using System;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;

namespace melveLia.Medulla.SDK.Mercalli.MercalliServiceClr
{
    /// <summary>
    /// Common display attributes
    /// </summary>
    public class CommonDisplayAttributs
    {
        public CommonDisplayAttributs() 
        {
            SplitscreenMode = MediaParam.MediaSplitscreenValue_OnlyTarget;
        }

        public Guid SplitscreenMode;
    }
}
