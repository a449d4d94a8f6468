/*
 * Maps six coding status names from the service to their localized labels, with case-insensitive
 * lookup.
 */
using System;
using System.Collections.Generic;

using Localization;
using WCFClient.ServiceReference;

namespace UILib.Helpers
{
    public static class CodingStatusTypes
    {
        /// <summary>
        /// Keys are the enum names from ToString, so "final" finds the Final label. Label values
        /// are read once, when the class is first used.
        /// </summary>
        public static Dictionary<string, string> CodingStatusStrings = new Dictionary<string, string>(StringComparer.CurrentCultureIgnoreCase)
        {
            {CodingStatusTypesCodingStatus.Final.ToString(),Lang.Final },
            {CodingStatusTypesCodingStatus.NotRemitting.ToString(),Lang.NotRemitting },
            {CodingStatusTypesCodingStatus.NotSufficient.ToString(),Lang.NotSufficient },
            {CodingStatusTypesCodingStatus.NotUnderstood.ToString(),Lang.NotUnderstood },
            {CodingStatusTypesCodingStatus.Submitted.ToString(),Lang.Submitted },
            {CodingStatusTypesCodingStatus.Tentative.ToString(),Lang.Tentative }
        };
    }
}
