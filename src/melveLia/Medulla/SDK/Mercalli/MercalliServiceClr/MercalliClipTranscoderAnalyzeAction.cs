/*
 * Runs a Mercalli deshaker analysis of a source clip one step at a time. The constructor finds the
 * deshaker for the clip's unit and opens an analysis iterator over the clip's cut range, or with
 * both bounds set to 0 in the other range mode. Callers then call MoveNext until it returns false,
 * read Progress along the way, and dispose the action afterwards.
 */
using melveLia.MedullaClr.MediaClr;
using System;

namespace melveLia.Medulla.SDK.Mercalli.MercalliServiceClr
{
    using melveLia.MedullaClr;
    using melveLia.MedullaClr.MediaClr.Service;


    public unsafe partial class MercalliClipTranscoderAnalyzeAction : MediaClipTranscoderExtraAction, IDisposable
    {
        private object MercalliUnit;

        private CDeshakerV4* Deshaker;
        private CDeshakerV4.AnalysisIterator* Analyzer;

        private MercalliAnalyzeRangeMode AnalyzeRange;
        
        
        public MercalliClipTranscoderAnalyzeAction(MediaClip sourceClip, MediaClip targetClip, object mercalliUnit, MercalliAnalyzeRangeMode rangeMode):base(sourceClip, targetClip)
		{
	        MercalliUnit = mercalliUnit;
            AnalyzeRange = rangeMode;

            // ok stays false if any step below throws, so the finally block disposes the
            // half-built object before the exception propagates.
            var ok = false;
            try
            {    
                Deshaker = null;
                Analyzer = null;
			
                if (base.SourceClip == null)
                {
                    throw new NullReferenceException("sourceClip");
                }

                if (MercalliUnit == null)
                {
                    throw new NullReferenceException("mercalliUnit");
                }

                // If no deshaker is found, Analyzer stays null and construction still succeeds,
                // but MoveNext then returns false at once and Progress reads 0.
                Deshaker = Module1.DeshakerOf(MercalliUnit);
                // With ClipRange and a clip cut from 100 to 500, the iterator gets 100 and 500.
                // Any other mode passes 0 and 0.
                if (Deshaker != null)
                    Analyzer = Deshaker->CreateAnalysisIterator(SourceClip.GetFullFileName(), AnalyzeRange == MercalliAnalyzeRangeMode.ClipRange ? SourceClip.CutInTimeCode.Time : 0, AnalyzeRange == MercalliAnalyzeRangeMode.ClipRange ? SourceClip.CutOutTimeCode.Time : 0);

                ok = true;
            }
            finally
            {
                if (ok==false)
                    Dispose();
            }
        
        }

        private void Release()
        {
            ReleaseResources();
        }

        public override float Progress
        {
            get { return (Analyzer != null) ? Analyzer->GetProgress() : 0;}
        }

        public override void PrvDispose()
        {
            ReleaseResources();
        }

        public override bool MoveNext()
        {
            if (Analyzer == null)
                return false;
            
            // A negative result throws with the clip's file name. 0 returns true, meaning more
            // work remains. Any positive value returns false and ends the loop.
            int ret = Analyzer->MoveNext();
            if (ret < 0)
                throw new Exception("Could not analyze frame: " + SourceClip.FileName);

            return ret == 0;

        }
 
        protected virtual void Dispose(bool disposing)
        {
            if (disposing == true)
            {
                try
                {
                    Release();
                }
                finally
                {
                    base.Dispose();
                }
            }
            else
            {
                ReleaseResources();
            }
        }

        public sealed override void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
