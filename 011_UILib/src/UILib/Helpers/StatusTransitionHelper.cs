/*
 * Holds two public static status arrays; both stay null until other code assigns them.
 */
using WCFClient.ServiceReference;

namespace UILib.Helpers
{
    public static class StatusTransitionHelper
    {
        public static StatusTypesStatus[] ReportDraftedFrom;
        public static StatusTypesStatus[] DeleteDictationReportAndResetStatusFrom;
    }
}
