/*
 * Builds display strings for patients, procedures and personnel from the typed WCF data sets.
 * Patient methods read the first c_patient row, replace null columns with empty text and fill
 * StdString format strings. Their age text comes from DTHelper, with CtrHelper's directional
 * character in front. Procedure methods pick a study item through GetActiveStudyItemIndex and look
 * up its procedure code in the cached lookup set. On a miss they reload from the server and post a
 * stale-cache trace in the background. Personnel names are assembled piece by piece from
 * l_personRow.
 */
using CommonLib;
using CommonLib.Configuration;
using System;
using System.Data;
using System.Linq;
using WCFClient;
using WCFClient.ServiceReference;
using DateTimeOffset = System.DateTimeOffset;

namespace UILib.Helpers
{
  public class GenericFormattingHelper
  {
    public static string mDateSeperator = "-";

    /// <summary>
    /// Fills the tab-title format with an empty first argument, then first name, last name and
    /// patient_id; a null name becomes "".
    /// </summary>
    public static string GetPatientNameCALVEROString(WCFClient.ServiceReference.Patient aPatient)
    {
       
      string last_name = "";
      if (!aPatient.c_patient[0].IsNull("last_name"))
      {
        last_name = aPatient.c_patient[0].last_name;
      }
      string first_name = "";
      if (!aPatient.c_patient[0].Isfirst_nameNull())
      {
        first_name = aPatient.c_patient[0].first_name;
      }
      string calvero = aPatient.c_patient[0].patient_id;
      return string.Format(StdString.TabTitleFormatForPatientFolder, "", first_name, last_name, calvero);
    }

    public static string GetPatientAgeGenderString(WCFClient.ServiceReference.Patient aPatient)
    {
      string gender = "";
      if (!aPatient.c_patient[0].IsNull(aPatient.c_patient.gender_codeColumn))
      {
        gender = aPatient.c_patient[0].gender_code;
      }
      // The parentheses are added even when gender is null, which gives "()".
      gender = "(" + gender + ")";
      string ageString = "";
      string birthDateAsString = "";
      if (!aPatient.c_patient[0].Isbirth_dateNull())
      {
        ageString = DTHelper.GetAgeString(aPatient.c_patient[0].birth_date);
        birthDateAsString = aPatient.c_patient[0].birth_date.ToShortDateString();
      }

      // With no birth date and no gender, this gives ", " followed by the directional character
      // and " ()".
      string ageGender = string.Format("{0}, {1} {2}", birthDateAsString, CtrHelper.GetDirectionalCharacter() + ageString, gender);
      return ageGender;
    }

    public static string GetPatientNameAgeGenderString(WCFClient.ServiceReference.Patient.c_patientRow aPatientRow, WCFClient.ServiceReference.Study.c_studyRow aStudyRow = null)
    {
      string firstName = aPatientRow.Isfirst_nameNull() ? "" : aPatientRow.first_name;
      string middleName = aPatientRow.Ismiddle_nameNull() ? "" : aPatientRow.middle_name;
      string lastName = aPatientRow.IsNull("last_name") ? "" : aPatientRow.last_name;

      string gender = aPatientRow.IsNull("gender_code") ? "" : aPatientRow.gender_code;
      string ageString = "";
      if (!aPatientRow.Isbirth_dateNull())
      {
        // When a study row is given, the age is computed relative to that study through
        // GetAgeAtStudyString; otherwise the current age is used.
        if (aStudyRow != null)
          ageString = CommonLib.DTHelper.GetAgeAtStudyString(aPatientRow.birth_date, aStudyRow);
        else
          ageString = DTHelper.GetAgeString(aPatientRow.birth_date);
      }
      return string.Format(StdString.PatientNameFormatWithAgeGender, firstName, middleName, lastName, CtrHelper.GetDirectionalCharacter() + ageString, gender);
    }

