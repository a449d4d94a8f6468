/*
 * Builds one shared Hashtable of flags in which each flag name maps to an index, each
 * one-character letter maps to that index, each index maps back to the name, and prefixed string
 * keys hold the letter and any alternate image name. InitFlags fills the table through AddIndex.
 * AddIndex writes a flag only when GetAuth accepts its access string, but it advances the static
 * counter either way, so each index is fixed by its call position. The static queries read only
 * this table, and the constructor hands it to each instance before FromString sets letters on it.
 * Two if-chains translate flag names to Lang display text and back.
 */
namespace CommonLib.FlagValues
{
    using System.Collections;
    using System.Collections.Generic;
    using Localization;

    /// <summary>
    /// InitFlags and FromString are declared with new, so they hide the base members of the same
    /// name rather than overriding them: a call written against FlagValuesBase reaches the base
    /// code, not these.
    /// </summary>
    public class FlagValue : MainApp.WLFlags.FlageValues.FlagValuesBase
    {
        // This purpose of this dictionary is to contain all of the flags
        // allowing fast lookup to derive either:
        // - Flag Letter given the Flag Name
        // - Flag Name given the Flag Letter or Index
        // - Index given the Flag Name
        // The index must be maintained (incremented using AddIndex())

        public FlagValue()
        {
            // Hands the base's mIndexByName the static table that AddIndex fills.
            mIndexByName = mIndexByFlagName;
        }

        /// <summary>
        /// Call order fixes the indices, skipped flags included: FlagPreApprovalRequired gets 0,
        /// FlagExamStat gets 2, and FlagAUCComplete, the 39th call, gets 38. Inserting or moving a
        /// call therefore shifts the index of every later flag. The counter is never reset, so
        /// running this again would continue from 39 and rewrite the name and letter keys with the
        /// new numbers.
        /// </summary>
        public static new void InitFlags()
        {
            AddIndex(FlagPreApprovalRequired, 'y');
            AddIndex(FlagPreApprovalOnFile, 'z');
            AddIndex(FlagExamStat, 's');
            AddIndex(FlagReadStat, '*');
            AddIndex(FlagSequester, '-');
            AddIndex(FlagPrecertStat, '$');
            AddIndex(FlagIVTRequired, 'v');
            AddIndex(FlagSpecialAccomodations, '^');
            AddIndex(FlagStudySuspended, 'p');
            AddIndex(FlagNotes, 'n');
            AddIndex(FlagContrast, 'c');
            AddIndex(FlagDirectReferral, 'd');
            AddIndex(FlagPreAuth, 'a');
            AddIndex(FlagMultipleStudies, 'm');
            AddIndex(FlagAllergy, 'r');
            AddIndex(FlagMarkAsRead, 'u');
            AddIndex(FlagPrimaryLinkedStudy, 'g');
            AddIndex(FlagLinkedStudy,'l');
            AddIndex(FlagUMRequired, 'w');
            AddIndex(FlagUMComplete, 'e');
            // The third argument is stored under "img-" plus the flag name; two-argument calls
            // write no such entry.
            AddIndex(FlagSedationRequired, 't', "flag_Sedation_Required");
            AddIndex(FlagPACSImagesPurged, 'i');
            AddIndex(FlagInsuranceEligiblityOkay1, '1', "IE_Approved");
            AddIndex(FlagInsuranceEligiblityError4, '2', "IE_Error");
            AddIndex(FlagInsuranceEligiblityWarnings3, '3', "IE_Warning");
            AddIndex(FlagInsuranceEligiblityDenied2, '4', "IE_Denied");
            AddIndex(FlagInsuranceEligiblityInProgress5, '5', "IE_InProgress");
            AddIndex(FlagProblem, 'x');
            AddIndex(FLagQa, 'q', "flag_Qa");
            AddIndex(FlagClinicalTask, '@');
            AddIndex(FlagCTRMPending, 'j');
            AddIndex(FlagCTRMClosed, 'k');
            AddIndex(FlagProtocolComplete, '7');
            AddIndex(FlagProtocolDenied, '8');
            AddIndex(FlagProtocolRequired, '9');
            AddIndex(FlagAppointmentConflict, '?');
            AddIndex(FlagApprovedConflict, '!');
            AddIndex(FlagAUCRequired, '6', "flag_AUC_Required");
            // When both flags are registered, this use of '8' replaces the char key written for
            // FlagProtocolDenied, so '8' then resolves to this flag's index. FlagProtocolDenied
            // keeps its name, index and key- entries.
            AddIndex(FlagAUCComplete, '8', "flag_AUC_Complete");
        }

