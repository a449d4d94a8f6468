/*
 * Tooltip providers for specific worklist flags, each a TooltipGetDataBase subclass with its own
 * cache name. CanHandle tests the proposed tooltip text: fixed English labels are matched
 * case-insensitively and in full, and linked-study labels by containment of localized strings.
 * GetData reads order_key and/or study_key from the grid row and builds HTML detail through helper
 * or DataStore calls. BusyException is the marker result returned while a provider's fetch is
 * still running.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using Localization;
using WCFClient;
using WCFClient.ServiceReference;
using CommonLib;

namespace UILib.Helpers.RadGrid
{
	public class AUCToolTipGetter : TooltipGetDataBase
	{
		public AUCToolTipGetter() : base("AUC")
		{
		}
		public override TooltipResult GetData(string aProposedTooltip, DataRow aDataRow)
		{
			var wOrderKey = Convert.ToInt32(aDataRow["order_key"]);
			// A missing column or null value gives -1.
			var wStudyKey = aDataRow.Table.Columns.Contains("study_key") && !aDataRow.IsNull("study_key") ? Convert.ToInt32(aDataRow["study_key"]) : -1;
			var wToolTip = AUCHelper.GetAUCFlagDetails(wOrderKey, wStudyKey, aProposedTooltip);
			return new TooltipResult() { Tooltip = wToolTip };
		}
		public override bool CanHandle(string aProposedTooltip)
		{
			// The whole lowercased text must equal one of the labels.
			return aProposedTooltip.ToLower() == "auc required (6)" || aProposedTooltip.ToLower() == "auc complete (8)";
		}
	}
	public class UMTooltipGetter: TooltipGetDataBase
	{
		public UMTooltipGetter() : base("UM")
		{
		}
		public override TooltipResult GetData(string aProposedTooltip, DataRow aDataRow)
		{
			int wOrderKey = Convert.ToInt32(aDataRow["order_key"]);
			var wSBToolTip = UtilizationManagementHelper.GetUMFlagDetails(wOrderKey, aProposedTooltip);
			return new TooltipResult() { Tooltip = wSBToolTip.ToString() };
		}
		public override bool CanHandle(string aProposedTooltip)
		{
			return aProposedTooltip.ToLower() == "um complete (e)" || aProposedTooltip.ToLower() == "um required (w)";
		}
	}
	public class LinkedStudyTooltipGetter : TooltipGetDataBase
	{
		/// <summary>
		/// Procedure lookup loaded once, when the provider is constructed.
		/// </summary>
		private ProcedureCode mProcedureCodes;
		public LinkedStudyTooltipGetter() : base("LinkedStudy")
		{
			mProcedureCodes = DataStoreBase.GetLookupDataSet<ProcedureCode>();
		}
		public override TooltipResult GetData(string aProposedTooltip, DataRow aDataRow)
		{
			int wStudyKey = aDataRow.IsNull("study_key") ? -1 : Convert.ToInt32(aDataRow["study_key"]);
			// With no study the tooltip is empty; otherwise the original text is followed by two
			// breaks and the linked-study lines.
			var wToolTip = (wStudyKey == -1) ? "" : aProposedTooltip + "<br/><br/>" + GetLinkedStudyDetails(wStudyKey);
			return new TooltipResult() { Tooltip = wToolTip };
		}

		public override bool CanHandle(string aProposedTooltip)
		{
			return aProposedTooltip.Contains(Lang.LinkedStudy) || aProposedTooltip.Contains(Lang.PrimaryLinkedStudy);
		}
		/// <summary>
		/// Returns the trimmed description, the code itself when the description is blank, or ""
		/// for an unknown code.
		/// </summary>
		private string GetProcedureNamefromCode(string aProcedureCode)
		{
			var wLinkedRow = mProcedureCodes.l_procedure_code.FindByprocedure_code(aProcedureCode);
			if (wLinkedRow != null)
			{
				var wLinkedDesc = wLinkedRow.description.Trim();
				if (wLinkedDesc == "")
					wLinkedDesc = aProcedureCode;
				return wLinkedDesc;
			}
			else
			{
				return "";
			}
		}

		private string GetLinkedStudyDetails(int wStudyKey)
		{
			var wToolTip = "";
			// Descending on IsPrimary puts the primary study first.
			var wLinkedStudyImportance = DataStore.GetLinkedStudyTooltipData(wStudyKey).OrderByDescending(x => x.IsPrimary);

			foreach (var row in wLinkedStudyImportance)
			{
				wToolTip += string.Format(" {0} {1} - {2} - {3}{4}",
						row.IsPrimary ? Lang.Primarystudycolon : Lang.Linkedstudycolon,
						GetProcedureNamefromCode(row.ProcedureCode),
						row.AccessionNumber,
						CommonLib.Helpers.StatusTypes.StatusStrings[row.StatusCode],
						"<br/>");
			}
			return wToolTip;
		}
	}

	public class AppointmentConflictToolTipGetter : TooltipGetDataBase
	{
		public AppointmentConflictToolTipGetter() : base("AppConflict")
		{
		}
		public override TooltipResult GetData(string aProposedTooltip, DataRow aDataRow)
		{
			int wOrderKey = Convert.ToInt32(aDataRow["order_key"]);
			int wStudyKey = aDataRow.IsNull("study_key") ? -1 : Convert.ToInt32(aDataRow["study_key"]);
			var wToolTip = (wStudyKey == -1) ? "" : GetAppointmentConflictDetails(wStudyKey.ToString());
			return new TooltipResult() { Tooltip = wToolTip };
		}

		public override bool CanHandle(string aProposedTooltip)
		{
			return aProposedTooltip.ToLower() == "appointment conflict (?)" ||
				aProposedTooltip.ToLower() == "approved appointment conflict (!)";
		}

		private string GetAppointmentConflictDetails(string aStudyKey)
		{
			StringBuilder wConflictDetails = new StringBuilder();
			var wData = DataStore.GetAppointmentConflictTooltipData(Convert.ToInt32(aStudyKey));
			var wSchedulingConflict = wData.IsSchedulingConflictApproved ? Lang.ApprovedAppointmentConflict : Lang.AppointmentConflict;
			// Descriptions containing ". " are split into sentences, each keeping its period, so
			// "A. B" becomes "A." and "B". A line already present in the output is not added
			// again.
			foreach (var wConflict in wData.StudyItemConflicts)
			{
				if (!string.IsNullOrEmpty(wConflict.ConflictDescription))
				{
					if (wConflict.ConflictDescription.Contains(". "))
					{
						var wLinesets = wConflict.ConflictDescription.Replace(". ", ".~");
						var wLines = wLinesets.Split(new[] { '~' }, StringSplitOptions.RemoveEmptyEntries);
						foreach (var wLine in wLines)
						{
							var wDetail = string.Format("{0}: {1}", wSchedulingConflict, GetLocalizedConflict(wLine)) + "<br />";
							if (!wConflictDetails.ToString().Contains(wDetail))
							{
								wConflictDetails.Append(wDetail);
							}
						}
					}
					else
					{
						var wDetail = string.Format("{0}: {1}", wSchedulingConflict, GetLocalizedConflict(wConflict.ConflictDescription)) + "<br />";
						if (!wConflictDetails.ToString().Contains(wDetail))
						{
							wConflictDetails.Append(wDetail);
						}
					}
				}
			}
			return wConflictDetails.ToString();
		}

		/// <summary>
		/// Swaps known English conflict sentences for localized text; any other text stays as is.
		/// Both unassigned-room and not-available messages map to the same localized string.
		/// </summary>
		private string GetLocalizedConflict(string aConflict)
		{
			string wResult = aConflict;
			wResult = wResult.Replace("Not in technologist skill set.", Lang.NotInTechnologistSkillSet);
			wResult = wResult.Replace("Not in radiologist skill set.", Lang.NotInRadiologistSkillSet);
			wResult = wResult.Replace("Technologist maximum repeat exceeded.", Lang.TechnologistMaximumRepeatExceeded);
			wResult = wResult.Replace("Radiologist maximum repeat exceeded.", Lang.RadiologistMaximumRepeatExceeded);
			wResult = wResult.Replace("Technologist daily maximum exceeded.", Lang.TechnologistDailyMaximumExceeded);
			wResult = wResult.Replace("Radiologist daily maximum exceeded.", Lang.RadiologistDailyMaximumExceeded);
			wResult = wResult.Replace("No technologist assigned to room.", Lang.TechnologistNotAvailable);
			wResult = wResult.Replace("Technologist not available.", Lang.TechnologistNotAvailable);
			wResult = wResult.Replace("Technologist no longer available.", Lang.TechnologistNoLongerAvailable);
			wResult = wResult.Replace("No radiologist assigned to room.", Lang.RadiologistNotAvailable);
			wResult = wResult.Replace("Radiologist not available.", Lang.RadiologistNotAvailable);
			wResult = wResult.Replace("Radiologist no longer available.", Lang.RadiologistNoLongerAvailable);
			wResult = wResult.Replace("Modality closure.", Lang.ModalityClosure1);
			return wResult;
		}
	}
	[Serializable]
	public class BusyException : Exception
	{
		public BusyException()
			: base("Busy")
		{
		}

		public BusyException(string message)
			: base(message)
		{
		}

		public BusyException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		/// <summary>
		/// Serialization constructor required for a [Serializable] exception.
		/// </summary>
		protected BusyException(
			System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}
	}
}
