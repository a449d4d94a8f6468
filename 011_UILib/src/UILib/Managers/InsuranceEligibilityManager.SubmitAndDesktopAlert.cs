/*
 * Submits insurance eligibility requests for a visit and shows desktop alerts with their results,
 * doing all data and control work on the UI thread. SubmitInsuranceCheck reposts itself onto the
 * UI thread and uses the shared mBlnInSubmitInsurance flag to stop overlapping runs. Overlapping
 * calls go to QueuedSubmitInsuranceCheck.Add, and DelayQueedSumbit drains the
 * wQueuedSubmitInsuranceCheck list through SumitInsuranceQueueItem. For each pending request,
 * ShouldSubmitInsuranceCheck decides whether a fresh check is needed; the survivors are sent to
 * DataStore, and their new keys are linked into eligibility request group rows on the visit and
 * monitored. DisplayDesktopAlert turns a response into a popup whose button opens the detailed
 * results through ButtonElement_Click.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using CommonLib;
using CommonLib.Configuration;

using WCFClient;

using TheArtOfDev.HtmlRenderer.WinForms;

using CommonLib.Interfaces;
using UILib.Managers;
using UILib.Helpers;
using Telerik.WinControls.UI;
using WCFClient.ServiceReference;
using MainApp.Content.Registration.Insurance;

namespace UILib.Managers
{
  public partial class InsuranceEligibilityManager
  {
    /// <summary>
    /// Use the Tag on the Tooltip
    /// to figure out the Flag
    /// </summary>
    /// <param name="aTooltip"></param>
    /// <returns></returns>
    static InsuranceEligiblityStatus GetEligiblityStatusFromFlagTooltip(HtmlToolTip aTooltip)
    {
      // The Tag is read through the ToolTip base; a missing or non-string Tag gives null here,
      // which matches none of the five codes below.
      string wActiveFlag = ((ToolTip)aTooltip).Tag as string;
      // Returned unchanged when the Tag is not one of the strings "1" to "5", so callers receive
      // this cast value rather than an exception.
      InsuranceEligiblityStatus wEligibilityStatus = (InsuranceEligiblityStatus)999;
      if (wActiveFlag == "1")
      {
        wEligibilityStatus = InsuranceEligiblityStatus.Details;
      }
      else if (wActiveFlag == "2")
      {
        wEligibilityStatus = InsuranceEligiblityStatus.Pending;
      }
      else if (wActiveFlag == "3")
      {
        wEligibilityStatus = InsuranceEligiblityStatus.Unknown;
      }
      else if (wActiveFlag == "4")
      {
        wEligibilityStatus = InsuranceEligiblityStatus.Questionable;
      }
      else if (wActiveFlag == "5")
      {
        wEligibilityStatus = InsuranceEligiblityStatus.Error;
      }
      return wEligibilityStatus;
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="aReqeustDS"></param>
    /// <param name="aStudyContainer"></param>
    /// <param name="aMainShell"></param>
    /// <param name="aInsuranceControl"></param>
    public static void SubmitInsuranceCheck(EligibilityRequest aReqeustDS, StudyContainer aStudyContainer, Control aMainShell, Control aInsuranceControl)
    {
      // Forwards with force set to false, so ShouldSubmitInsuranceCheck may skip requests whose
      // cached responses still apply.
      SubmitInsuranceCheck(aReqeustDS, aStudyContainer, false, aMainShell, aInsuranceControl);
    }

    /// <summary>
    /// Get the list of Active studys
    /// </summary>
    /// <param name="wStudyDS"></param>
    /// <returns></returns>
    public static List<Study.c_studyRow> GetActiveStudys(Study wStudyDS)
    {
      List<Study.c_studyRow> wActiveStudys = new List<Study.c_studyRow>();
      // A null dataset or table yields an empty list rather than an exception.
      if (wStudyDS == null || wStudyDS.c_study == null)
      {
        return wActiveStudys;
      }

      foreach (Study.c_studyRow wCStudyRow in wStudyDS.c_study.Select())
      {
        // Only these three status codes exclude a study; every other status, including finished
        // ones, counts as active here. Rows keep the table's Select() order, so callers reading
        // index 0 get the first remaining row.
        if (wCStudyRow.status_code == "Cancelled" || wCStudyRow.status_code == "Discontinued" || wCStudyRow.status_code == "Void")
        {
          continue;
        }
        wActiveStudys.Add(wCStudyRow);
      }

      return wActiveStudys;
    }

    /// <summary>
    /// Runs until the queue is empty, handing each head item to the UI thread of the shell stored
    /// with it.
    /// </summary>
    public static void DelayQueedSumbit()
    {
      // Polls every 10 ms until the queue is empty. The head item is removed only after it is
      // submitted, fails with an error, or its shell is disposed, so a failing item does not block the queue.
      while (wQueuedSubmitInsuranceCheck.Count > 0)
      {
        Thread.Sleep(10);
        try
        {
          // While another submit is running the pass does nothing, and the loop sleeps and checks
          // again.
          if (mBlnInSubmitInsurance == false)
          {
            QueuedSubmitInsuranceCheck wQueuedSubmitInsuranceCheckRet = wQueuedSubmitInsuranceCheck[0];
            // An item whose shell is gone cannot be marshalled to, so it is dropped; the continue
            // leaves the lock and restarts the loop.
            if (wQueuedSubmitInsuranceCheckRet.mMainShell.IsDisposed)
            {
              lock (wQueuedSubmitInsuranceCheck)
              {
                wQueuedSubmitInsuranceCheck.RemoveAt(0);
                continue;
              }

            }
            // Invoke runs the submit synchronously on the shell's UI thread and waits, so the head
            // item is the one just processed when the result returns. A false result means a
            // submit started in between, and the item stays at the head for the next pass.
            bool wBlnCompletedTransaction = (bool)wQueuedSubmitInsuranceCheckRet.mMainShell.Invoke(new Func<bool>(SumitInsuranceQueueItem));
            if (wBlnCompletedTransaction)
            {
              lock (wQueuedSubmitInsuranceCheck)
              {
                wQueuedSubmitInsuranceCheck.RemoveAt(0);
              }
            }
          }
        }
        catch (Exception ex)
        {
          Logger.WriteError(new Exception("Unexpected error processing Submit Insurance Queue", ex).ToString());
          lock (wQueuedSubmitInsuranceCheck)
          {
            // The Count check keeps RemoveAt from throwing when the list is already empty.
            if (wQueuedSubmitInsuranceCheck.Count > 0)
            {
              wQueuedSubmitInsuranceCheck.RemoveAt(0);
            }
          }
        }
      }
    }

    /// <summary>
    /// Queue callback run on the UI thread by DelayQueedSumbit; returning true tells it to remove
    /// the head item.
    /// </summary>
    public static bool SumitInsuranceQueueItem()
    {
      // Rechecked on the UI thread because a submit may have started after the worker's check;
      // returning false leaves the item queued.
      if( mBlnInSubmitInsurance )
      {
        return false;
      }
      QueuedSubmitInsuranceCheck wQueuedSubmitInsuranceCheckRet = wQueuedSubmitInsuranceCheck[0];
      // With the flag clear and on the UI thread, this call runs inline instead of being queued
      // again. True is returned even when the submit exits early, since the item has been handled
      // either way.
      SubmitInsuranceCheck(
        wQueuedSubmitInsuranceCheckRet.mReqeustDS,
        wQueuedSubmitInsuranceCheckRet.mStudyContainer,
        wQueuedSubmitInsuranceCheckRet.mBlnForceCheck,
        wQueuedSubmitInsuranceCheckRet.mMainShell,
        wQueuedSubmitInsuranceCheckRet.mInsuranceControl);
      return true;
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="aReqeustDS"></param>
    /// <param name="aStudyContainer"></param>
    /// <param name="aMainShell"></param>
    /// <param name="aInsuranceControl"></param>
    public static void SubmitInsuranceCheck(
      EligibilityRequest aReqeustDS,
      StudyContainer aStudyContainer,
      bool wBlnForceCheck,
      Control aMainShell,
      Control aInsuranceControl)
    {
      // Calls from other threads are reposted to the shell's UI thread and return at once; the
      // rows and controls below are touched only there.
      if (aMainShell.InvokeRequired)
      {
        aMainShell.BeginInvoke(new Action<EligibilityRequest, StudyContainer, bool, Control, Control>(SubmitInsuranceCheck),
        aReqeustDS, aStudyContainer, wBlnForceCheck, aMainShell, aInsuranceControl);
        return;
      }

      // A call arriving while a submit is running, such as one raised by an event during it, is
      // queued instead of running inside it.
      if( mBlnInSubmitInsurance)
      {
        QueuedSubmitInsuranceCheck.Add(aReqeustDS, aStudyContainer, wBlnForceCheck, aMainShell, aInsuranceControl);
        return;
      }
      // The finally block clears this flag on every exit, including the early returns below.
      mBlnInSubmitInsurance = true;
      try
      {
        // A disposed insurance control ends the run with nothing submitted.
        if (aInsuranceControl.IsDisposed || aInsuranceControl.Disposing)
        {
          return;
        }

        // Newest key first. At least one request row is needed, since the first row's visit and
        // patient insurance keys choose the PFR row for the whole batch.
        DataRow[] wPendingRequests = aReqeustDS.c_eligibility_request.Select("", "eligibility_request_key desc");
        Visit.c_visit_x_patient_insuranceRow wCurrentPFR = GetVisitXPatientInsurance(aStudyContainer, (int)wPendingRequests[0]["Visit_key"], (int)wPendingRequests[0]["Patient_insurance_key"]);
        DataRow[] wExisting = new DataRow[0];
        if (!wCurrentPFR.Iseligibility_request_group_keyNull())
        {
          // Existing group rows for this PFR, in display order, pair up by position with the
          // pending requests.
          wExisting = aStudyContainer.visit.c_eligibility_request_group.Select("eligibility_request_group_key = " + wCurrentPFR.eligibility_request_group_key.ToString(), "display_order");
        }

        List<DataRow> wExistingReqRows = new List<DataRow>();
        foreach (DataRow dr in wExisting)
        {
          DataRow wExistingReqRow = aStudyContainer.visit.c_eligibility_request.FindByeligibility_request_key((int)dr["eligibility_request_key"]);
          // Keeps one existing request per pending request and removes the surplus group rows.
          // Example: 3 pending and 5 existing keeps the first 3 requests and removes the last 2
          // group rows.
          if (wExistingReqRows.Count() < wPendingRequests.Length)
          {
            wExistingReqRows.Add(wExistingReqRow);
          }
          else
          {
            // We are going to remove this from the table
            if (dr.RowState == DataRowState.Added)
            {
              // A row added only in memory is taken out of the table, while a stored row is marked
              // Deleted so its removal is kept as a change.
              dr.Table.Rows.Remove(dr);
            }
            else
            {
              dr.Delete();
            }
          }
        }

        // Pads with null so wExistingReqRows[i] is valid for every pending index; with 3 pending
        // and 1 existing the list becomes [row, null, null].
        while (wExistingReqRows.Count() < wPendingRequests.Length)
        {
          wExistingReqRows.Add(null);
        }
        // Combine these because they are returned in a differnt order
        Hashtable wChangedWithExisting = new Hashtable();
        // The table is keyed by the pending DataRow reference, and its value is the paired group
        // row, or null when a new group row is needed.
        for (int i = 0; i < wPendingRequests.Length; i++)
        {
          Visit.c_eligibility_request_groupRow wEligibilityRequestGroupRow = null;
          if (!wCurrentPFR.Iseligibility_request_group_keyNull() && wExisting.Length > i)
          {
            wEligibilityRequestGroupRow = (Visit.c_eligibility_request_groupRow)wExisting[i];
          }

          if (!wPendingRequests[i].Table.Columns.Contains("GroupSeq"))
          {
            // GroupSeq records the pending position i so it is still known after rows are removed
            // and the remaining ones are read again by index.
            wPendingRequests[i].Table.Columns.Add("GroupSeq", typeof(int));
          }
          wPendingRequests[i]["GroupSeq"] = i;
          wChangedWithExisting[wPendingRequests[i]] = wEligibilityRequestGroupRow;
          // A request that should not be sent is removed from the request dataset together with
          // its response row, using the same in-memory versus stored rule as above.
          if (!ShouldSubmitInsuranceCheck(wCurrentPFR, (EligibilityRequest.c_eligibility_requestRow)wPendingRequests[i],
(Visit.c_eligibility_requestRow)wExistingReqRows[i], wEligibilityRequestGroupRow, aStudyContainer, wBlnForceCheck, aMainShell, aInsuranceControl))
          {
            DataRow wResponseRow = aReqeustDS.c_eligibility_response.FindByeligibility_request_key((int)wPendingRequests[i]["eligibility_request_key"]);
            if (wResponseRow != null)
            {
              if (wResponseRow.RowState == DataRowState.Added)
              {
                wResponseRow.Table.Rows.Remove(wResponseRow);
              }
              else
              {
                wResponseRow.Delete();
              }
            }
            if (wPendingRequests[i].RowState == DataRowState.Added)
            {
              wPendingRequests[i].Table.Rows.Remove(wPendingRequests[i]);
            }
            else
            {
              wPendingRequests[i].Delete();
            }
          }
        }

        // If there are not reuqests left then return
        if (aReqeustDS.c_eligibility_request.Select().Length == 0)
        {
          // Every request was filtered out, so nothing is sent and no keys, groups or monitors
          // change.
          return;
        }
        // Call the DB for the keys to use.
        int[] wNewKeys = DataStore.SubmitEligiblityRequest(aReqeustDS);

        // read only can't be set!
        aReqeustDS.c_eligibility_request.eligibility_request_keyColumn.ReadOnly = false;
        aReqeustDS.c_eligibility_response.eligibility_request_keyColumn.ReadOnly = false;

        // Keys are assigned by position: the i-th key from the store goes to the i-th request row,
        // so the store must return them in the table's row order.
        for (int i = 0; i < wNewKeys.Length; i++)
        {
          aReqeustDS.c_eligibility_request[i].eligibility_request_key = wNewKeys[i];
        }

        // The first visit row is used, and the batch's first remaining request selects the PFR row
        // that receives the group key below.
        Visit.c_visitRow wCurrentVisit = aStudyContainer.visit.c_visit[0];
        Visit.c_visit_x_patient_insuranceRow wPFRRow = GetVisitXPatientInsurance(aStudyContainer, (int)((DataRow)aReqeustDS.c_eligibility_request[0])["Visit_key"], (int)((DataRow)aReqeustDS.c_eligibility_request[0])["Patient_insurance_key"]);
        // if there is no root
        if (wCurrentVisit.Isroot_eligibility_request_keyNull())
        {
          // The first new key becomes the visit's root request only when none is set yet.
          wCurrentVisit.root_eligibility_request_key = wNewKeys[0];
        }

        // Keep it some value.
        int? wEligibilityRequestGroupKey = null;
        // Since we may add records to the table
        // let's find any exists keyssee if any exists
        foreach (object wRow in wChangedWithExisting.Keys)
        {
          // Any paired existing group supplies the group key; Hashtable order is not defined, so
          // with several pairs any one may be picked. It stays null when nothing was paired.
          if (wChangedWithExisting[wRow] != null)
          {
            wEligibilityRequestGroupKey = (int)((DataRow)wChangedWithExisting[wRow])["eligibility_request_group_key"];
            break;
          }
        }

        // Re-reads the remaining requests by index, after the removals above.
        for (int i = 0; i < aReqeustDS.c_eligibility_request.Select().Length; i++)
        {
          DataRow wReqRow = aReqeustDS.c_eligibility_request[i];
          int wGroupSeq = (int)wReqRow["GroupSeq"];
          // Requests without a paired group row get a new one sharing a single group key. Example:
          // with no existing group and two requests, the first new row's generated key K is kept
          // and the second row is given K too.
          if (wChangedWithExisting[wReqRow] == null)
          {
            Visit.c_eligibility_request_groupRow wRow =
              aStudyContainer.visit.c_eligibility_request_group.Newc_eligibility_request_groupRow();
            if (wEligibilityRequestGroupKey.HasValue)
            {
              wRow.eligibility_request_group_key = wEligibilityRequestGroupKey.Value;
            }
            else
            {
              // With no key known yet, the key the table generated for this new row becomes the
              // shared key.
              wEligibilityRequestGroupKey = wRow.eligibility_request_group_key;
            }
            // This will ensure it gets put in the right order
            // It will not work after we update the DB
            wRow.display_order = wGroupSeq;
            // Both columns accept nulls so the row can be added before SetValue fills them below.
            wRow.Table.Columns["insurance_service_type_code"].AllowDBNull = true;
            wRow.Table.Columns["eligibility_request_key"].AllowDBNull = true;
            aStudyContainer.visit.c_eligibility_request_group.Rows.Add(wRow);
            wChangedWithExisting[wReqRow] = wRow;
          }

          // Link the Eligibility Request to the GroupKey
          DataSetHelper.SetValue((DataRow)wChangedWithExisting[wReqRow], "insurance_service_type_code", wReqRow["insurance_service_type_code"]);
          // Each group row, new or reused, is pointed at its request's new key and service type
          // code.
          DataSetHelper.SetValue((DataRow)wChangedWithExisting[wReqRow], "eligibility_request_key", wReqRow["eligibility_request_key"]);
        }

        if (wEligibilityRequestGroupKey.HasValue)
        {
          // Update the Visit x Insurance to have the Group Key
          DataSetHelper.SetValue((DataRow)wPFRRow, "eligibility_request_group_key", wEligibilityRequestGroupKey.Value);
        }

        // Since this isn't syncd immediatately we need to clean it up
        CleanActiveFlag(aStudyContainer);

        // Set up Timer to monitor these requests
        for (int i = 0; i < aReqeustDS.c_eligibility_request.Select().Length; i++)
        {
          DataRow wReqRow = aReqeustDS.c_eligibility_request[i];
          // Each submitted request is watched by key from here on; ShouldSubmitInsuranceCheck uses
          // the same call to resume waiting on an unfinished response.
          MonitorRequest((int)wReqRow["eligibility_request_key"], (EligibilityRequest.c_eligibility_requestRow)wReqRow, aStudyContainer);
        }
      }
      finally
      {
        // Cleared on every exit so queued submits can proceed, since DelayQueedSumbit and
        // SumitInsuranceQueueItem poll this flag.
        mBlnInSubmitInsurance = false;
      }
    }
    /// <summary>
    /// Figure out the Active Flag - This it must be cleaned up when a submit is transacted
    /// </summary>
    /// <param name="aStudyContainer"></param>
    private static void CleanActiveFlag(WCFClient.ServiceReference.StudyContainer aStudyContainer)
    {
      // The active flag column is unlocked so the flags below can be rewritten.
      aStudyContainer.visit.c_eligibility_response._active_flagColumn.ReadOnly = false;
      foreach (Visit.c_eligibility_responseRow wRow in aStudyContainer.visit.c_eligibility_response.Select())
      {
        // A response stays usable only if a group row references its request and a PFR row
        // references that group; failing either check sets the flag to N. Responses passing both
        // keep the flag they had.
        DataRow[] wGroupRow = aStudyContainer.visit.c_eligibility_request_group.Select("eligibility_request_key = " + wRow.eligibility_request_key.ToString());
        if (wGroupRow.Length == 0)
        {
          // If its not in the group table then don't use it
          wRow._active_flag = "N";
          continue;
        }
        // Only the first matching group row's key is checked against the PFR rows.
        DataRow[] wPFRRows = aStudyContainer.visit.c_visit_x_patient_insurance.Select("eligibility_request_group_key = " + ((Visit.c_eligibility_request_groupRow)wGroupRow[0]).eligibility_request_group_key.ToString());
        if (wPFRRows.Length == 0)
        {
          // If its not in the pfr table then don't use it
          wRow._active_flag = "N";
          continue;
        }
      }
    }


    private static bool ShouldSubmitInsuranceCheck(
       WCFClient.ServiceReference.Visit.c_visit_x_patient_insuranceRow wVisitXInsuranceRow,
      WCFClient.ServiceReference.EligibilityRequest.c_eligibility_requestRow wReqSuggested,
      WCFClient.ServiceReference.Visit.c_eligibility_requestRow wReqExisting,
      WCFClient.ServiceReference.Visit.c_eligibility_request_groupRow wEligibilityGroupRow,
      StudyContainer aStudyContainer,
      bool wBlnForceCheck,
      Control aMainShell,
      Control aInsuranceControl
      )
    {
      // Pending or already active requests are never resent, even when force is set; listeners are
      // told the request is in progress.
      if (IsInProgress(wReqSuggested, aStudyContainer) || IsActive(wReqSuggested, aStudyContainer))
      {
        if (InsuranceEligiblityRequestInProgress != null)
        {
          InsuranceEligiblityRequestInProgress(wReqSuggested, null);
        }
        // For some reason there is this one already in ta pending state - or it is active with all of the parameters
        return false;
      }

      // This will get a date if there is an active stuidy.
      DateTime wStudyDateTime = DateTime.MaxValue;
      // The scheduled start of the first active study feeds the cache freshness test;
      // DateTime.MaxValue is used when there is no study, no active study or no start date.
      Study wStudy = aStudyContainer.study;
      if (wStudy != null)
      {
        if (GetActiveStudys(wStudy).Count > 0)
        {
          if (!GetActiveStudys(wStudy)[0].Isscheduled_start_dateNull())
          {
            wStudyDateTime = GetActiveStudys(wStudy)[0].scheduled_start_date.DateTime;
          }
        }
      }

      if (wBlnForceCheck == false)

      {
        // Study statuses treated as finished; a study in any other status makes this visit need a
        // check.
        List<string> wListOfOrderAndExamStatus = new List<string>() { "Cancelled", "Dictated", "Discontinued", "ExamDoneTechOnly", "HoldCodeCompleted", "ReportDrafted", "Signed1", "TentativelySigned1", "Transcribed", "Void" };


        // Responsbility
        List<string> wListOfOrderCodes = new List<string>();
        bool wBlnResponsible = false;
        // With no study rows at all, a check is treated as needed.
        if (aStudyContainer.study != null && aStudyContainer.study.c_study.Count > 0)
        {
          foreach (Study.c_studyRow wCStudyRow in aStudyContainer.study.c_study.Select())
          {
            if (wListOfOrderAndExamStatus.Contains(wCStudyRow.status_code))
            {
              continue;
            }
            wBlnResponsible = true;
            break;
          }
        }
        else if (aStudyContainer.study == null || aStudyContainer.study.c_study.Count == 0)
        {
          // If there is no study - then this is probably the first time we check.  Go ahead and checky
          // It should never be null - but just in case
          wBlnResponsible = true;
        }
        // A visit whose studies are all finished is not rechecked when a request already exists;
        // with no existing request it still goes ahead.
        if (wBlnResponsible == false && wReqExisting != null)
        {
          return false;
        }

        // If we already have something in the eligiblity request response
        if (wReqExisting != null)
        {
          // GetResponseRow builds a detached row with no completed date when none exists, which
          // leads to the monitoring branch below.
          Visit.c_eligibility_responseRow wResponseRow = GetResponseRow(wReqExisting) as Visit.c_eligibility_responseRow;
          // No completed date means the earlier request is still outstanding, so monitoring
          // restarts for its key and nothing new is sent.
          if (wResponseRow.Iscompleted_dateNull())
          {
            // re initiate the time,r wheh this is done loading.          
            MonitorRequest(wResponseRow.eligibility_request_key, wReqSuggested, aStudyContainer);
            return false;
          }
          else
          {
            // A completed response is considered for reuse when it is still current for the study
            // date and insurance, or when its status is ActiveWithQuestions.
            if (IsCachedResponseUpToDate(wResponseRow, wStudyDateTime, aStudyContainer, aStudyContainer.patient.c_patient_insurance.FindBypatient_insurance_key(wVisitXInsuranceRow.patient_insurance_key))
       || (wResponseRow["internal_status"] != DBNull.Value && wResponseRow.internal_status == (int)EligiblityRequestStatus.ActiveWithQuestions)
       )
            {

              // As far as what we know from the existing all the paramets are the same
              string wBaseRequest = EligibilityHelper.EligibilityRequestToString(wReqSuggested,
                DSRef.Visit.c_eligibility_request,
                aStudyContainer);

              string wExistingRequest = EligibilityHelper.EligibilityRequestToString(wReqExisting,
                DSRef.Visit.c_eligibility_request,
                aStudyContainer);
              // It is reused only if the existing request text matches the proposed one, unless
              // the status is ActiveWithQuestions; otherwise a new request is sent.
              if (EligibilityHelper.IsSameRequestString(wExistingRequest, wBaseRequest) ||
                (wResponseRow["internal_status"] != DBNull.Value && wResponseRow.internal_status == (int)EligiblityRequestStatus.ActiveWithQuestions))
              {
                HandledFlag wEventArgs = new HandledFlag();
                wEventArgs.Handled = true;                 // THis to prevent any show content operations.

                // Okay so There is an active Insurance Request So we can use it.
                if (InsuranceEligiblityRequestCompleted != null)
                {
                  // Completion is reported with the existing request and Handled set, and
                  // returning false keeps the proposed request from being submitted.
                  InsuranceEligiblityRequestCompleted(wReqExisting, wEventArgs, null);
                }

                return false;
              }
            }
          }
        }
      }


      // Reached when force is set, or when no existing response can be reused for the proposed
      // request.
      return true;
    }

    public static DataRow GetResponseRow(DataRow wRequestRow)
    {
      String wKeyColumn = DSRef.Visit.c_eligibility_response.eligibility_request_keyColumn.ColumnName;
      String wResponseTable = DSRef.Visit.c_eligibility_response.TableName;
      // Searches the response table in the request row's own dataset, so it works for either
      // request dataset type as long as the table and column names match those of the visit
      // dataset.
      DataRow[] wRows = wRequestRow.Table.DataSet.Tables[wResponseTable].Select(wKeyColumn + " = " + wRequestRow[wKeyColumn]);
      if (wRows.Length > 0)
      {
        return wRows[0];
      }

      // There is no resopnse for this row so lets create one for the Table
      DataRow wRowRes = wRequestRow.Table.DataSet.Tables[wResponseTable].NewRow();
      // A missing response is built with NewRow but never added to the table, so the returned row
      // is detached and callers must add it to keep it. The key column is unlocked first so the
      // request key can be copied in.
      wRequestRow.Table.DataSet.Tables[wResponseTable].Columns[wKeyColumn].ReadOnly = false;
      wRowRes[wKeyColumn] = wRequestRow[wKeyColumn];
      // This ordinal cannot be changed.
      wRowRes["internal_status"] = (int)EligiblityRequestStatus.ReadyToSend;
      return wRowRes;
    }

    private static Visit.c_visit_x_patient_insuranceRow GetVisitXPatientInsurance(StudyContainer aStudyContainer, int p, int p_2)
    {
      int wVisitKey = p;
      int wPatientInsuranceKey = p_2;
      // Linear scan returning the first row whose visit key equals p and patient insurance key
      // equals p_2, or null when none matches.
      foreach (Visit.c_visit_x_patient_insuranceRow wVXIRow in aStudyContainer.visit.c_visit_x_patient_insurance.Select())
      {
        if (wVXIRow.visit_key == p &&
          wVXIRow.patient_insurance_key == wPatientInsuranceKey)
        {
          return wVXIRow;
        }
      }
      return null;
    }

    private static void ReportUnHandled(DataRow aReq, DataRow aRes, StudyContainer aStudyContainer)
    {
      // Unhandled responses are shown the same way as any other alert.
      DisplayDesktopAlert(aReq, aRes, aStudyContainer);
    }

    public static void DisplayDesktopAlert(DataRow aReq, DataRow aRes, StudyContainer aStudyContainer)
    {
      // Nothing is shown without a response, without an internal_status, when that status is 1, or
      // without a visit.
      if (aRes == null || aRes["internal_status"] == DBNull.Value || (int)aRes["internal_status"] == 1
        || aStudyContainer == null || aStudyContainer.visit == null)
      {
        return;
      }

      // Reposts to the GUI control's thread, because the alert and the dataset changes below must
      // happen there.
      if (RadMessageBoxHelper.GuiControl.InvokeRequired)
      {
        RadMessageBoxHelper.GuiControl.BeginInvoke(new Action<DataRow, DataRow, StudyContainer>(DisplayDesktopAlert), aReq, aRes, aStudyContainer);
        return;
      }
      // No need to show this over and over.
      if (aRes.Table.Columns.Contains("Displayed"))
      {
        // A response already marked Displayed has produced an alert before and is skipped.
        if (aRes["Displayed"] != DBNull.Value && (bool)aRes["Displayed"])
        {
          return;
        }
      }
      Patient.c_patient_insuranceRow wPatientInsuranceRow = null;
      // Finds the sequence 1 insurance whose regenerated request text matches aReq, and shows no
      // alert if none matches. A later matching insurance replaces an earlier one, since only the
      // inner loop breaks.
      foreach (Visit.c_visit_x_patient_insuranceRow wVisitInsurance in aStudyContainer.visit.c_visit_x_patient_insurance.Select("sequence_id = 1"))
      {
        Patient.c_patient_insuranceRow wPRow = aStudyContainer.patient.c_patient_insurance.FindBypatient_insurance_key(wVisitInsurance.patient_insurance_key);
        List<EligibilityRequest> wEligib = GetRequestDataSets(aStudyContainer, wPRow, wVisitInsurance);
        string wReqString = EligibilityHelper.EligibilityRequestToString(aReq,
            DSRef.Visit.c_eligibility_request,
            aStudyContainer);

        foreach (EligibilityRequest wEA in wEligib)
        {
          // They have to be DS type EligibilityRequest any other wont have the PFR
          string wReqTest = EligibilityHelper.EligibilityRequestToString(wEA.c_eligibility_request.Rows[0],
          DSRef.Visit.c_eligibility_request,
          aStudyContainer);
          if (EligibilityHelper.IsSameRequestString(wReqTest, wReqString))
          {
            wPatientInsuranceRow = wPRow;
            break;
          }
        }
      }
      // IF this is null then don't show it.
      if (wPatientInsuranceRow == null)
      {
        return;
      }

      // Shut Down Desktop Alert
      // Close On Single Instance - Don't shut down the others, because then we would remove all the PFRs on the visit
      String wCapTest = "";
      // The caption names the dependent when dependent_flag is Y, otherwise the member, as Last,
      // First; it is also the key for finding an open alert.
      if ("Y".Equals(aReq["dependent_flag"]))
      {
        wCapTest = aReq["dependent_last_name"]?.ToString() + ", " + aReq["dependent_first_name"]?.ToString();
      }
      else
      {
        wCapTest = aReq["member_last_name"]?.ToString() + ", " + aReq["member_first_name"]?.ToString();
      }

      RadDesktopAlert wRadDesktopAlertFind = null;
      IEnumerator<RadDesktopAlert> wRegAlertsEnum = DesktopAlertManager.Instance.GetRegisteredAlerts();
      while (wRegAlertsEnum.MoveNext())
      {
        // An open alert with the same caption is closed before the new one opens, so each name has
        // at most one alert while other names' alerts stay open.
        if (wCapTest.Equals(wRegAlertsEnum.Current.CaptionText))
        {
          wRadDesktopAlertFind = wRegAlertsEnum.Current;
          break;
        }
      }
      if (wRadDesktopAlertFind != null)
      {
        wRadDesktopAlertFind.Popup.ClosePopup(RadPopupCloseReason.CloseCalled);
      }
      // Once the Context has been injected to the 
      // If we show pop ups - then let's keep it so we never close it till I come back
      mHashOfStudyContainerDTOs = new Hashtable();

      RadDesktopAlert wRadDesktopAlert = new RadDesktopAlert();
      wRadDesktopAlert.PopupAnimation = false;
      wRadDesktopAlert.FadeAnimationType = FadeAnimationType.None;
      wRadDesktopAlert.FadeAnimationSpeed = 1;
      wRadDesktopAlert.FadeAnimationFrames = 1;

      // The auto-close delay is the user's configured notification timeout plus one.
      wRadDesktopAlert.AutoCloseDelay = ((AConfigSettingInt)Config.GetNotificationTimeout((System.Data.DataTable)DataStore.UserConfig
          , DataStore.UserKey)).CurrentValue + 1; ;
      // So we can keep track of what we have seen
      if (aRes.Table.Columns.Contains("Displayed") == false)
      {
        // Displayed is added on demand and set before the alert opens, so a repeat call for this
        // response returns early.
        aRes.Table.Columns.Add("Displayed", typeof(bool));
      }

      aRes["Displayed"] = true;

      string wWarning = "";

      if (aStudyContainer.visit != null && aStudyContainer.visit.c_eligibility_request != null)
      {
        // The request and response are merged into a fresh dataset of the request's own type, and
        // only its request table is then merged into the visit. AcceptChanges marks the merged
        // rows unchanged so they do not appear as pending edits.
        if (aReq is EligibilityRequest.c_eligibility_requestRow) // DS type Eligibility
        {
          EligibilityRequest wEligibilityRequest = new EligibilityRequest();

          wEligibilityRequest.Merge(new DataRow[] { aReq });
          if (aRes != null && aRes.RowState != DataRowState.Deleted)
          {
            wEligibilityRequest.Merge(new DataRow[] { aRes });
          }

          aStudyContainer.visit.c_eligibility_request.Merge(wEligibilityRequest.c_eligibility_request);
          aStudyContainer.visit.c_eligibility_request.AcceptChanges();
        }
        else
        {
          Visit wInsuranceVisit = new Visit();

          wInsuranceVisit.Merge(new DataRow[] { aReq });
          if (aRes != null && aRes.RowState != DataRowState.Deleted)
          {
            wInsuranceVisit.Merge(new DataRow[] { aRes });
          }

          aStudyContainer.visit.c_eligibility_request.Merge(wInsuranceVisit.c_eligibility_request);
          aStudyContainer.visit.c_eligibility_request.AcceptChanges();
        }
      }

      wRadDesktopAlert.CaptionText = wCapTest;

      String wColor = "";
      string wWarnCheck = "";

      GetResponseStatus(wPatientInsuranceRow, aStudyContainer, out wColor, ref wWarnCheck);

      // The HTML summary is flattened: highlight spans, bold and table markup are stripped, each
      // table row becomes a line break, and each break gets a spacer span to keep the text aligned
      // in the alert.
      String wHtml = "<html>" + GetHtmlSummary(wPatientInsuranceRow, aStudyContainer, true).Replace("<span style=\"background-color: #FFFF00\">", "").Replace("</span>", "")
        .Replace("<b>", "").Replace("</b>", "")
        .Replace("<table cellspacing=0 width=230 cellpadding=0 border=0>", "").Replace("</table>", "")
        .Replace("<td width=70>", "").Replace("<td>", "").Replace("</td>", "").Replace("<tr>", "<br> ").Replace("</tr>", "")
        .Replace("<td cellspan=2>", "")
        .Replace("<td>", " ")
        .Replace("</td>", "")
        .Replace("&nbsp;", " ")
        .Replace("<td width=6>", "")
        .Replace("<td align=left>", "")
        // to maintain proper style in the Desktop Alert add a marginLeft to the text that is breaking
        .Replace("<br> ", "<br><span style='margin-right:10.25em'> </span>  ") + "</html>";
      // remove the extraneous <br>
      while (wHtml.EndsWith("<br></html>"))
      {
        // Breaks just before the closing tag are stripped repeatedly, so they add neither blank
        // lines nor height.
        wHtml = wHtml.Substring(0, wHtml.Length - "<br></html>".Length) + "</html>";
      }
      // Counts breaks regardless of case; splitting on n breaks yields n + 1 pieces, hence the
      // minus one.
      int wBrCount = ((wHtml.ToLower()).Split(new String[] { "<br>" }, StringSplitOptions.None).Length - 1);

      wRadDesktopAlert.ShowPinButton = true;
      wRadDesktopAlert.ShowOptionsButton = true;
      wRadDesktopAlert.AutoClose = true;
      wRadDesktopAlert.Opacity = 1;
      wRadDesktopAlert.ContentText = wHtml;
      // Height grows by 13.5 pixels per break on an 86 pixel base, truncated to an int. Example: 4
      // breaks give 86 + 54 = 140, and 3 breaks give 126.5, so 126.
      wRadDesktopAlert.FixedSize = new System.Drawing.Size(320, 86 + (int)(13.5 * wBrCount));
      // Use this so we can make it clikcable
      RadButton wRadButton = new RadButton();
      // The button carries the same HTML as the alert body and acts as the clickable area that
      // opens the details.
      wRadButton.Text = wHtml;
      wRadButton.ButtonElement.Image = Properties.Resources.whole_page;
      wRadDesktopAlert.ButtonItems.Add(wRadButton.ButtonElement);
      wRadButton.ButtonElement.Click += new EventHandler(ButtonElement_Click);
      // ButtonElement_Click reads this array by index, so the order of insurance row, container
      // and alert must stay the same.
      wRadButton.ButtonElement.Tag = new object[] { wPatientInsuranceRow, aStudyContainer, wRadDesktopAlert };

      // Get the Screen
      Point wMPoint = CtrHelper.MainShell.Location;
      // The screen is picked from a point 100 pixels inside the main shell's top-left corner, so
      // with several monitors the alert appears on the shell's screen.
      Screen wBScreen = Screen.FromPoint(new Point(wMPoint.X + 100, wMPoint.Y + 100));
      // Have it anchor the bottom right..
      wRadDesktopAlert.Popup.Location = new System.Drawing.Point(wBScreen.Bounds.X + wBScreen.Bounds.Width - wRadDesktopAlert.FixedSize.Width,
          wBScreen.Bounds.Y + wBScreen.Bounds.Height - wRadDesktopAlert.FixedSize.Height);
      // Manual position keeps the bottom-right location computed above from the full screen bounds
      // and FixedSize.
      wRadDesktopAlert.ScreenPosition = AlertScreenPosition.Manual;
      wRadDesktopAlert.Show();
      // The Closed handler disposes the alert whether it closed by timeout, by the user or by the
      // caption match above.
      wRadDesktopAlert.Closed += new RadPopupClosedEventHandler(wRadDesktopAlert_Closed);
    }



    private static void wRadDesktopAlert_Closed(object sender, RadPopupClosedEventArgs args)
    {
      RadDesktopAlert wRadDesktopAlert = (RadDesktopAlert)sender;
      // Guarded so an alert that is already disposed is left alone.
      if (!wRadDesktopAlert.IsDisposed)
      {
        wRadDesktopAlert.Dispose();
      }
    }

    private static void ButtonElement_Click(object sender, EventArgs e)
    {
      RadButtonElement wRadButtonElement = (RadButtonElement)sender;

      Patient.c_patient_insuranceRow wPatientInsuranceRow
        = (Patient.c_patient_insuranceRow)((object[])wRadButtonElement.Tag)[0];

      StudyContainer aStudyContainer = (StudyContainer)((object[])wRadButtonElement.Tag)[1];
      RadDesktopAlert wRadDesktopAlert = (RadDesktopAlert)((object[])wRadButtonElement.Tag)[2];

      List<RequestResponse> wStandAlone = GetResponses(wPatientInsuranceRow, aStudyContainer);

      // Walks backwards so removing an entry does not shift the entries not yet checked; responses
      // with no raw result are dropped.
      for (int i = wStandAlone.Count - 1; i >= 0; i--)
      {
        if (wStandAlone[i].mRes.Israw_resultNull() || wStandAlone[i].mRes.raw_result == "")
        {
          wStandAlone.RemoveAt(i);
        }
      }

      // The details open only if at least one response has a raw result.
      if (wStandAlone.Count < 1)
        return;

      // The first PFR row for this insurance is used, and it must carry a group key because the
      // group rows are looked up by it.
      DataRow[] wPRows = aStudyContainer.visit.c_visit_x_patient_insurance.Select("patient_insurance_key = " + wPatientInsuranceRow.patient_insurance_key.ToString());
      if (wPRows.Length == 0)
      {
        return;
      }

      Visit.c_visit_x_patient_insuranceRow wPFR = (Visit.c_visit_x_patient_insuranceRow)wPRows[0];
      if (PFRHelper.HasEligiblityRequestKey(wPFR) == false)
      {
        return;
      }
      List<Tuple<String, DataRow, DataRow>> wRequestResponses = new List<Tuple<string, DataRow, DataRow>>();
      // Group rows in display order give one request and response per entry; requests without a
      // response are skipped.
      foreach (DataRow wVG in wPFR.Table.DataSet.Tables["c_eligibility_request_group"].Select("eligibility_request_group_key = " + wPFR.eligibility_request_group_key.ToString(), "display_order"))
      {
        Visit.c_eligibility_requestRow wReq = aStudyContainer.visit.c_eligibility_request.FindByeligibility_request_key((int)wVG["eligibility_request_key"]);
        Visit.c_eligibility_responseRow wRes = aStudyContainer.visit.c_eligibility_response.FindByeligibility_request_key((int)wVG["eligibility_request_key"]);
        // Add the initial one
        if (wRes != null)
        {
          string wSoapDX = wRes["raw_result"].ToString();
          // The first response is added twice, once as the overview entry and once as a detail
          // entry. Example: three responses give four entries, and the first two are identical.
          if (wRequestResponses.Count == 0)
          {
            // Add the initial response to the overview page.
            wRequestResponses.Add(new Tuple<String, DataRow, DataRow>(wSoapDX, wReq, wRes));
          }
          wRequestResponses.Add(new Tuple<String, DataRow, DataRow>(wSoapDX, wReq, wRes));
        }
      }
      // Details open over the alert's popup, with the warning from the first remaining response
      // and the first visit row's key.
      DisplayDetails(wRequestResponses, wRadDesktopAlert.Popup, wStandAlone[0].mRes["warning"] as string, aStudyContainer.visit.c_visit[0].visit_key);
    }
  }
}