    public static string GetProcedureCodeLateralityString(WCFClient.ServiceReference.Study aStudy)
    {
      WCFClient.ServiceReference.ProcedureCode procedureCodeData = (WCFClient.ServiceReference.ProcedureCode)WCFClient.DataStore.GetLookupDataSet(WCFClient.DSRef.ProcedureCode.DataSetName).Data;
      WCFClient.ServiceReference.ProcedureCode.l_procedure_codeRow[] procedureRows = null;
      // The index is taken over every c_study_item row of the data set (not row-specific), which
      // matches the aStudy.c_study_item indexer used here. Single quotes are doubled so that the
      // code stays a valid literal in the DataTable.Select filter.
      string whereProcedureCode = "procedure_code = '" + aStudy.c_study_item[GetActiveStudyItemIndex(aStudy.PrimaryRow)].procedure_code.Replace("'", "''") + "'";
      procedureRows = (WCFClient.ServiceReference.ProcedureCode.l_procedure_codeRow[])procedureCodeData.l_procedure_code.Select(whereProcedureCode);
      if (procedureRows.Length == 0) // somehow the cache is out of date, entry has been added since we cached, and we need to forceit back from the server
      {
        procedureCodeData = (WCFClient.ServiceReference.ProcedureCode)WCFClient.DataStoreBase.GetLookupDataSet(WCFClient.DSRef.ProcedureCode.DataSetName, true).Data;
        procedureRows = (WCFClient.ServiceReference.ProcedureCode.l_procedure_codeRow[])procedureCodeData.l_procedure_code.Select(whereProcedureCode);
        ReportStaleCacheIssue();
      }
      // The lookup after the reload is assumed to find the code; an empty result makes this index
      // throw.
      string title = procedureRows[0].description;
      string code = procedureRows[0].procedure_code;
      // The result has the form description, then the directional character, then " [code]".
      return title + CtrHelper.GetDirectionalCharacter() + " [" + code + "]";
    }

    public static string GetProcedureNameLateralityString(WCFClient.ServiceReference.Study aStudy)
    {
      return GetProcedureNameLateralityString(aStudy.PrimaryRow, false);
    }

    public static string GetProcedureNameLateralityString(WCFClient.ServiceReference.Study.c_studyRow aStudy, bool aBlnShowProcedureCode = false)
    {
      WCFClient.ServiceReference.ProcedureCode procedureCodeData = (WCFClient.ServiceReference.ProcedureCode)WCFClient.DataStore.GetLookupDataSet(WCFClient.DSRef.ProcedureCode.DataSetName).Data;
      // The row-specific index is an index into this study row's own child items, so it must be
      // applied to Getc_study_itemRows() and not to the whole table.
      WCFClient.ServiceReference.Study.c_study_itemRow studyItemRow = aStudy.Getc_study_itemRows()[GetActiveStudyItemIndex(aStudy, true)];
      WCFClient.ServiceReference.ProcedureCode.l_procedure_codeRow[] procedureRows = null;
      string whereProcedureCode = "procedure_code = '" + studyItemRow.procedure_code.Replace("'", "''") + "'";
      procedureRows = (WCFClient.ServiceReference.ProcedureCode.l_procedure_codeRow[])procedureCodeData.l_procedure_code.Select(whereProcedureCode);
      if (procedureRows.Length == 0) // somehow the cache is out of date, entry has been added since we cached, and we need to forceit back from the server
      {
        procedureCodeData = (WCFClient.ServiceReference.ProcedureCode)WCFClient.DataStoreBase.GetLookupDataSet(WCFClient.DSRef.ProcedureCode.DataSetName, true).Data;
        procedureRows = (WCFClient.ServiceReference.ProcedureCode.l_procedure_codeRow[])procedureCodeData.l_procedure_code.Select(whereProcedureCode);
        ReportStaleCacheIssue();
      }
      string title = procedureRows[0].description;
      string code = procedureRows[0].procedure_code;
      // Laterality is appended as ", code" only when it is set. For example, description "Chest",
      // laterality "L", code "C1" with aBlnShowProcedureCode true gives "Chest", the directional
      // character, ", L [C1]".
      string lateralityString = studyItemRow.Islaterality_codeNull() ? "" : ", " + studyItemRow.laterality_code;
      if (aBlnShowProcedureCode)
        return title + CtrHelper.GetDirectionalCharacter() + lateralityString + " [" + studyItemRow.procedure_code + "]";
      return title + CtrHelper.GetDirectionalCharacter() + lateralityString;
    }

