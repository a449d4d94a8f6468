/*
 * Keeps a TwainController and, when finalized, closes its source if it is open, then its source
 * manager if that is the state. A critical finalizer is used so this cleanup still runs during
 * shutdown.
 */
using Atalasoft.Twain;
using System.Runtime.ConstrainedExecution;

namespace rTwain
{
    public class FreeScanner : CriticalFinalizerObject
    {
        TwainController mRes = null;
        ~FreeScanner()
        {
            if (mRes != null && mRes.State == TwainState.SourceOpen)
            {
                mRes.CloseSource();
            }
            if (mRes != null && mRes.State == TwainState.SourceManagerOpen)
            {
                mRes.CloseSourceManager();
            }
        }

        public FreeScanner(TwainController w)
        {
            mRes = w;
        }
    }

}   
