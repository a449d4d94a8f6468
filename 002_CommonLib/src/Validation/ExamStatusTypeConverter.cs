/*
 * Offers a non-exclusive property-grid dropdown of exam status names, built as a new list on every
 * call. The names follow the same order and grouping as the ranks loaded by ExamStatusSequence,
 * except that "?" is not offered.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace CommonLib.Validation
{
    public class ExamStatusTypeConverter : StringConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool GetStandardValuesExclusive(System.ComponentModel.ITypeDescriptorContext context)
        {
            // False lets the user type a status that is not in the list; such a name has no
            // sequence in ExamStatusSequence.
            return false;
        }

        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // Names must match the ExamStatusSequence spelling exactly, since status lookups there
            // use exact dictionary keys.
            List<string> wStatuses = new List<string>();
            wStatuses.Add("ActionComplete");            
            wStatuses.Add("ActionPending");            
            wStatuses.Add("Cancelled");            
            wStatuses.Add("Discontinued");            
            wStatuses.Add("PendingCancellation");            
            wStatuses.Add("RepeatDone");            
            wStatuses.Add("Void");            

            wStatuses.Add("Scheduled");            

            wStatuses.Add("CheckingIn");            

            wStatuses.Add("Arrived");                        

            wStatuses.Add("Started");            

            wStatuses.Add("ExamDoneTechOnly");            

            wStatuses.Add("HoldCodeCompleted");            

            wStatuses.Add("ExamDone");            

            wStatuses.Add("ExtReportVerified");            

            wStatuses.Add("Dictated");            

            wStatuses.Add("Transcribed");            

            wStatuses.Add("ReportDrafted");            

            wStatuses.Add("Billed");            
            wStatuses.Add("TentativelySigned1");            
            
            wStatuses.Add("Signed1");            

            return new TypeConverter.StandardValuesCollection(wStatuses.ToArray());
        }
    }
}