    /// <summary>
    /// Sends one trace record with identical start and end stamps, set to local time plus its UTC
    /// offset, on a background task. The calling lookup neither waits for it nor sees its errors.
    /// </summary>
    private static void ReportStaleCacheIssue()
    {
      WCFClient.ServiceReference.DateTimeOffset dto = new WCFClient.ServiceReference.DateTimeOffset();
      dto.DateTime = DateTime.Now;
      // The offset is stored in minutes; for example, UTC+05:30 gives 330.
      dto.OffsetMinutes = (Int16)System.DateTimeOffset.Now.Offset.TotalMinutes;
      WCFClient.ServiceReference.TraceInfo trCacheInfo = new WCFClient.ServiceReference.TraceInfo()
      {
        Description = "StaleCaching Issue",
        Notes = "ProcedureCode",
        EndDate = dto,
        StartDate = dto,
        SourceDescription = Environment.MachineName,
        UserID = WCFClient.DataStoreBase.UserNameToDisplay,
        MetaData = ""
      };
      System.Threading.Tasks.Task.Factory.StartNew(() =>
      {
        // Any exception from sending the trace is swallowed inside the task, so it never surfaces
        // anywhere.
        try
        {
          DataStore.UpdateTraceData(new WCFClient.ServiceReference.TraceInfo[] { trCacheInfo });
        }
        catch
        {
          
        }
      });
    }

    
    /// <summary>
    /// This method retrieves and returns the Patient Name for displaying in 
    /// the patient folder or other places.
    /// </summary>
    /// <param name="aPatient">The patient data set</param>
    /// <returns>Patient Name</returns>
    public static string GetPatientNameString(WCFClient.ServiceReference.Patient aPatient)
    {
      // Missing names stay null rather than "", and string.Format renders null arguments as empty
      // text.
      string last_name = null;
      string first_name = null;
      string middleName = null;

      if (aPatient.c_patient[0].IsNull("last_name") == false)
      {
        last_name = aPatient.c_patient[0].last_name;
      }

      if (aPatient.c_patient[0].Isfirst_nameNull() == false)
      {
        first_name = aPatient.c_patient[0].first_name;
      }

      if (aPatient.c_patient[0].Ismiddle_nameNull() == false)
      {
        middleName = aPatient.c_patient[0].middle_name;
      }
      string patName = string.Format(StdString.PatientNameFormat, first_name, middleName, last_name);

      return patName;
    }

    /// <summary>
    /// Returns the index of the first item of this study whose active_flag is "Y" (any case).
    /// Otherwise it returns the index of the item with the smallest study_item_key, and it throws
    /// when the study has no items. The index is only valid against the same array it was computed
    /// from: the whole c_study_item table by default, or this row's child items when
    /// aStudyRowSpecific is true.
    /// </summary>
    public static int GetActiveStudyItemIndex(WCFClient.ServiceReference.Study.c_studyRow aStudyRow, bool aStudyRowSpecific = false)
    {
      Study ds = aStudyRow.Table.DataSet as Study;
      // This copy of all the items is replaced below when aStudyRowSpecific is true.
      Study.c_study_itemRow[] arrItemRow = ds.c_study_item.Select(x => x).ToArray();
      if (aStudyRowSpecific)
      {
        arrItemRow = aStudyRow.Getc_study_itemRows();
      }

      int indexOfSmallestStudyItemKey = -1;
      int smallestStudyItemKey = -1;
      for (int i = 0; i < arrItemRow.Length; i++)
      {
        Study.c_study_itemRow study_item = arrItemRow[i];
        // This filter is needed because the whole-table array may hold items of other studies.
        if (study_item.study_key == aStudyRow.study_key)
        {
          // Find an study item with smallest study item key. Use this for condition when active flags are all N
          if (indexOfSmallestStudyItemKey == -1 || smallestStudyItemKey > study_item.study_item_key)
          {
            indexOfSmallestStudyItemKey = i;
            smallestStudyItemKey = study_item.study_item_key;
          }
          // Return as soon as find the active study
          if (study_item.active_flag.Equals("Y", StringComparison.InvariantCultureIgnoreCase))
          {
            return i;
          }
        }
      }

      if (indexOfSmallestStudyItemKey > -1)
        return indexOfSmallestStudyItemKey;

      throw new Exception("no study item");
    }

    /// <summary>
    /// Produces "Last, First Middle" with surrounding spaces trimmed. The comma is only added when
    /// last_name is non-empty; for example, last "Last", first "First" and no middle gives "Last,
    /// First".
    /// </summary>
    public static string GetUserFullName(Personnel.l_personRow wRow)
    {
      if (wRow != null)
      {
        string name = "";
        if (wRow.last_name.Length > 0)
        {
          name += wRow.last_name + ", ";
        }
        if (!wRow.Isfirst_nameNull() && wRow.first_name.Length > 0)
        {
          name += wRow.first_name + " ";
        }
        if (!wRow.Ismiddle_nameNull() && wRow.middle_name.Length > 0)
        {
          name += wRow.middle_name;
        }
        return name.Trim();
      }
      else
      {
        return string.Empty;
      }
    }