        /// <summary>
        /// Passes the letter as the shortcut too, and no alternate image name.
        /// </summary>
        private static void AddIndex(string FlagName, char letter)
        {
            AddIndex(FlagName, letter, letter, null);
        }

        /// <summary>
        /// Like the two-argument form, but carries the alternate image name through.
        /// </summary>
        private static void AddIndex(string FlagName, char letter, string aAlternateImageName)
        {
            AddIndex(FlagName, letter, letter, aAlternateImageName);
        }

        /// <summary>
        /// Writes nothing unless GetAuth returns true for "Flag." plus the name with spaces
        /// removed, which is the same string GetListOfFlagAccessStrings later rebuilds from the
        /// key- entries.
        /// </summary>
        private static void AddIndex(string FlagName, char letter, char shortcut, string aAlternateImageName)
        {
            // Only spaces are dropped, so "STAT Exam" checks "Flag.STATExam" while "Pre-Auth"
            // checks "Flag.Pre-Auth".
            if (GetAuth("Flag." + FlagName.Replace(" ", "")))
            {
                Hashtable HT = mIndexByFlagName;
                // Indexer assignment replaces an existing value instead of throwing as
                // Hashtable.Add would, so a repeated name or letter silently takes the latest
                // index.
                HT[FlagName] = index; //index  to access mIndexByFlagName[index]directly
                // The letter is a boxed char and the index is a boxed int, and a boxed char never
                // equals a boxed int, so letter '1' and index 1 are separate keys.
                HT[letter] = index; //index  accessing mIndexByFlagName[letter directly
                HT[index] = FlagName;
                // Only flags that passed GetAuth get a key- entry, and GetListOfFlagAccessStrings
                // filters on that prefix.
                HT["key-" + FlagName] = letter;
                if (aAlternateImageName != null)
                {
                    HT["img-" + FlagName] = aAlternateImageName;
                }

                HT["shortcut-" + FlagName] = letter;
            }

            // Runs even when GetAuth refused the flag, which leaves that index with no entries so
            // that the flags after it keep their positions.
            index++;
        }

        /// <summary>
        /// Returns the sorted access strings of the registered flags, which are the same strings
        /// AddIndex passed to GetAuth.
        /// </summary>
        public static string[] GetListOfFlagAccessStrings()
        {
            List<string> lReturn = new List<string>();
            foreach (object sKey in mIndexByFlagName.Keys)
            {
                // Keys are chars, ints and strings; calling ToString lets one prefix test cover
                // all of them, and only key- entries match.
                if (sKey.ToString().StartsWith("key-"))
                {
                    // Substring(4) drops "key-", so "key-UM Required" becomes "Flag.UMRequired".
                    string flagName = sKey.ToString().Substring(4).Replace(" ", "");
                    lReturn.Add("Flag." + flagName);
                }
            }
            // Hashtable enumeration order is unspecified, so sorting gives a stable result; the
            // default string comparer follows the current culture.
            lReturn.Sort();
            return lReturn.ToArray();
        }

        /// <summary>
        /// Returns a dictionary of the Letters the the flag with its display name.
        /// </summary>
        /// <returns>A dictionary of [Letter, Flag Display Name] pairs</returns>
        public static Dictionary<string, string> GetKeyValueFlags()
        {
            Dictionary<string, string> lReturn = new Dictionary<string, string>();
            foreach (var key in mIndexByFlagName.Keys)
            {
                // Only the letter keys are chars, so the name, prefixed and index keys are all
                // skipped.
                if (key is char)
                {
                    int index = (int)mIndexByFlagName[key];
                    // The letter leads to its index and the index leads to the name AddIndex
                    // stored, so 's' pairs with "STAT Exam", not with Lang text. Add cannot hit a
                    // duplicate, because the Hashtable holds each char key once and distinct chars
                    // give distinct strings.
                    lReturn.Add(key.ToString(), (string)mIndexByFlagName[index]);
                }
            }
            return lReturn;
        }

        /// <summary>
        /// Gets the hidden max number of flags that can be in the flag string.
        /// </summary>
        /// <returns>(The number of flags in the index)/3</returns>
        public static int GetMaxFlagCount()
        {
            // Counts every entry, and AddIndex writes five per registered flag plus one more when
            // an image name is given. The count is then divided by 3 and truncated, so 50 entries
            // give 16.
            return (int)((double)mIndexByFlagName.Count/3);
        }

