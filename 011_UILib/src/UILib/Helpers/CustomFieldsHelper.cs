/*
 * Builds the display text for named custom fields from a StudyContainer, covering patient, order,
 * study and study-item details, procedure exam titles and techniques, referring and performing
 * staff, and sedation and contrast given. Each field attributed with LocalizationAttribute takes
 * only the container and delegates to overloads that also take an explicit study item row and an
 * aConn object. aConn is passed down but GetDataSet fetches every lookup data set from
 * WCFClient.DataStore by name alone. Exam title and technique first look for an active procedure
 * plan whose site-less procedures equal the study's active procedures. They then optionally join
 * per-procedure texts, and otherwise fall back to a direct procedure lookup filtered by practice
 * code. Results from those two paths pass through PopulateInternalCustomFields, which expands
 * {laterality}, {contrast} and {scanner} placeholders by calling back into the field methods.
 */
using CommonLib;
using CommonLib.Configuration;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using WCFClient;
using WCFClient.ServiceReference;
using Contrast = WCFClient.ServiceReference.Contrast;
using DosageUnit = WCFClient.ServiceReference.DosageUnit;
using Gender = WCFClient.ServiceReference.Gender;
using Laterality = WCFClient.ServiceReference.Laterality;
using Localization;
using Modality = WCFClient.ServiceReference.Modality;
using ProcedureCode = WCFClient.ServiceReference.ProcedureCode;
using Sedative = WCFClient.ServiceReference.Sedative;

namespace UILib.Helpers
{
    /// <summary>
    /// The attribute declares the tables this IDataConsumer reads from a StudyContainer; the field
    /// methods below read c_study, c_study_item, c_patient, c_order and the sedation and contrast
    /// item tables directly.
    /// </summary>
    [TablesNeeded(new[]
    {
        "c_study_item",
        "c_study",
        "c_patient",
        "c_order",
        "c_study_x_prior",
        "c_study_item_sedation",
        "c_study_item_contrast"
    })]
    public class CustomFieldsHelper : IDataConsumer
    {
        // Shared separator text, set to "-" by the static constructor; being public and static, a
        // change made by any caller is seen by every user of the class.
        public static string mDateSeperator;

        // Runs once before the class is first used, so mDateSeperator holds "-" until someone
        // overwrites it.
        static CustomFieldsHelper()
        {
            mDateSeperator = "-";
        }

        #region CustomField to Simple Procedures

        // Entry point used with only a container: passes a null aConn down the overload chain,
        // container to active item row to laterality code to description.
        [LocalizationAttribute("CustomField_Laterality_Name", "CustomField_Laterality_Description")]
        public static string Laterality(StudyContainer aStudyContainer)
        {
            return Laterality(aStudyContainer, null);
        }

        public static string Laterality(StudyContainer aStudyContainer, object aConn)
        {
            return Laterality(aStudyContainer, getActiveStudyItemRow(aStudyContainer), aConn);
        }

        // Returns empty text when there is no active item row or its laterality_code is null;
        // otherwise the code is turned into its description.
        public static string Laterality(StudyContainer aStudyContainer, Study.c_study_itemRow aStudyItemRow,
            object aConn)
        {
            var value = "";
            if ((aStudyItemRow != null) && !aStudyItemRow.Islaterality_codeNull())
            {
                value = Laterality(aStudyItemRow.laterality_code, aConn);
            }

            return value;
        }

        // Looks the code up in the l_laterality lookup table; an empty or null code returns empty
        // text, and a code missing from the table makes FindBy return null, so reading description
        // throws.
        public static string Laterality(string aLateralityCode, object aConn)
        {
            var value = "";
            if (!string.IsNullOrEmpty(aLateralityCode))
            {
                // The code is held here only as the lookup key; the description found below
                // replaces it.
                value = aLateralityCode;
                var lat = (WCFClient.ServiceReference.Laterality)
                    GetDataSet(DSRef.Laterality.DataSetName, aConn);
                var lateralityRow = lat.l_laterality.FindBylaterality_code(value);
                value = lateralityRow.description;
            }

            return value;
        }

        // Field text is the report description of the performed modality of the study that owns
        // the active study item.
        [LocalizationAttribute("CustomField_ModalityReportDescription_Name",
            "CustomField_ModalityReportDescription_Description")]
        public static string ModalityReportDescription(StudyContainer aStudyContainer)
        {
            return ModalityReportDescription(aStudyContainer, null);
        }

        public static string ModalityReportDescription(StudyContainer aStudyContainer, object aConn)
        {
            return Modality(aStudyContainer, getActiveStudyItemRow(aStudyContainer), aConn);
        }

        // Reads performed_modality_code from the c_study row whose study_key matches the item's,
        // then hands the code to the string overload.
        public static string Modality(StudyContainer aStudyContainer, Study.c_study_itemRow aStudyItemRow, object aConn)
        {
            var value = "";
            // A null aStudyItemRow gives empty text; otherwise its study must be in the container,
            // or this throws.
            if (aStudyItemRow != null &&
                !aStudyContainer.study.c_study.FindBystudy_key(aStudyItemRow.study_key).Isperformed_modality_codeNull())
            {
                // Only the performed modality is used; unlike MagnetStrength, there is no fallback
                // to the scheduled modality, so a null performed code gives empty text.
                value =
                    Modality(
                        aStudyContainer.study.c_study.FindBystudy_key(aStudyItemRow.study_key).performed_modality_code,
                        aConn);
            }

            return value;
        }

        // Resolves a modality code to text; empty or null input returns empty text, and a code
        // missing from l_modality throws when its row is read.
        public static string Modality(string aModalityCode, object aConn)
        {
            var value = "";
            if (!string.IsNullOrEmpty(aModalityCode))
            {
                var m = (WCFClient.ServiceReference.Modality)
                    GetDataSet(DSRef.Modality.DataSetName, aConn);
                var modalityRow = m.l_modality.FindBymodality_code(aModalityCode);
                // Fallback order is report_description, then description, then the code itself;
                // for example a row with null report_description and description "X" yields "X".
                value = modalityRow.Isreport_descriptionNull()
                    ? (modalityRow.IsdescriptionNull() ? modalityRow.modality_code : modalityRow.description)
                    : modalityRow.report_description;
            }

            return value;
        }

        // Age comes from the first c_patient row; DTHelper turns the birth date into whole years
        // and the number is returned as text.
        [LocalizationAttribute("CustomField_PatientAgeYearsOnly_Name", "CustomField_PatientAgeYearsOnly_Description")]
        public static string PatientAgeYearsOnly(StudyContainer aStudyContainer)
        {
            // get the age
            var value = "";
            // A null birth date returns empty text instead of calling DTHelper.
            if (!aStudyContainer.patient.c_patient[0].Isbirth_dateNull())
            {
                value = DTHelper.GetAgeInYears(aStudyContainer.patient.c_patient[0].birth_date).ToString();
            }

            return value;
        }

