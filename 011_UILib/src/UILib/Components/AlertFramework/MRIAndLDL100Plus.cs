/*
 * Returns true when any study row is scheduled on a modality whose lookup type code is exactly
 * "MR" or "MRI" and AlertBase reports a value above 100 for lab observation code "2089-1". Rows
 * with no scheduled modality, or with a code missing from the modality lookup, are skipped.
 */
using System;
using System.Data;
using WCFClient;
using WCFClient.ServiceReference;

namespace UILib.Components.AlertFramework
{
    internal class MRIAndLDL100Plus
    {
        public bool Execute(StudyContainer aStudyContainer)
        {
            // Loaded before the null checks, so the lookup is fetched even when there is no study.
            Modality modalities = (Modality)DataStore.GetLookupDataSet(DSRef.Modality.DataSetName).Data;
            if (aStudyContainer.study != null && aStudyContainer.study.c_study != null)
            {
                foreach (DataRow row in aStudyContainer.study.c_study.Select())
                {
                    if (row.IsNull(DSRef.Study.c_study.scheduled_modality_codeColumn.ColumnName) == false)
                    {
                        WCFClient.ServiceReference.Modality.l_modalityRow modalityRow = 
                            modalities.l_modality.FindBymodality_code(((Study.c_studyRow)row).scheduled_modality_code);
                        if (modalityRow != null)
                        {
                            string modalityType = modalityRow.modality_type_code;
                            if ("MR".Equals(modalityType) || "MRI".Equals(modalityType))
                            {
                                // The lab check does not depend on the row, so the first MR row
                                // decides; later rows are reached only when it returns false.
                                if (AlertBase.IsLabObservationValueGreaterThan(aStudyContainer, "2089-1", 100))
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

    }
}