        public override string ToString()
        {
            // Strips leading and trailing whitespace from the base text.
            return base.ToString().Trim();
        }

        /// <summary>
        /// Creates a FlagValue from a string
        /// </summary>
        /// <param name="p">The flag string (i.e. (could be 'uegpprsxnltkadc'))</param>
        public static new MainApp.WLFlags.FlageValues.FlagValuesBase FromString(string p)
        {
            var val = new FlagValue();
            // A null string throws NullReferenceException here; only outer whitespace is removed.
            var pTrimmed = p.Trim();
            for (var i = 0; i < pTrimmed.Length; i++)
            {
                char ch = pTrimmed[i];
                // Every remaining character, interior spaces included, goes to SetValue with true,
                // so " sy " sets 's' and 'y'.
                val.SetValue(ch, true);
            }
            return val;
        }

        /// <summary>
        /// Compares the name with the public name fields in turn, using ordinal, case-sensitive
        /// string equality, and returns the Lang text of the first match.
        /// </summary>
        public static string GetLocalizedDisplayName(string aFlagName)
        {
            // Stays empty when no branch matches, so an unknown or null name returns the empty
            // string.
            var result = "";
            if (aFlagName == FlagPreApprovalOnFile)
            {
                result = Lang.PreApprovalOnFile;
            }
            else if (aFlagName == FlagPreApprovalRequired)
            {
                result = Lang.PreApprovalRequired;
            }
            else if (aFlagName == FlagExamStat)
            {
                result = Lang.STATExam;
            }
            else if (aFlagName == FlagPACSImagesPurged)
            {
                result = Lang.PACSImagesPurged;
            }
            else if (aFlagName == FlagSequester)
            {
                result = Lang.Sequestered;
            }
            else if (aFlagName == FlagReadStat)
            {
                result = Lang.STATRead;
            }
            else if (aFlagName == FlagIVTRequired)
            {
                result = Lang.IVTRequired;
            }
            else if (aFlagName == FlagPrecertStat)
            {
                result = Lang.PrecertStat;
            }
            else if (aFlagName == FlagSpecialAccomodations)
            {
                result = Lang.SpecialAccommodations;
            }
            else if (aFlagName == FlagStudySuspended)
            {
                result = Lang.StudySuspended;
            }
            else if (aFlagName == FlagNotes)
            {
                result = Lang.LblNotes;
            }
            else if (aFlagName == FlagContrast)
            {
                result = Lang.ContrastRequested;
            }
            else if (aFlagName == FlagDirectReferral)
            {
                result = Lang.DirectReferral;
            }
            else if (aFlagName == FlagPreAuth)
            {
                result = Lang.PreAuth;
            }
            else if (aFlagName == FlagMultipleStudies)
            {
                result = Lang.MultipleStudies;
            }
            else if (aFlagName == FlagAllergy)
            {
                result = Lang.Allergy;
            }
            else if (aFlagName == FlagMarkAsRead)
            {
                result = Lang.MarkedRead;
            }
            else if (aFlagName == FlagPrimaryLinkedStudy)
            {
                result = Lang.PrimaryLinkedStudy;
            }
            else if (aFlagName == FlagLinkedStudy)
            {
                result = Lang.LinkedStudy;
            }
            else if (aFlagName == FlagUMRequired)
            {
                result = Lang.UMRequired;
            }
            else if (aFlagName == FlagUMComplete)
            {
                result = Lang.UMComplete;
            }
            else if (aFlagName == FlagSedationRequired)
            {
                result = Lang.SedationRequired;
            }
            else if (aFlagName == FlagInsuranceEligiblityOkay1)
            {
                result = Lang.EligibilityApproved;
            }
            else if (aFlagName == FlagInsuranceEligiblityDenied2)
            {
                result = Lang.EligibilityDenied;
            }
            else if (aFlagName == FlagInsuranceEligiblityWarnings3)
            {
                result = Lang.EligibilityWarnings;
            }
            else if (aFlagName == FlagInsuranceEligiblityError4)
            {
                result = Lang.EligibilityError;
            }
            else if (aFlagName == FlagInsuranceEligiblityInProgress5)
            {
                result = Lang.EligibilityInProgress;
            }
            else if (aFlagName == FlagProblem)
            {
                result = Lang.Problem;
            }
            else if (aFlagName == FLagQa)
            {
                result = Lang.QA;
            }
            else if (aFlagName == FlagClinicalTask)
            {
                result = Lang.ClinicalTask;
            }
            else if (aFlagName == FlagCTRMPending)
            {
                result = Lang.CriticalResultPendingAcknowledgement;
            }
            else if (aFlagName == FlagCTRMClosed)
            {
                result = Lang.CriticalResultAcknowledged;
            }
            else if (aFlagName == FlagProtocolComplete)
            {
                result = Lang.ProtocolComplete;
            }
            else if (aFlagName == FlagProtocolDenied)
            {
                result = Lang.ProtocolDenied;
            }
            else if (aFlagName == FlagProtocolRequired)
            {
                result = Lang.ProtocolRequired;
            }
            else if (aFlagName == FlagAppointmentConflict)
            {
                result = Lang.AppointmentConflict;
            }
            else if (aFlagName == FlagApprovedConflict)
            {
                result = Lang.ApprovedAppointmentConflict;
            }
            else if (aFlagName == FlagAUCRequired)
            {
                result = Lang.AUCRequired;
            }
            else if (aFlagName == FlagAUCComplete)
            {
                result = Lang.AUCComplete;
            }
            return result;
        }