        [LocalizationAttribute("CustomField_ProcedureDescription_Name",
            "CustomField_ProcedureDescription_Description")]
        public static string ProcedureDescription(StudyContainer aStudyContainer)
        {
            return ProcedureDescription(aStudyContainer, null);
        }

        public static string ProcedureDescription(StudyContainer aStudyContainer, object aConn)
        {
            return ProcedureDescription(aStudyContainer, getActiveStudyItemRow(aStudyContainer), aConn);
        }

        // Maps the item's procedure_code to its description in l_procedure_code.
        public static string ProcedureDescription(StudyContainer aStudyContainer, Study.c_study_itemRow aStudyItemRow,
            object aConn)
        {
            var value = "";
            // The lookup data set is fetched before the null check, so it is requested even when
            // the row is null and empty text is returned.
            var pc = (ProcedureCode)
                GetDataSet(DSRef.ProcedureCode.DataSetName, aConn);
            // A null study item row gives empty text; an unknown procedure code throws.
            if (aStudyItemRow == null)
            {
                return value;
            }
            var procCodeRow = pc.l_procedure_code.FindByprocedure_code(aStudyItemRow.procedure_code);
            value = procCodeRow.description;
            return value;
        }

        [LocalizationAttribute("CustomField_PatientGenderDescription_Name",
            "CustomField_PatientGenderDescription_Description")]
        public static string PatientGenderDescription(StudyContainer aStudyContainer)
        {
            return PatientGenderDescription(aStudyContainer, null);
        }

        // Uses the gender_code of the first c_patient row; a code missing from l_gender makes
        // FindBy return null and the next step throws.
        public static string PatientGenderDescription(StudyContainer aStudyContainer, object aConn)
        {
            var value = "";
            var gl = (Gender)
                GetDataSet(DSRef.Gender.DataSetName, aConn);
            // Description is preferred; when it is null the raw gender code is returned instead.
            var genderRow = gl.l_gender.FindBygender_code(aStudyContainer.patient.c_patient[0].gender_code);
            if (!genderRow.IsdescriptionNull())
            {
                value = genderRow.description;
            }
            else
            {
                value = genderRow.gender_code;
            }

            return value;
        }

        // Chief complaint is the indication of the first c_order row, or empty text when that
        // column is null.
        [LocalizationAttribute("CustomField_ChiefComplaint_Name", "CustomField_ChiefComplaint_Description")]
        public static string ChiefComplaint(StudyContainer aStudyContainer)
        {
            var value = "";
            if (!aStudyContainer.order.c_order[0].IsindicationNull())
            {
                value = aStudyContainer.order.c_order[0].indication;
            }

            return value;
        }

        // Reads the primary study row's signs_and_symptoms, empty when null.
        [LocalizationAttribute("CustomField_SignsAndSymptoms_Name", "CustomField_SignsAndSymptoms_Description")]
        public static string SignsAndSymptoms(StudyContainer aStudyContainer)
        {
            var value = "";

            if (!aStudyContainer.study.PrimaryRow.Issigns_and_symptomsNull())
            {
                value = aStudyContainer.study.PrimaryRow.signs_and_symptoms;
            }

            return value;
        }

        // Reads the primary study row's tech_notes, empty when null.
        [LocalizationAttribute("CustomField_TechNotes_Name", "CustomField_TechNotes_Description")]
        public static string TechNotes(StudyContainer aStudyContainer)
        {
            var value = "";

            if (!aStudyContainer.study.PrimaryRow.Istech_notesNull())
            {
                value = aStudyContainer.study.PrimaryRow.tech_notes;
            }

            return value;
        }

        // Resolves both the active study item and the active study row up front and uses a null
        // aConn.
        [LocalizationAttribute("CustomField_ExamTitle_Name", "CustomField_ExamTitle_Description")]
        public static string ExamTitle(StudyContainer aStudyContainer)
        {
            return ExamTitle(aStudyContainer, getActiveStudyItemRow(aStudyContainer), getActiveStudyRow(aStudyContainer),
                null);
        }

