/*
 * Translates status codes stored in the database into display text. StatusTypes maps them to Lang
 * strings without regard to case and can hand the whole map to a client as JSON, while
 * StatusTypesAbbreviated maps them case-sensitively to fixed short codes. Both return an unknown
 * code unchanged. The row and study-container helpers read the status_code value and parse it into
 * an enum that the caller chooses.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using CommonLib.Validation.Interfaces;
using Localization;

namespace CommonLib.Helpers
{
    public static class StatusTypes
    {
        /// <summary>
        /// Serialized anew on each read into a JSON object keyed by the codes as written below; the
        /// case-insensitive comparer does not carry over, so a client lookup is exact.
        /// </summary>
        public static string StatusJsonString => JsonConvert.SerializeObject(StatusStrings);

        // converts values stored in DB to localized display strings to client
        public static string StringConversion(string aStatus)
        {
            // Starting from the input means an unknown code comes back unchanged, while a null
            // code makes ContainsKey throw ArgumentNullException. Case is ignored, so "scheduled"
            // yields Lang.Scheduled.
            var result = aStatus;
            if (StatusStrings.ContainsKey(aStatus))
            {
                result = StatusStrings[aStatus];
            }
            return result;
        }

        public static T GetRowStatus<T>(DataRow aRow)
        {
            // Enum.Parse here is case-sensitive and throws ArgumentException when the text names
            // no member of T, when the text is empty, or when T is not an enum.
            return (T)Enum.Parse(typeof(T), GetRowStatusString(aRow));
        }

        public static string GetRowStatusString(DataRow aRow)
        {
            string result;
            // A deleted row's current values cannot be read, so the status comes from its original
            // version.
            if (aRow.RowState == DataRowState.Deleted)
            {
                if (aRow.Table.Columns.Contains("status_code"))
                {
                    result = Convert.ToString(aRow["status_code", DataRowVersion.Original]);
                }
                else
                {
                    // A table without status_code is treated as a cancelled order, whatever the
                    // row state.
                    result = "OrderCancelled";
                }
            }
            else
            {
                if (aRow.Table.Columns.Contains("status_code"))
                {
                    // A DBNull status converts to the empty string, which GetRowStatus then fails
                    // to parse.
                    result = Convert.ToString(aRow["status_code"]);
                }
                else
                {
                    result = "OrderCancelled";
                }
            }
            return result;
        }
        public static T GetStudyContainerStatus<T>(IStudyContainer aStudyContainer)
        {
            // Follows the same parse rules as GetRowStatus, applied to the status_code of
            // PrimaryStudy.
            return (T)Enum.Parse(typeof(T), Convert.ToString(aStudyContainer.study.PrimaryStudy["status_code"]));
        }

        /// <summary>
        /// Each Lang value is read once, when the class is first initialized, so later changes to
        /// what Lang returns are not seen here. Keys compare without regard to case under the
        /// current culture.
        /// </summary>
        public static Dictionary<string, string> StatusStrings = new Dictionary<string, string>(StringComparer.CurrentCultureIgnoreCase)
        {
            {"ActionComplete", Lang.ActionComplete},
            {"ActionPending", Lang.ActionPending},
            {"Arrived", Lang.Arrived},
            {"CallBack", Lang.ReminderCallback},
            {"Cancelled", Lang.Cancelled},
            {"CancelTechRepReqd", Lang.CancelledleftsqbracketTechRepeatRequiredrightsqbracket},
            {"CheckingIn", Lang.CheckingIn},
            {"Dictated", Lang.Dictated},
            {"Discontinued",Lang.Discontinued},
            {"ExamDone", Lang.ExamDone},
            {"ExamDoneTechOnly", Lang.ExamDoneTechOnly},
            {"ExtReportVerified",Lang.ExternalReportVerified},
            {"HoldCodeCompleted",Lang.HoldCodeCompleted},
            {"Invitation", Lang.ReminderAnnual},
            {"OrderCancelled",Lang.OrderCancelled},
            {"OrderDrafted", Lang.OrderDrafted},
            {"OrderPendingApproval", Lang.OrderPendingApproval},
            {"OrderSigned",Lang.Ordered},
            {"PendingCancellation", Lang.OrderPendingCancellation},
            {"RepeatDone", Lang.RepeatDone},
            {"ReportDrafted", Lang.ReportDrafted},
            {"Scheduled", Lang.Scheduled},
            {"ShortTermFollowUp", Lang.ReminderShortTerm},
            {"Signed1", Lang.Signed},
            {"Started", Lang.Started},
            {"TentativelySigned1", Lang.SignedStar},
            {"Transcribed", Lang.Transcribed},
            {"Void", Lang.Voided}
        };
    }

    public static class StatusTypesAbbreviated
    {
        // converts values stored in DB to abbreviated display strings to client
        public static string StringConversion(string aStatus)
        {
            // Unlike in StatusTypes, this lookup is case-sensitive, so "scheduled" comes back
            // unchanged while "Scheduled" gives "SCHD".
            var result = aStatus;
            if (StatusStrings.ContainsKey(aStatus))
            {
                result = StatusStrings[aStatus];
            }
            return result;
        }

        public static Dictionary<string, string> StatusStrings = new Dictionary<string, string>()
        {
            {"OrderDrafted", "ORDDFT"},
            {"Ordered", "ORDED"},
            {"OrderSigned", "ORDSIGN"},
            {"OrderCancelled", "ORDCNCL"},
            {"OrderPendingApproved", "ORDPENDAPPRVL"},
            {"PendingCancellation", "ORDPENDCNCL"},
            {"Invitation", "INVT"},
            {"ShortTermFollowUp", "SHTFOLUP"},
            {"CallBack", "CLBK"},
            {"Scheduled", "SCHD"},
            {"Cancelled", "CNCL"},
            {"CheckingIn", "CHKIN"},
            {"Arrived", "ARRVD"},
            {"Started", "STRT"},
            {"Discontinued", "DISCNT"},
            {"ExamDone", "EXDN"},
            {"ExamDoneTechOnly", "EXDN TECH"},
            {"ExtReportVerified", "EXRPTVRF"},
            {"Dictated", "DICT"},
            {"ReportDrafted", "RPTDFT"},
            {"Transcribed", "TRAN"},
            {"RepeatDone", "RPTDN"},
            {"TentativelySigned1", "SIGN*"},
            {"Signed1", "SIGN"},
            {"ActionPending", "ACTPEND"},
            {"ActionComplete", "ACTCMPLT"},
            {"Void", "VOID"}
        };
    }
}