        /// <summary>
        /// Inverts GetLocalizedDisplayName by comparing against the Lang values at call time with
        /// case-sensitive equality, so the text must match exactly. Unmatched text returns the
        /// empty string, and if two Lang values were equal the earlier branch would win.
        /// </summary>
        public static string GetUnlocalizedDisplayName(string aDisplayName)
        {
            var result = "";
            if (aDisplayName == Lang.PreApprovalOnFile)
            {
                result = FlagPreApprovalOnFile;
            }
            else if (aDisplayName == Lang.PreApprovalRequired)
            {
                result = FlagPreApprovalRequired;
            }
            else if (aDisplayName == Lang.STATExam)
            {
                result = FlagExamStat;
            }
            else if (aDisplayName == Lang.Sequestered)
            {
                result = FlagSequester;
            }
            else if (aDisplayName == Lang.PACSImagesPurged)
            {
                result = FlagPACSImagesPurged;
            }
            else if (aDisplayName == Lang.STATRead)
            {
                result = FlagReadStat;
            }
            else if (aDisplayName == Lang.IVTRequired)
            {
                result = FlagIVTRequired;
            }
            else if (aDisplayName == Lang.PrecertStat)
            {
                result = FlagPrecertStat;
            }
            else if (aDisplayName == Lang.SpecialAccommodations)
            {
                result = FlagSpecialAccomodations;
            }
            else if (aDisplayName == Lang.StudySuspended)
            {
                result = FlagStudySuspended;
            }
            else if (aDisplayName == Lang.LblNotes)
            {
                result = FlagNotes;
            }
            else if (aDisplayName == Lang.ContrastRequested)
            {
                result = FlagContrast;
            }
            else if (aDisplayName == Lang.DirectReferral)
            {
                result = FlagDirectReferral;
            }
            else if (aDisplayName == Lang.PreAuth)
            {
                result = FlagPreAuth;
            }
            else if (aDisplayName == Lang.MultipleStudies)
            {
                result = FlagMultipleStudies;
            }
            else if (aDisplayName == Lang.Allergy)
            {
                result = FlagAllergy;
            }
            else if (aDisplayName == Lang.MarkedRead)
            {
                result = FlagMarkAsRead;
            }
            else if (aDisplayName == Lang.PrimaryLinkedStudy)
            {
                result = FlagPrimaryLinkedStudy;
            }
            else if (aDisplayName == Lang.LinkedStudy)
            {
                result = FlagLinkedStudy;
            }
            else if (aDisplayName == Lang.UMRequired)
            {
                result = FlagUMRequired;
            }
            else if (aDisplayName == Lang.UMComplete)
            {
                result = FlagUMComplete;
            }
            else if (aDisplayName == Lang.SedationRequired)
            {
                result = FlagSedationRequired;
            }
            else if (aDisplayName == Lang.EligibilityApproved)
            {
                result = FlagInsuranceEligiblityOkay1;
            }
            else if (aDisplayName == Lang.EligibilityDenied)
            {
                result = FlagInsuranceEligiblityDenied2;
            }
            else if (aDisplayName == Lang.EligibilityWarnings)
            {
                result = FlagInsuranceEligiblityWarnings3;
            }
            else if (aDisplayName == Lang.EligibilityError)
            {
                result = FlagInsuranceEligiblityError4;
            }
            else if (aDisplayName == Lang.EligibilityInProgress)
            {
                result = FlagInsuranceEligiblityInProgress5;
            }
            else if (aDisplayName == Lang.Problem)
            {
                result = FlagProblem;
            }
            else if (aDisplayName == Lang.QA)
            {
                result = FLagQa;
            }
            else if (aDisplayName == Lang.ClinicalTask)
            {
                result = FlagClinicalTask;
            }
            else if (aDisplayName == Lang.CriticalResultPendingAcknowledgement)
            {
                result = FlagCTRMPending;
            }
            else if (aDisplayName == Lang.CriticalResultAcknowledged)
            {
                result = FlagCTRMClosed;
            }
            else if (aDisplayName == Lang.ProtocolComplete)
            {
                result = FlagProtocolComplete;
            }
            else if (aDisplayName == Lang.ProtocolDenied)
            {
                result = FlagProtocolDenied;
            }
            else if (aDisplayName == Lang.ProtocolRequired)
            {
                result = FlagProtocolRequired;
            }
            else if (aDisplayName == Lang.AppointmentConflict)
            {
                result = FlagAppointmentConflict;
            }
            else if (aDisplayName == Lang.ApprovedAppointmentConflict)
            {
                result = FlagApprovedConflict;
            }
            else if (aDisplayName == Lang.AUCRequired)
            {
                result = FlagAUCRequired;
            }
            else if (aDisplayName == Lang.AUCComplete)
            {
                result = FlagAUCComplete;
            }
            return result;
        }

