using System;

namespace melveLia.Medulla.SDK.Mercalli.MercalliServiceClr
{
    public unsafe partial class MercalliClipTranscoderAnalyzeAction
    {
        /// <summary>
        /// Frees the analyzer; the deshaker belongs to the Mercalli unit and stays.
        /// </summary>
        private void ReleaseResources()
        {
            if (Analyzer != null)
            {
                CDeshakerV4.AnalysisIterator.Release(Analyzer);
                Analyzer = null;
            }
            Deshaker = null;
        }
    }
}