        // Linked studies (linked_id set) with an item row get a plan-based title, else an optional
        // joined title; a non-empty result is expanded and returned, and every other case falls
        // back to ExamTitleSimple.
        public static string ExamTitle(StudyContainer aStudyContainer, Study.c_study_itemRow aStudyItemRow,
            Study.c_studyRow aStudyRow, object aConn, StudyContainer wLinkedStudys = null)
        {
            // A null study row is replaced by the active one, since linked_id and study_key are
            // read from it below.
            if (aStudyRow == null)
            {
                aStudyRow = getActiveStudyRow(aStudyContainer);
            }

            var value = "";

            var examTitleDS = (ProcedureExamTitle)
                GetDataSet(DSRef.ProcedureExamTitle.DataSetName, aConn);
            var procCodeDS = (WCFClient.ServiceReference.ProcedureCode)
                GetDataSet(DSRef.ProcedureCode.DataSetName, aConn);

            var procCode = "";
            // Studies without a linked_id skip all plan matching and go straight to
            // ExamTitleSimple at the end.
            if (!aStudyRow.Islinked_idNull())
            {
                //Only used with linked studs please do not delete. 
                ProcedurePlan procPlanDS = null;
                ProcedurePlanExamTitle procPlanExamTitleDS = null;
                #region procedure plan and exam title

                procPlanDS = (ProcedurePlan)
                    GetDataSet(DSRef.ProcedurePlan.DataSetName, aConn);
                procPlanExamTitleDS = (ProcedurePlanExamTitle)
                    GetDataSet(DSRef.ProcedurePlanExamTitle.DataSetName, aConn);


                // allProceduresFromStudyItems holds the procedure codes of the active items across
                // the linked studies; it is the set matched against each plan.
                var allProceduresFromStudyItems = new List<string>();
                var allProceduresFromProcedurePlanItems = new List<string>();

                // With a null item row nothing is collected, value stays empty and the method ends
                // in ExamTitleSimple, which yields empty text for a null row.
                procCode = aStudyItemRow != null ? aStudyItemRow.procedure_code : "";
                if (aStudyItemRow != null)
                {
                    var tLinkedRows = wLinkedStudys;
                    if (tLinkedRows == null)
                    {
                        // A caller can pass wLinkedStudys to avoid this fetch; otherwise the
                        // linked studies are loaded by this study row's key.
                        tLinkedRows = GetLinkedStudyRows(aStudyRow.study_key.ToString(), aConn);
                    }

                    // Only items whose active_flag is exactly "Y" count here, while plan flags
                    // below are compared after ToUpper.
                    for (var i = 0; i < tLinkedRows.study.c_study_item.Count(); i++)
                    {
                        if (tLinkedRows.study.c_study_item[i].active_flag == "Y")
                        {
                            allProceduresFromStudyItems.Add(tLinkedRows.study.c_study_item[i].procedure_code);
                        }
                    }


                    // Every plan is checked and value is overwritten on each match, so the last
                    // matching plan with a title for this practice wins.
                    foreach (var procPlanItem in procPlanDS.l_procedure_plan)
                    {
                        var proceduresInPlanItem = new List<string>();

                        if (procPlanItem.active_flag.ToUpper() == "Y")
                        {
                            var procedures = procPlanItem.Getl_procedure_plan_itemRows();
                            foreach (var procedurePlanItemsRow in procedures)
                            {
                                // Plan items that carry a site_code are left out, so only
                                // site-less items take part in the comparison.
                                if (procedurePlanItemsRow.Issite_codeNull())
                                {
                                    proceduresInPlanItem.Add(procedurePlanItemsRow.procedure_code);
                                }
                            }

                            // Match when every study procedure is in the plan and both lists have
                            // the same length; Intersect removes duplicates, so study [A,B] with
                            // plan [B,A] matches, study [A] with plan [A,C] fails on length, and
                            // study [A,A] with plan [A,A] fails because the intersection has one
                            // element.
                            if (allProceduresFromStudyItems.Intersect(proceduresInPlanItem).Count()
                                == allProceduresFromStudyItems.Count && allProceduresFromStudyItems.Count
                                == proceduresInPlanItem.Count)
                            {
                                var ptLinked = procPlanItem.Getl_procedure_plan_x_exam_titleRows();
                                foreach (var plExamTitle in ptLinked)
                                {
                                    // The practice code is recomputed for each linked row; it
                                    // picks which of the plan's exam titles belong to the practice
                                    // serving this study.
                                    if (plExamTitle.practice_code == GetPracticeCode(aStudyContainer, aConn))
                                    {
                                        // The body runs at most once: it looks the title up by the
                                        // linked row's code rather than by the loop row and then
                                        // breaks; an empty title table leaves value unchanged.
                                        foreach (var ProcedurePlanExamTitleRow in procPlanExamTitleDS
                                            .l_procedure_plan_exam_title)
                                        {
                                            var examTitle =
                                                procPlanExamTitleDS.l_procedure_plan_exam_title.FindByprocedure_plan_exam_title_code(
                                                    plExamTitle.procedure_plan_exam_title_code);
                                            value = examTitle.description;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Joining per-procedure titles happens only when no plan title was found and
                    // the CombineExamTitle setting is on.
                    if (string.IsNullOrEmpty(value) && Config.CombineExamTitle.CurrentValue)
                    {
                        var compositeText = "";
                        // Titles are appended in study-item order; a procedure code missing from
                        // l_procedure_code makes FindBy return null and the chained call throws.
                        for (var outerLoop = 0; outerLoop < allProceduresFromStudyItems.Count; outerLoop++)
                        {
                            var linkedRows =
                                procCodeDS.l_procedure_code.FindByprocedure_code(allProceduresFromStudyItems[outerLoop])
                                    .Getl_procedure_x_exam_titleRows();
                            foreach (var linkedRow in linkedRows)
                            {
                                // Linked rows with a null practice_code are skipped; the rest must
                                // match the study's practice code.
                                if (!linkedRow.Ispractice_codeNull())
                                {
                                    if (linkedRow.practice_code == GetPracticeCode(aStudyContainer, aConn))
                                    {
                                        var examTitle =
                                            examTitleDS.l_procedure_exam_title.FindByprocedure_exam_title_code(
                                                linkedRow.procedure_exam_title_code);
                                        if (!string.IsNullOrEmpty(compositeText))
                                        {
                                            // Separator setting is split on '%', any piece equal
                                            // to NEWLINE in any case becomes the platform newline,
                                            // and the pieces are rejoined without the '%' signs;
                                            // "%NEWLINE%- " gives a newline followed by "- ".
                                            var combineSeparator =
                                                Config.CombineExamTitleSeparator.CurrentValue.Split(new char[] {'%'});
                                            for (var insertNewLine = 0;
                                                insertNewLine < combineSeparator.Length;
                                                insertNewLine++)
                                            {
                                                if (combineSeparator[insertNewLine].ToUpper() == "NEWLINE")
                                                {
                                                    combineSeparator[insertNewLine] = Environment.NewLine;
                                                }
                                            }

                                            var newSepChar = string.Join("", combineSeparator);
                                            compositeText = compositeText + newSepChar + examTitle.description;
                                        }
                                        else
                                        {
                                            // The first title is added bare, so the separator
                                            // appears only between titles.
                                            compositeText += examTitle.description;
                                        }
                                    }
                                }
                            }
                        }

                        value = compositeText;
                    }
                }

                #endregion

                // Only a non-empty result is expanded and returned here; otherwise control falls
                // through to the simple lookup.
                if (!String.IsNullOrEmpty(value))
                {
                    return PopulateInternalCustomFields(aStudyContainer, value, aStudyItemRow, aConn);
                }
            }

            // Also reached for unlinked studies and whenever the linked path produced nothing.
            return ExamTitleSimple(aStudyContainer, aStudyItemRow, aConn);
        }

        // Uses the container's active study item and a null aConn.
        public static string ExamTitleSimple(StudyContainer aStudyContainer)
        {
            return ExamTitleSimple(aStudyContainer, getActiveStudyItemRow(aStudyContainer), null);
        }

        // Finds the procedure's exam title links for the study's practice; when several match, the
        // last one wins, and a null row gives empty text.
        private static string ExamTitleSimple(StudyContainer aStudyContainer, Study.c_study_itemRow aStudyItemRow,
            object aConn)
        {
            var value = "";
            if (aStudyItemRow != null)
            {
                var examTitleDS = (ProcedureExamTitle)
                    GetDataSet(DSRef.ProcedureExamTitle.DataSetName, aConn);
                var procCodeDS = (WCFClient.ServiceReference.ProcedureCode)
                    GetDataSet(DSRef.ProcedureCode.DataSetName, aConn);

                var procCode = "";

                procCode = aStudyItemRow.procedure_code;

                // A procedure code missing from l_procedure_code makes FindBy return null, and the
                // next call on it throws.
                var procCodeRow = procCodeDS.l_procedure_code.FindByprocedure_code(procCode);
                var linkedRows = procCodeRow.Getl_procedure_x_exam_titleRows();
                foreach (var linkedRow in linkedRows)
                {
                    if (!linkedRow.Ispractice_codeNull())
                    {
                        if (linkedRow.practice_code == GetPracticeCode(aStudyContainer, aConn))
                        {
                            var examTitle =
                                examTitleDS.l_procedure_exam_title.FindByprocedure_exam_title_code(
                                    linkedRow.procedure_exam_title_code);
                            value = examTitle.description;
                        }
                    }
                }
            }

            // The result, even when empty, is passed through placeholder expansion.
            return PopulateInternalCustomFields(aStudyContainer, value, aStudyItemRow, aConn);
        }

        // Uses the active study item and null for both aConn and the linked-study container.
        [LocalizationAttribute("CustomField_Technique_Name", "CustomField_Technique_Description")]
        public static string Technique(StudyContainer aStudyContainer)
        {
            return Technique(aStudyContainer, getActiveStudyItemRow(aStudyContainer), null, null);
        }

        // Same plan matching as ExamTitle but against techniques, and here an unlinked item still
        // runs the plan search with its own procedure as a one-element list.
        public static string Technique(StudyContainer aStudyContainer, Study.c_study_itemRow aStudyItemRow,
            object aConn, StudyContainer wLinkedStudys = null)
        {
            if (getActiveStudyRow(aStudyContainer) == null)
            {
                getActiveStudyRow(aStudyContainer);
            }

            var value = "";

            var compositeText = "";

            var procCodeDS = (WCFClient.ServiceReference.ProcedureCode)
                GetDataSet(DSRef.ProcedureCode.DataSetName, aConn);
            var techDS = (ProcedureTechnique)
                GetDataSet(DSRef.ProcedureTechnique.DataSetName, aConn);

            var procCode = "";


            #region procedure plan and technique

            var procPlanDS =
                (ProcedurePlan)GetDataSet(DSRef.ProcedurePlan.DataSetName, aConn);
            var procPlanTechnique =
                (ProcedurePlanTechnique)GetDataSet(DSRef.ProcedurePlanTechnique.DataSetName, aConn);

            var allProceduresFromStudyItems = new List<string>();
            var allProceduresFromProcedurePlanItems = new List<string>();

            procCode = aStudyItemRow != null ? aStudyItemRow.procedure_code : "";
            if (aStudyItemRow != null)
            {
                // The linked check uses the item's parent study row, not the container's primary
                // row.
                if (!aStudyItemRow.c_studyRow.Islinked_idNull())
                {
                    var tLinkedRows = wLinkedStudys;
                    if (tLinkedRows == null)
                    {
                        // Without a supplied container, linked studies are fetched by the key of
                        // the primary study row whose linked_id equals the item's study's
                        // linked_id.
                        tLinkedRows = GetLinkedStudyRows(
                            getActiveStudyRow(aStudyContainer, aStudyItemRow.c_studyRow.linked_id).study_key.ToString(),
                            aConn);
                    }

                    for (var i = 0; i < tLinkedRows.study.c_study_item.Count(); i++)
                    {
                        if (tLinkedRows.study.c_study_item[i].active_flag == "Y")
                        {
                            allProceduresFromStudyItems.Add(tLinkedRows.study.c_study_item[i].procedure_code);
                        }
                    }
                }
                else
                {
                    // An unlinked study contributes just this item's procedure, so a plan matches
                    // only if it has exactly that one site-less procedure.
                    allProceduresFromStudyItems.Add(aStudyItemRow.procedure_code);
                }

                // As in ExamTitle, all plans are scanned and the last match for this practice
                // overwrites value.
                foreach (var procPlanItem in procPlanDS.l_procedure_plan)
                {
                    var proceduresInPlanItem = new List<string>();

                    if (procPlanItem.active_flag.ToUpper() == "Y")
                    {
                        var procedures = procPlanItem.Getl_procedure_plan_itemRows();

                        foreach (var procedurePlanItemsRow in procedures)
                        {
                            if (procedurePlanItemsRow.Issite_codeNull())
                            {
                                proceduresInPlanItem.Add(procedurePlanItemsRow.procedure_code);
                            }
                        }


                        // Same test as in ExamTitle: equal lengths and every study procedure
                        // present in the plan's site-less items.
                        if (allProceduresFromStudyItems.Intersect(proceduresInPlanItem).Count()
                            == allProceduresFromStudyItems.Count && allProceduresFromStudyItems.Count
                            == proceduresInPlanItem.Count)
                        {
                            var ptLinked = procPlanItem.Getl_procedure_plan_x_techniqueRows();
                            foreach (var plTech in ptLinked)
                            {
                                if (plTech.practice_code == GetPracticeCode(aStudyContainer, aConn))
                                {
                                    // The body runs at most once, fetching the technique by the
                                    // linked row's code and breaking.
                                    foreach (var ProcedurePlanTechniqueRow in procPlanTechnique
                                        .l_procedure_plan_technique)
                                    {
                                        var tech =
                                            procPlanTechnique.l_procedure_plan_technique.FindByprocedure_plan_technique_code(
                                                plTech.procedure_plan_technique_code);
                                        value = tech.description;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                // Per-procedure techniques are joined only when no plan technique was found and
                // CombineTechnique is on, using CombineTechniqueSeparator with the same '%' and
                // NEWLINE rules as exam titles.
                if (string.IsNullOrEmpty(value) && Config.CombineTechnique.CurrentValue)
                {
                    for (var outerLoop = 0; outerLoop < allProceduresFromStudyItems.Count; outerLoop++)
                    {
                        var aLinkedRows =
                            procCodeDS.l_procedure_code.FindByprocedure_code(allProceduresFromStudyItems[outerLoop])
                                .Getl_procedure_x_techniqueRows();
                        foreach (var linkedRow in aLinkedRows)
                        {
                            if (!linkedRow.Ispractice_codeNull())
                            {
                                if (linkedRow.practice_code == GetPracticeCode(aStudyContainer, aConn))
                                {
                                    var tech = techDS.l_procedure_technique
                                        .FindByprocedure_technique_code(linkedRow.procedure_technique_code);
                                    if (!string.IsNullOrEmpty(compositeText))
                                    {
                                        var combineSeparator =
                                            Config.CombineTechniqueSeparator.CurrentValue.Split(new char[] {'%'});
                                        for (var insertNewLine = 0;
                                            insertNewLine < combineSeparator.Length;
                                            insertNewLine++)
                                        {
                                            if (combineSeparator[insertNewLine].ToUpper() == "NEWLINE")
                                            {
                                                combineSeparator[insertNewLine] = Environment.NewLine;
                                            }
                                        }

                                        var newSepChar = string.Join("", combineSeparator);
                                        compositeText = compositeText + newSepChar + tech.description;
                                    }
                                    else
                                    {
                                        compositeText += tech.description;
                                    }
                                }
                            }
                        }
                    }

                    // May still be empty when no procedure had a technique for this practice.
                    value = compositeText;
                }
            }

            #endregion
            if (!String.IsNullOrEmpty(value))
            {
                return PopulateInternalCustomFields(aStudyContainer, value, aStudyItemRow, aConn);
            }

            // TechniqueSimple repeats the plan search and then adds the direct single-procedure
            // lookup.
            return TechniqueSimple(aStudyContainer, aStudyItemRow, aConn);
        }

        // Uses the container's active study item and a null aConn.
        public static string TechniqueSimple(StudyContainer aStudyContainer)
        {
            return TechniqueSimple(aStudyContainer, getActiveStudyItemRow(aStudyContainer), null);
        }

        // Repeats the plan search and the optional joining, then falls back to the direct
        // technique links of the item's own procedure; the result is always passed through
        // placeholder expansion.
        private static string TechniqueSimple(StudyContainer aStudyContainer, Study.c_study_itemRow aStudyItemRow,
            object aConn)
        {
            var value = "";
            var compositeText = "";

            var procCodeDS = (WCFClient.ServiceReference.ProcedureCode)
                GetDataSet(DSRef.ProcedureCode.DataSetName, aConn);
            var techDS = (ProcedureTechnique)
                GetDataSet(DSRef.ProcedureTechnique.DataSetName, aConn);

            var procCode = "";


            #region procedure plan and technique

            var procPlanDS =
                (ProcedurePlan)GetDataSet(DSRef.ProcedurePlan.DataSetName, aConn);
            var procPlanTechnique =
                (ProcedurePlanTechnique)GetDataSet(DSRef.ProcedurePlanTechnique.DataSetName, aConn);

            var allProceduresFromStudyItems = new List<string>();
            var allProceduresFromProcedurePlanItems = new List<string>();

            procCode = aStudyItemRow != null ? aStudyItemRow.procedure_code : "";
            if (aStudyItemRow != null)
            {
                StudyContainer tLinkedRows = null;
                if (!aStudyItemRow.c_studyRow.Islinked_idNull())
                {
                    // Linked studies are always fetched here, keyed by the active primary study
                    // row without a linked_id filter.
                    tLinkedRows =
                        GetLinkedStudyRows(getActiveStudyRow(aStudyContainer).study_key.ToString(), aConn);

                    for (var i = 0; i < tLinkedRows.study.c_study_item.Count(); i++)
                    {
                        if (tLinkedRows.study.c_study_item[i].active_flag == "Y")
                        {
                            allProceduresFromStudyItems.Add(tLinkedRows.study.c_study_item[i].procedure_code);
                        }
                    }
                }
                else
                {
                    allProceduresFromStudyItems.Add(aStudyItemRow.procedure_code);
                }

                foreach (var procPlanItem in procPlanDS.l_procedure_plan)
                {
                    var proceduresInPlanItem = new List<string>();

                    if (procPlanItem.active_flag.ToUpper() == "Y")
                    {
                        var procedures = procPlanItem.Getl_procedure_plan_itemRows();

                        foreach (var procedurePlanItemsRow in procedures)
                        {
                            if (procedurePlanItemsRow.Issite_codeNull())
                            {
                                proceduresInPlanItem.Add(procedurePlanItemsRow.procedure_code);
                            }
                        }


                        if (allProceduresFromStudyItems.Intersect(proceduresInPlanItem).Count()
                            == allProceduresFromStudyItems.Count && allProceduresFromStudyItems.Count
                            == proceduresInPlanItem.Count)
                        {
                            var ptLinked = procPlanItem.Getl_procedure_plan_x_techniqueRows();
                            foreach (var plTech in ptLinked)
                            {
                                if (plTech.practice_code == GetPracticeCode(aStudyContainer, aConn))
                                {
                                    foreach (var ProcedurePlanTechniqueRow in procPlanTechnique
                                        .l_procedure_plan_technique)
                                    {
                                        var tech =
                                            procPlanTechnique.l_procedure_plan_technique.FindByprocedure_plan_technique_code(
                                                plTech.procedure_plan_technique_code);
                                        value = tech.description;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                // Joining runs under the same conditions and separator rules as in Technique.
                if (string.IsNullOrEmpty(value) && Config.CombineTechnique.CurrentValue)
                {
                    for (var outerLoop = 0; outerLoop < allProceduresFromStudyItems.Count; outerLoop++)
                    {
                        var aLinkedRows =
                            procCodeDS.l_procedure_code.FindByprocedure_code(allProceduresFromStudyItems[outerLoop])
                                .Getl_procedure_x_techniqueRows();
                        foreach (var linkedRow in aLinkedRows)
                        {
                            if (!linkedRow.Ispractice_codeNull())
                            {
                                if (linkedRow.practice_code == GetPracticeCode(aStudyContainer, aConn))
                                {
                                    var tech = techDS.l_procedure_technique
                                        .FindByprocedure_technique_code(linkedRow.procedure_technique_code);
                                    if (!string.IsNullOrEmpty(compositeText))
                                    {
                                        var combineSeparator =
                                            Config.CombineTechniqueSeparator.CurrentValue.Split(new char[] {'%'});
                                        for (var insertNewLine = 0;
                                            insertNewLine < combineSeparator.Length;
                                            insertNewLine++)
                                        {
                                            if (combineSeparator[insertNewLine].ToUpper() == "NEWLINE")
                                            {
                                                combineSeparator[insertNewLine] = Environment.NewLine;
                                            }
                                        }

                                        var newSepChar = string.Join("", combineSeparator);
                                        compositeText = compositeText + newSepChar + tech.description;
                                    }
                                    else
                                    {
                                        compositeText += tech.description;
                                    }
                                }
                            }
                        }
                    }

                    value = compositeText;
                }
            }

            #endregion

            if (!String.IsNullOrEmpty(value))
            {
                return PopulateInternalCustomFields(aStudyContainer, value, aStudyItemRow, aConn);
            }

            // Last resort: the item's own procedure technique links filtered by practice, with the
            // last matching link winning.
            if (aStudyItemRow != null)
            {
                var procCodeDs = (WCFClient.ServiceReference.ProcedureCode)
                    GetDataSet(DSRef.ProcedureCode.DataSetName, aConn);
                procCode = aStudyItemRow.procedure_code;
                // Uses procCodeDS fetched at the top of the method; an unknown procedure code
                // makes FindBy return null and the chained call throws.
                var aLinkedRows = procCodeDS.l_procedure_code.FindByprocedure_code(procCode)
                    .Getl_procedure_x_techniqueRows();
                foreach (var linkedRow in aLinkedRows)
                {
                    if (!linkedRow.Ispractice_codeNull())
                    {
                        if (linkedRow.practice_code == GetPracticeCode(aStudyContainer, aConn))
                        {
                            var tech =
                                techDS.l_procedure_technique.FindByprocedure_technique_code(
                                    linkedRow.procedure_technique_code);
                            value = tech.description;
                        }
                    }
                }
            }

            // Reached with empty text when nothing matched or the row was null; expansion of an
            // empty string returns it unchanged.
            return PopulateInternalCustomFields(aStudyContainer, value, aStudyItemRow, aConn);
        }

        // Current time in 12-hour form, e.g. 14:05 gives "2:05" plus the culture's PM designator.
        [LocalizationAttribute("CustomField_TimeStamp12_Name", "CustomField_TimeStamp12_Description")]
        public static string TimeStamp12(StudyContainer aStudyContainer)
        {
            var tDate = DateTime.Now;
            // DateTime.Now already has local kind, so ToLocalTime leaves the value as it is.
            tDate = tDate.ToLocalTime();
            return tDate.ToString("h:mm tt");
        }

        [LocalizationAttribute("CustomField_TimeStamp24_Name", "CustomField_TimeStamp24_Description")]
        public static string TimeStamp24(StudyContainer aStudyContainer)
        {
            // Current time in 24-hour form without a leading zero on the hour, e.g. 09:05 gives
            // "9:05" and 14:05 gives "14:05".
            var tDate = DateTime.Now;
            tDate = tDate.ToLocalTime();
            return tDate.ToString("H:mm");
        }

        [LocalizationAttribute("CustomField_Today_Name", "CustomField_Today_Description")]
        public static string Today(StudyContainer aStudyContainer)
        {
            // Date formatting is left entirely to DTHelper.DateToString.
            return DTHelper.DateToString(DateTime.Now);
        }

        [LocalizationAttribute("CustomField_ReferringShort_Name", "CustomField_ReferringShort_Description")]
        public static string ReferringShort(StudyContainer aStudyContainer)
        {
            return ReferringShort(aStudyContainer, null);
        }

        // Takes the referring person from the order's requested_by_person_key and inserts the last
        // name into the Lang.Dr0 format.
        public static string ReferringShort(StudyContainer aStudyContainer, object aConn)
        {
            var value = "";

            var personRow = GetPersonRowFromStudyContainer(aStudyContainer, aConn);

            var lastName = personRow.last_name;

            value = string.Format(Lang.Dr0, lastName);
            return value;
        }

        [LocalizationAttribute("CustomField_ReferringLong_Name", "CustomField_ReferringLong_Description")]
        public static string ReferringLong(StudyContainer aStudyContainer)
        {
            return ReferringLong(aStudyContainer, null);
        }

        public static string ReferringLong(StudyContainer aStudyContainer, object aConn)
        {
            var value = "";

            // Same person lookup as ReferringShort; first and last name are joined with one space
            // before formatting.
            var personRow = GetPersonRowFromStudyContainer(aStudyContainer, aConn);

            var firstName = personRow.first_name;
            var lastName = personRow.last_name;

            value = string.Format(Lang.Dr0, firstName + " " + lastName);
            return value;
        }

        [LocalizationAttribute("CustomField_MagnetStrength_Name", "CustomField_MagnetStrength_Description")]
        public static string MagnetStrength(StudyContainer aStudyContainer)
        {
            return MagnetStrength(aStudyContainer, null);
        }

        // Reads magnet_strength of the study's modality, giving empty text when the modality row
        // or the value is missing.
        public static string MagnetStrength(StudyContainer aStudyContainer, object aConn)
        {
            var value = "";

            Modality m = (Modality) GetDataSet(DSRef.Modality.DataSetName, aConn);
            Modality.l_modalityRow modalityRow = null;
            // Performed modality wins; the scheduled modality is used only while
            // performed_modality_code is null.
            if (aStudyContainer.study.PrimaryRow.Isperformed_modality_codeNull())
            {
                modalityRow = m.l_modality.FindBymodality_code(aStudyContainer.study.PrimaryRow.scheduled_modality_code);
            }
            else
            {
                modalityRow = m.l_modality.FindBymodality_code(aStudyContainer.study.PrimaryRow.performed_modality_code);
            }

            if (modalityRow != null)
            {
                if (!modalityRow.Ismagnet_strengthNull())
                {
                    value = modalityRow.magnet_strength;
                }
            }

            return value;
        }

        [LocalizationAttribute("CustomField_SedationField_Name", "CustomField_SedationField_Description")]
        public static string SedationField(StudyContainer aStudyContainer)
        {
            return SedationField(aStudyContainer, null);
        }

        // Builds one sentence from the opening phrase and a Lang._01Of2 entry per sedation row;
        // its three arguments are amount, unit description and sedative description.
        public static string SedationField(StudyContainer aStudyContainer, object aConn)
        {
            var ptWasAdministeredTxt = Lang.PatientWasAdministered;
            var minutesReceivedTxt = Lang._01Of2;
            var andTxt = Lang.And2;
            var commaTxt = ", ";
            var periodTxt = ".";

            var sedationSummary = "";

            try
            {
                // The opening phrase is set before anything can fail, so a swallowed exception
                // returns it plus any entries built so far, without the closing period.
                sedationSummary = ptWasAdministeredTxt;
                var bCounter = 0;

                // Rows belong to the first active item in the whole c_study_item table; if none is
                // active, FirstOrDefault gives null, reading its key throws, and the catch below
                // hides it.
                var tRows = aStudyContainer.study.c_study_item_sedation.Select("study_item_key = " +
                                                                                aStudyContainer.study.c_study_item.FirstOrDefault(
                                                                                    x => x.active_flag == "Y")
                                                                                    .study_item_key);
                foreach (var item in tRows)
                {
                    var ssc = item as Study.c_study_item_sedationRow;

                    // A failed lookup returns null, and reading its description then throws into
                    // the catch below.
                    var sedativeRow = GetSedativeRowFromCode(ssc.sedative_code, aConn);

                    // The first entry is added bare, middle ones after ", ", and the last after
                    // Lang.And2; three rows give opening e1, e2 and-text e3, while one row takes
                    // only the first branch.
                    if (bCounter == 0)
                    {
                        sedationSummary += string.Format(minutesReceivedTxt,
                            ssc.amount_administered,
                            GetDosageUnitFromCode(ssc.dosage_unit_code.ToString(), aConn),
                            sedativeRow.description);
                    }
                    else if (bCounter != tRows.Length - 1)
                    {
                        sedationSummary +=
                            commaTxt + string.Format(minutesReceivedTxt,
                                ssc.amount_administered,
                                GetDosageUnitFromCode(ssc.dosage_unit_code.ToString(), aConn),
                                sedativeRow.description);
                    }
                    else
                    {
                        sedationSummary +=
                            andTxt + string.Format(minutesReceivedTxt,
                                ssc.amount_administered,
                                GetDosageUnitFromCode(ssc.dosage_unit_code.ToString(), aConn),
                                sedativeRow.description);
                    }

                    ++bCounter;
                }

                // No sedation rows means no sentence at all, not just the opening phrase.
                if (bCounter == 0)
                {
                    sedationSummary = "";
                }
                else
                {
                    // Trim removes leading and trailing whitespace before the single period is
                    // added.
                    sedationSummary = sedationSummary.Trim() + periodTxt;
                }
            }
            catch
            {
            }

            return sedationSummary;
        }

        [LocalizationAttribute("CustomField_ContrastField_Name", "CustomField_ContrastField_Description")]
        public static string ContrastField(StudyContainer aStudyContainer)
        {
            return ContrastField(aStudyContainer, null);
        }

        // Same sentence building as SedationField, over c_study_item_contrast rows and contrast
        // descriptions.
        public static string ContrastField(StudyContainer aStudyContainer, object aConn)
        {
            var ptWasAdministeredTxt = Lang.PatientWasAdministered;
            var minutesReceivedTxt = Lang._01Of2;
            var andTxt = Lang.And2;
            var commaTxt = ", ";
            var periodTxt = ".";

            var contrastSummary = "";

            try
            {
                contrastSummary = ptWasAdministeredTxt;
                var bCounter = 0;

                // Uses the first item in c_study_item with active_flag "Y"; no active item throws
                // and the catch leaves the opening phrase as the result.
                var tRows = aStudyContainer.study.c_study_item_contrast.Select("study_item_key = " +
                                                                               aStudyContainer.study.c_study_item
                                                                                   .FirstOrDefault(x =>
                                                                                       x.active_flag == "Y")
                                                                                   .study_item_key);
                foreach (var item in tRows)
                {
                    var scc = item as Study.c_study_item_contrastRow;

                    // A null contrast row makes reading description throw, ending the loop through
                    // the catch with partial text.
                    var contrastRow = GetContrastRowFromCode(scc.contrast_code, aConn);

                    if (bCounter == 0)
                    {
                        contrastSummary += string.Format(minutesReceivedTxt,
                            scc.amount_administered,
                            GetDosageUnitFromCode(scc.dosage_unit_code.ToString(), aConn),
                            contrastRow.description);
                    }
                    else if (bCounter != tRows.Length - 1)
                    {
                        contrastSummary +=
                            commaTxt + string.Format(minutesReceivedTxt,
                                scc.amount_administered,
                                GetDosageUnitFromCode(scc.dosage_unit_code.ToString(), aConn),
                                contrastRow.description);
                    }
                    else
                    {
                        contrastSummary +=
                            andTxt + string.Format(minutesReceivedTxt,
                                scc.amount_administered,
                                GetDosageUnitFromCode(scc.dosage_unit_code.ToString(), aConn),
                                contrastRow.description);
                    }

                    ++bCounter;
                }

                if (bCounter == 0)
                {
                    contrastSummary = "";
                }
                else
                {
                    contrastSummary = contrastSummary.Trim() + periodTxt;
                }
            }
            catch
            {
            }

            return contrastSummary;
        }

        [LocalizationAttribute("CustomField_TechnologistName_Name", "CustomField_TechnologistName_Description")]
        public static string TechnologistName(StudyContainer aStudyContainer)
        {
            return TechnologistName(aStudyContainer, null);
        }

        // Full name of the person tied to the primary study's performed_by_user_id; empty text
        // when that id is null or "system" in any case.
        public static string TechnologistName(StudyContainer aStudyContainer, object aConn)
        {
            var value = "";

            Personnel.l_personRow personRow = null;

            // The "system" check lowercases the id, so "SYSTEM" and "System" are skipped as well.
            if (!aStudyContainer.study.PrimaryRow.Isperformed_by_user_idNull() &&
                aStudyContainer.study.PrimaryRow.performed_by_user_id.ToLower() != "system")
            {
                personRow = GetPersonRowFromPersonKey(aStudyContainer.study.PrimaryRow.performed_by_user_id, aConn);
            }

            if (personRow != null)
            {
                var firstName = personRow.first_name;
                var lastName = personRow.last_name;

                value = firstName + " " + lastName;
            }

            return value;
        }
        #endregion

        #region GetDataSets

        // aConn is not used; the data set is fetched from WCFClient.DataStore by name and callers
        // cast it to the typed data set they need, which throws InvalidCastException if the type
        // differs.
        private static DataSet GetDataSet(string aDataSetName, object aConn)
        {
            var result = WCFClient.DataStore.GetLookupDataSet(aDataSetName);
            return result.Data;
        }

        // Hands the study key string to DataStore and returns the container of linked studies it
        // gives back.
        public static StudyContainer GetLinkedStudyRows(string aStudyKey, object aConn)
        {
            return WCFClient.DataStore.GetLinkedStudyRows(aStudyKey);
        }

        #endregion

        // Checks the original aField for each placeholder in lower case and replaces it with the
        // computed field; a lookup runs only when its placeholder is present.
        private static string PopulateInternalCustomFields(StudyContainer aStudyContainer, string aField,
            Study.c_study_itemRow aStudyItemRow, object aConn)
        {
            var resultField = aField;
            // Tests use aField rather than resultField, so text inserted by an earlier replacement
            // does not by itself trigger a later lookup.
            if (aField.ToLower().Contains("{laterality}"))
            {
                resultField = resultField.Replace("{laterality}", Laterality(aStudyContainer, aStudyItemRow, aConn));
            }

            if (aField.ToLower().Contains("{contrast}"))
            {
                resultField = resultField.Replace("{contrast}", ContrastField(aStudyContainer, aConn));
            }

            if (aField.ToLower().Contains("{scanner}"))
            {
                resultField = resultField.Replace("{scanner}", Modality(aStudyContainer, aStudyItemRow, aConn));
            }

            return resultField;
        }

        // First child item of the primary study row whose active_flag is exactly "Y", or null when
        // there is none.
        private static Study.c_study_itemRow getActiveStudyItemRow(StudyContainer aStudyContainer)
        {
            return aStudyContainer.study.PrimaryRow.Getc_study_itemRows()
                .Where(x => x.active_flag.Equals("Y"))
                .FirstOrDefault();
        }

        private static Study.c_studyRow getActiveStudyRow(StudyContainer aStudyContainer)
        {
            return getActiveStudyRow(aStudyContainer, null);
        }
        // Among primary rows, optionally narrowed by linked_id, returns the first whose status is
        // not Cancelled, CheckedIn, Downloaded or Queued, else the first primary row; with no
        // primary rows it uses the row matching the active item's study_key, else null.
        public static Study.c_studyRow getActiveStudyRow(StudyContainer aStudyContainer, int? aLinkedId)
        {
            Study.c_studyRow value = null;
            string filter = "primary_study_flag = 'Y'";
            if (aLinkedId != null)
            {
                // The linked id is a number, so it is appended to the filter without quotes.
                filter += string.Format(" and linked_id = {0}", aLinkedId.Value);
            }

            var studyRows = aStudyContainer.study.c_study.Select(filter);

            if ((studyRows != null) && (studyRows.Count() > 0))
            {
                for (var i = 0; i < studyRows.Count(); i++)
                {
                    if (studyRows[i] is Study.c_studyRow)
                    {
                        var ciRow = studyRows[i] as Study.c_studyRow;
                        // Statuses are compared against the enum member names; for rows [Queued,
                        // Completed] the second is chosen.
                        if (ciRow != null && ciRow.status_code != StatusTypesStatus.Cancelled.ToString()
                            && ciRow.status_code != StatusTypesStatus.CheckedIn.ToString()
                            && ciRow.status_code != StatusTypesStatus.Downloaded.ToString()
                            && ciRow.status_code != StatusTypesStatus.Queued.ToString())
                        {
                            value = ciRow;
                            break;
                        }
                    }
                }

                // When every candidate is in one of the excluded states, the first one is returned
                // anyway.
                if (value == null)
                {
                    value = studyRows[0] as Study.c_studyRow;
                }
            }
            else
            {
                // This fallback needs an active study item; when there is none, reading its
                // study_key throws.
                var fuckinARows =
                    aStudyContainer.study.c_study.Select("study_key = '" +
                                                         getActiveStudyItemRow(aStudyContainer).study_key.ToString() +
                                                         "'");

                if ((fuckinARows != null) && (fuckinARows.Count() > 0))
                {
                    value = fuckinARows[0] as Study.c_studyRow;
                }
            }

            return value;
        }

        // Finds the referring person through the first order's requested_by_person_key.
        private static Personnel.l_personRow GetPersonRowFromStudyContainer(StudyContainer aStudyContainer, object aConn)
        {
            Personnel pers = (Personnel)
                GetDataSet(DSRef.Personnel.DataSetName, aConn);
            var personKey = aStudyContainer.order.c_order[0].requested_by_person_key;
            // The Init call runs on the same Personnel data set before the find, so keep this
            // order when changing the lookup.
            pers.InitPersonnelLookupByPersonKey(personKey);
            return pers.l_person.FindByperson_key_WithCheck(personKey);
        }

        // Despite its name this takes a user id: it finds the l_user row with that user_id and
        // returns the person row it belongs to.
        private static Personnel.l_personRow GetPersonRowFromPersonKey(string aUserId, object aConn)
        {
            Personnel pers = (Personnel)
                GetDataSet(DSRef.Personnel.DataSetName, aConn);
            pers.InitPersonnelLookupByUserID(aUserId);
            // Single quotes are doubled for the DataTable filter expression, so O'Neil is matched
            // as 'O''Neil'.
            var luserRow = (Personnel.l_userRow[]) pers.l_user.Select(
                DSRef.Personnel.l_user.user_idColumn.ColumnName + " = '" + aUserId.Replace("'", "''") + "'", "");
            // No matching user leaves the array empty, and indexing it throws
            // IndexOutOfRangeException.
            return luserRow[0].l_personRow;
        }

        // Any failure while fetching or searching returns null; an unknown code also yields null
        // from FindBy.
        private static Sedative.l_sedativeRow GetSedativeRowFromCode(string aSedativeCode, object aConn)
        {
            try
            {
                Sedative pers = (Sedative)GetDataSet(DSRef.Sedative.DataSetName, aConn);
                return pers.l_sedative.FindBysedative_code(aSedativeCode);
            }
            catch
            {
                return null;
            }
        }

        // Returns the unit's description or null on any failure; string.Format renders that null
        // as empty text in the sentence.
        private static string GetDosageUnitFromCode(string aDosageUnitCode, object aConn)
        {
            try
            {
                DosageUnit pers = (DosageUnit)GetDataSet(DSRef.DosageUnit.DataSetName, aConn);
                return pers.l_dosage_unit.FindBydosage_unit_code(aDosageUnitCode).description;
            }
            catch
            {
                return null;
            }
        }

        // Returns the contrast row, or null when the code is unknown or the lookup fails.
        private static WCFClient.ServiceReference.Contrast.l_contrastRow GetContrastRowFromCode(string aContrastCode,
            object aConn)
        {
            try
            {
                WCFClient.ServiceReference.Contrast pers = (Contrast) GetDataSet(DSRef.Contrast.DataSetName, aConn);
                return pers.l_contrast.FindBycontrast_code(aContrastCode);
            }
            catch
            {
                return null;
            }
        }

        // Practice is derived from the primary study row and the first order row.
        private static string GetPracticeCode(StudyContainer aContainer, object aConn)
        {
            return GetPracticeCode(aContainer.study.PrimaryRow, aContainer.order.c_order[0], aConn);
        }

        // A null performed_by_user_id is passed on as null so the outside-read check below treats
        // it as absent.
        private static string GetPracticeCode(Study.c_studyRow aStudyRow, Order.c_orderRow aOrderRow, object aConn)
        {
            return GetPracticeCode(aStudyRow.scheduled_modality_code,
                aStudyRow.Isperformed_by_user_idNull() ? null : aStudyRow.performed_by_user_id,
                aOrderRow.filler_practice_code, aConn);
        }

        // Outside reads use the order's filler practice; otherwise the practice comes from the
        // scheduled modality's site.
        private static string GetPracticeCode(string aScheduledModalityCode, string aPerformedByUserId,
            string aFillerPracticeCode, object aConn)
        {
            // The comparison is exact and case-sensitive, so only the id "OutsideReadTech" takes
            // this branch.
            if (!string.IsNullOrEmpty(aPerformedByUserId)
                && aPerformedByUserId.Equals("OutsideReadTech"))
            {
                return aFillerPracticeCode;
            }

            var modalityCode = aScheduledModalityCode;
            var m = (WCFClient.ServiceReference.Modality)
                GetDataSet(DSRef.Modality.DataSetName, aConn);
            // Each step chains a FindBy, so a modality or site code missing from its table throws
            // here.
            var siteCode = m.l_modality.FindBymodality_code(modalityCode).site_code;
            var or = (Organization)
                GetDataSet(DSRef.Organization.DataSetName, aConn);
            var practiceCode = or.l_site.FindBysite_code(siteCode).practice_code;
            return practiceCode;
        }
    }
}