        /// <summary>
        /// These names key the table and, with spaces removed, form the access strings. Because
        /// they are writable statics, a change made after InitFlags leaves the table keyed by the
        /// old name while both display-name methods compare against the new one.
        /// </summary>
        public static string FlagPreApprovalRequired = "PreApproval Required";
        public static string FlagPreApprovalOnFile = "PreApproval On File";
        public static string FlagExamStat = "STAT Exam";
        public static string FlagReadStat = "STAT Read";
        public static string FlagIVTRequired = "IVT Required";
        public static string FlagPrecertStat = "Precert Stat";
        public static string FlagSpecialAccomodations = "Special Accommodations";
        public static string FlagStudySuspended = "Study Suspended";
        public static string FlagNotes = "Notes";
        public static string FlagContrast = "Contrast Requested";
        public static string FlagDirectReferral = "Direct Referral";
        public static string FlagPreAuth = "Pre-Auth";
        public static string FlagMultipleStudies = "Multiple Studies";
        public static string FlagAllergy = "Allergy";
        public static string FlagMarkAsRead = "Marked Read";
        public static string FlagPrimaryLinkedStudy = "Primary Linked Study";
        public static string FlagSequester = "Sequester";
        public static string FlagLinkedStudy = "Linked Study";
        public static string FlagUMRequired = "UM Required";
        public static string FlagUMComplete = "UM Complete";
        public static string FlagSedationRequired = "Sedation Required";
        public static string FlagPACSImagesPurged = "PACS Images Purged";
        public static string FlagInsuranceEligiblityOkay1 = "Eligibility Approved";
        public static string FlagInsuranceEligiblityDenied2 = "Eligibility Denied";
        public static string FlagInsuranceEligiblityWarnings3 = "Eligibility Warnings";
        public static string FlagInsuranceEligiblityError4 = "Eligibility Error";
        public static string FlagInsuranceEligiblityInProgress5 = "Eligibility In Progress";
        public static string FlagClinicalTask = "Clinical Task";
        public static string FlagProblem = "Problem";
        public static string FLagQa = "QA";
        public static string FlagCTRMPending = "CTRM Pending";
        public static string FlagCTRMClosed = "CTRM Closed";
        public static string FlagProtocolComplete = "Protocol Completed";
        public static string FlagProtocolDenied = "Protocol Denied";
        public static string FlagProtocolRequired = "Protocol Required";
        public static string FlagAppointmentConflict = "Appointment Conflict";
        public static string FlagApprovedConflict = "Approved Appointment Conflict";
        public static string FlagAUCRequired = "AUC Required";
        public static string FlagAUCComplete = "AUC Complete";

        /// <summary>
        /// Next index to assign; AddIndex raises it once per call, whether or not the flag was
        /// registered.
        /// </summary>
        private static int index = 0;
    }
}