    private static string mPersonNameInWLFormat = null;
    public static string GetNameFromUserIDWorklistFormat(Personnel.l_personRow wRow, string aUserID)
    {
      // On first use the configured format is cached, and ExpandedWLColumns' person-name field
      // list is built from it; FormatedNameFromDataRow then reads that list. Later changes to the
      // setting are not picked up.
      if (mPersonNameInWLFormat == null)
      {
        mPersonNameInWLFormat = Config.PersonNameInWLFormat.CurrentValue;
        ExpandedWLColumns.InitPersonNameFieldList(mPersonNameInWLFormat);
      }
      return ExpandedWLColumns.FormatedNameFromDataRow(wRow, aUserID, ExpandedWLColumns.mPersonNameFields.ToArray(), mPersonNameInWLFormat);
    }

    /// <summary>
    /// Produces "Last Suffix, Prefix First Middle". The ", " is written even when last_name is
    /// empty, and the result is not trimmed; for example, last "Last", suffix "Jr", first "First"
    /// gives "Last Jr, First ".
    /// </summary>
    public static string GetUserFullNameWithPrefixSuffix(Personnel.l_personRow wRow)
    {
      if (wRow != null)
      {
        string name = "";
        if (wRow.last_name.Length > 0)
        {
          name += wRow.last_name;
        }

        if (!wRow.Isname_suffix_codeNull() && wRow.name_suffix_code.Length > 0)
        {
          name += " " + wRow.name_suffix_code + ", ";
        }
        else
        {
          name += ", ";
        }

        if (!wRow.Isname_prefix_codeNull() && wRow.name_prefix_code.Length > 0)
        {
          name += wRow.name_prefix_code + " ";
        }
        if (!wRow.Isfirst_nameNull() && wRow.first_name.Length > 0)
        {
          name += wRow.first_name + " ";
        }
        if (!wRow.Ismiddle_nameNull() && wRow.middle_name.Length > 0)
        {
          name += wRow.middle_name;
        }
        return name;
      }
      else
      {
        return string.Empty;
      }
    }

    /// <summary>
    /// Produces "Prefix First Middle Last Suffix", with every part that is present followed by one
    /// space, so the result keeps a trailing space.
    /// </summary>
    public static string GetUserProperName(Personnel.l_personRow wRow)
    {
      if (wRow != null)
      {
        string name = "";

        if (!wRow.Isname_prefix_codeNull() && wRow.name_prefix_code.Length > 0)
        {
          name += wRow.name_prefix_code + " ";
        }
        if (!wRow.Isfirst_nameNull() && wRow.first_name.Length > 0)
        {
          name += wRow.first_name + " ";
        }

        if (!wRow.Ismiddle_nameNull() && wRow.middle_name.Length > 0)
        {
          name += wRow.middle_name + " ";
        }

        if (wRow.last_name.Length > 0)
        {
          name += wRow.last_name + " ";
        }

        if (!wRow.Isname_suffix_codeNull() && wRow.name_suffix_code.Length > 0)
        {
          name += wRow.name_suffix_code + " ";
        }
        return name;
      }
      else
      {
        return string.Empty;
      }
    }

    public static string GetExamTitleString(WCFClient.ServiceReference.Study aStudy)
    {
      string examTitle = "";

      return examTitle;
    }

    /// <summary>
    /// Rebuilds a StudyContainer from the data sets and takes the first item whose active_flag is
    /// exactly "Y". Unlike GetActiveStudyItemIndex, this match is case-sensitive and there is no
    /// fallback, so having no such item makes the [0] index throw.
    /// </summary>
    public static string GetLaterality(DataSet[] aDataSets)
    {
      WCFClient.ServiceReference.StudyContainer container = WCFClient.ServiceReference.StudyContainer.FromArray(aDataSets);
      WCFClient.ServiceReference.Study.c_study_itemRow item = container.study.c_study_item.Where(s => s.active_flag == "Y").ToArray()[0];

      string lat = "";
      // A null laterality code gives ""; otherwise the code is replaced by its description from
      // the laterality lookup set.
      if (!item.Islaterality_codeNull())
      {
        lat = item.laterality_code;
        WCFClient.ServiceReference.Laterality lateralityDS = (WCFClient.ServiceReference.Laterality)WCFClient.DataStore.GetLookupDataSet(WCFClient.DSRef.Laterality.DataSetName).Data;
        WCFClient.ServiceReference.Laterality.l_lateralityRow lateralityRow = lateralityDS.l_laterality.FindBylaterality_code(lat);
        lat = lateralityRow.description;
      }
      return lat;
    }
  }
}
