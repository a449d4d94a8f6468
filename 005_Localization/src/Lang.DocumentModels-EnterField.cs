namespace Localization {
    using System;
    
    
    public partial class Lang {
        
        /// <summary>
        ///   Looks up a localized string similar to Document models are missing information..
        /// </summary>
        public static string DocumentModelsMissing {
            get {
                return ResourceManager.GetString("DocumentModelsMissing", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Document no longer exists..
        /// </summary>
        public static string DocumentNoLongerExists {
            get {
                return ResourceManager.GetString("DocumentNoLongerExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The document properties have changes.\n\nDo you want to save your changes?.
        /// </summary>
        public static string DocumentPropertiesHaveChangesDoYouWantToSaveChanges {
            get {
                return ResourceManager.GetString("DocumentPropertiesHaveChangesDoYouWantToSaveChanges", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document to print:.
        /// </summary>
        public static string Documenttoprint {
            get {
                return ResourceManager.GetString("Documenttoprint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document Type.
        /// </summary>
        public static string DocumentType {
            get {
                return ResourceManager.GetString("DocumentType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document Type:.
        /// </summary>
        public static string DocumentType1 {
            get {
                return ResourceManager.GetString("DocumentType1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document Viewer.
        /// </summary>
        public static string DocumentViewer {
            get {
                return ResourceManager.GetString("DocumentViewer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;b&gt;&lt;{0}&gt;&lt;/b&gt; does not allow the value {1}..
        /// </summary>
        public static string DoesNotAllowTheValue0 {
            get {
                return ResourceManager.GetString("DoesNotAllowTheValue0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to does not contain.
        /// </summary>
        public static string DoesNotContain {
            get {
                return ResourceManager.GetString("DoesNotContain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to does not contain [value1].
        /// </summary>
        public static string DoesNotContainlsqbrktValue1rsqbrkt {
            get {
                return ResourceManager.GetString("DoesNotContainlsqbrktValue1rsqbrkt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to does not support multiple selections.
        /// </summary>
        public static string DoesNotSupportMultipleSelections {
            get {
                return ResourceManager.GetString("DoesNotSupportMultipleSelections", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dog/Cat/Animal.
        /// </summary>
        public static string DogCatorAnimal {
            get {
                return ResourceManager.GetString("DogCatorAnimal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Domain authentication.
        /// </summary>
        public static string Domainauthentication {
            get {
                return ResourceManager.GetString("Domainauthentication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Domain Authentication Enabled.
        /// </summary>
        public static string DomainAuthenticationEnabled {
            get {
                return ResourceManager.GetString("DomainAuthenticationEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Donation ID:.
        /// </summary>
        public static string DonationIdcolon {
            get {
                return ResourceManager.GetString("DonationIdcolon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Done.
        /// </summary>
        public static string Done {
            get {
                return ResourceManager.GetString("Done", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do Not Send Reminder.
        /// </summary>
        public static string DoNotSendReminder {
            get {
                return ResourceManager.GetString("DoNotSendReminder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do not send reminders.
        /// </summary>
        public static string Donotsendreminders {
            get {
                return ResourceManager.GetString("Donotsendreminders", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do\nnot\nshare\nwith\ninsurance\nprovider.
        /// </summary>
        public static string Dospacenotspacesharespacewithspaceinsurancespaceprovider {
            get {
                return ResourceManager.GetString("Dospacenotspacesharespacewithspaceinsurancespaceprovider", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Double click a row to view/edit the images assocciated with that order..
        /// </summary>
        public static string DoubleClickARowToViewEditTheImagesWssociatedWith {
            get {
                return ResourceManager.GetString("DoubleClickARowToViewEditTheImagesWssociatedWith", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Double click on selected contacts and message groups to add them to the message..
        /// </summary>
        public static string DoubleClickOnSelectedContactsAndMessageGroupsToAddThemToTheMessage {
            get {
                return ResourceManager.GetString("DoubleClickOnSelectedContactsAndMessageGroupsToAddThemToTheMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to [Double-click to maximize attachments.].
        /// </summary>
        public static string Doubleclicktomaximizeattachments {
            get {
                return ResourceManager.GetString("Doubleclicktomaximizeattachments", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Downcoded Procedure.
        /// </summary>
        public static string DowncodedProcedure {
            get {
                return ResourceManager.GetString("DowncodedProcedure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you really want {0}?.
        /// </summary>
        public static string DoYouReallyWant0 {
            get {
                return ResourceManager.GetString("DoYouReallyWant0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want delete this email?
        ///{0}:.
        /// </summary>
        public static string DoYouWantDeleteThisEmail0colon {
            get {
                return ResourceManager.GetString("DoYouWantDeleteThisEmail0colon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want delete this phone number: {0}?.
        /// </summary>
        public static string DoYouWantDeleteThisPhoneNumbercolon0qmark {
            get {
                return ResourceManager.GetString("DoYouWantDeleteThisPhoneNumbercolon0qmark", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to cancel the current payment?.
        /// </summary>
        public static string DoYouWantToCancelTheCurrentPaymentqmark {
            get {
                return ResourceManager.GetString("DoYouWantToCancelTheCurrentPaymentqmark", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to cancel these Unscheduled Studies?.
        /// </summary>
        public static string DoYouWantToCancelTheseUnscheduledStudiesqmark {
            get {
                return ResourceManager.GetString("DoYouWantToCancelTheseUnscheduledStudiesqmark", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to cancel this order?.
        /// </summary>
        public static string DoYouWantToCancelThisOrderqmark {
            get {
                return ResourceManager.GetString("DoYouWantToCancelThisOrderqmark", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to cancel this Unscheduled Study?.
        /// </summary>
        public static string DoYouWantToCancelThisUnscheduledStudyqmark {
            get {
                return ResourceManager.GetString("DoYouWantToCancelThisUnscheduledStudyqmark", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to clear the filters and try again?.
        /// </summary>
        public static string DoYouWantToClearTheFiltersAndTryAgainqmark {
            get {
                return ResourceManager.GetString("DoYouWantToClearTheFiltersAndTryAgainqmark", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to continue?.
        /// </summary>
        public static string DoYouWantToContinueqmark {
            get {
                return ResourceManager.GetString("DoYouWantToContinueqmark", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to continue with your adjusted duration?.
        /// </summary>
        public static string DoYouWantToContinueWithYourAdjustedDurationqmark {
            get {
                return ResourceManager.GetString("DoYouWantToContinueWithYourAdjustedDurationqmark", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Do you want to continue with your adjusted durations?.
        /// </summary>
        public static string DoYouWantToContinueWithYourAdjustedDurationsqmark {
            get {
                return ResourceManager.GetString("DoYouWantToContinueWithYourAdjustedDurationsqmark", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Do you want to discard the draft?.
        /// </summary>
        public static string DoYouWantToDiscardTheDraftqmark {
            get {
                return ResourceManager.GetString("DoYouWantToDiscardTheDraftqmark", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to ignore {these {0}} and continue logging out?.
        /// </summary>
        public static string Doyouwanttoignoretheseleftcurly0rightcurlyandcontinueloggingoutquestion {
            get {
                return ResourceManager.GetString("Doyouwanttoignoretheseleftcurly0rightcurlyandcontinueloggingoutquestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to ignore {this {0}} and continue logging out?.
        /// </summary>
        public static string Doyouwanttoignorethisleftcurly0rightcurlyandcontinueloggingoutquestion {
            get {
                return ResourceManager.GetString("Doyouwanttoignorethisleftcurly0rightcurlyandcontinueloggingoutquestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to keep {this room} or change it?.
        /// </summary>
        public static string DoYouWantToKeepThisRoomOrChangeIt {
            get {
                return ResourceManager.GetString("DoYouWantToKeepThisRoomOrChangeIt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to run spell check?.
        /// </summary>
        public static string DoYouWantToRunSpellCheck {
            get {
                return ResourceManager.GetString("DoYouWantToRunSpellCheck", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to save?.
        /// </summary>
        public static string DoYouWantToSave {
            get {
                return ResourceManager.GetString("DoYouWantToSave", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to save your changes?.
        /// </summary>
        public static string DoYouWantToSaveYourChanges {
            get {
                return ResourceManager.GetString("DoYouWantToSaveYourChanges", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to save your changes to {0}?.
        /// </summary>
        public static string DoYouWantToSaveYourChangesTo0 {
            get {
                return ResourceManager.GetString("DoYouWantToSaveYourChangesTo0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to save your critical result changes?.
        /// </summary>
        public static string DoYouWantToSaveYourCriticalResultChangesqmark {
            get {
                return ResourceManager.GetString("DoYouWantToSaveYourCriticalResultChangesqmark", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dr.
        /// </summary>
        public static string Dr {
            get {
                return ResourceManager.GetString("Dr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dr. {0}.
        /// </summary>
        public static string Dr0 {
            get {
                return ResourceManager.GetString("Dr0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Draft Retriever.
        /// </summary>
        public static string DraftRetriever {
            get {
                return ResourceManager.GetString("DraftRetriever", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drag a column header from the nGrid here to remove it from the current view..
        /// </summary>
        public static string DragAColumnHeaderFromTheNgridHereToRemoveItFromNtheCurrentView {
            get {
                return ResourceManager.GetString("DragAColumnHeaderFromTheNgridHereToRemoveItFromNtheCurrentView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drag a column here to group by this column..
        /// </summary>
        public static string DragAColumnHereToGroupByThisColumn {
            get {
                return ResourceManager.GetString("DragAColumnHereToGroupByThisColumn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drag procedures from the list on the right to the appropriate order on the left.
        /// </summary>
        public static string DragProceduresFromTheListOnTheRightToTheAppropriateOrderOnTheLeft {
            get {
                return ResourceManager.GetString("DragProceduresFromTheListOnTheRightToTheAppropriateOrderOnTheLeft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drag procedures from the the list on the right to the appropriate order on the left.
        /// </summary>
        public static string DragProceduresFromTheTheListOnTheRightToTheAppropriateOrderOnTheLeft {
            get {
                return ResourceManager.GetString("DragProceduresFromTheTheListOnTheRightToTheAppropriateOrderOnTheLeft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Draw date.
        /// </summary>
        public static string Drawdate {
            get {
                return ResourceManager.GetString("Drawdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drawing History.
        /// </summary>
        public static string DrawingHistory {
            get {
                return ResourceManager.GetString("DrawingHistory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drive is not ready..
        /// </summary>
        public static string DriveIsNotReady {
            get {
                return ResourceManager.GetString("DriveIsNotReady", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drop Year.
        /// </summary>
        public static string DropYear {
            get {
                return ResourceManager.GetString("DropYear", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drug Name.
        /// </summary>
        public static string Drugname {
            get {
                return ResourceManager.GetString("Drugname", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drug Name (for more than one, seperate them by commas).\n\nContrast Procedure (if 
        ///&apos;Contrast Procedure&apos; flag = 1).
        /// </summary>
        public static string DrugNameForMoreThanOneSeperateThemByCommasContrast_procedure_flagIfContrast_procedure_flag {
            get {
                return ResourceManager.GetString("DrugNameForMoreThanOneSeperateThemByCommasContrast_procedure_flagIfContrast_procedure_fla" +
                        "g", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DSN.
        /// </summary>
        public static string dsn {
            get {
                return ResourceManager.GetString("dsn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Due Time.
        /// </summary>
        public static string DueTime {
            get {
                return ResourceManager.GetString("DueTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Due to inactivity your appointment time will be released in 1 minute..
        /// </summary>
        public static string DueToInactivityYourAppointmentTimeWillBeReleasedIn1Minute {
            get {
                return ResourceManager.GetString("DueToInactivityYourAppointmentTimeWillBeReleasedIn1Minute", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Due to inactivity your appointment time will be released in 1 minute.\nWould you like to keep your appointment time?.
        /// </summary>
        public static string DueToInactivityYourAppointmentTimeWillBeReleasedIn1MinuteNWouldYouLikeToKeepYourAppointmentTimeqmark {
            get {
                return ResourceManager.GetString("DueToInactivityYourAppointmentTimeWillBeReleasedIn1MinuteNWouldYouLikeToKeepYourAppointme" +
                        "ntTimeqmark", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Duplex.
        /// </summary>
        public static string Duplex {
            get {
                return ResourceManager.GetString("Duplex", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Duplicate.
        /// </summary>
        public static string Duplicate {
            get {
                return ResourceManager.GetString("Duplicate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Duplicate ID.
        /// </summary>
        public static string DuplicateID {
            get {
                return ResourceManager.GetString("DuplicateID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Duplicate ID {2} is currently assigned to {0} {1}..
        /// </summary>
        public static string DuplicateID2IsCurrentlyAssignedTo01 {
            get {
                return ResourceManager.GetString("DuplicateID2IsCurrentlyAssignedTo01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Duplicate CALVERO:{0} ({1}).
        /// </summary>
        public static string DuplicateMRNcolon01 {
            get {
                return ResourceManager.GetString("DuplicateMRNcolon01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Duplicate NPI.
        /// </summary>
        public static string DuplicateNPI {
            get {
                return ResourceManager.GetString("DuplicateNPI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Duplicate NPI {2} is currently assigned to {0} {1}..
        /// </summary>
        public static string DuplicateNPI2IsCurrentlyAssignedTo01 {
            get {
                return ResourceManager.GetString("DuplicateNPI2IsCurrentlyAssignedTo01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Duplicate Procedure Warning:\n\nThe information you have entered may be related or identical to procedures previously recorded. Performing this procedure again may result in double billing to the patient and/or insurance company.  Please review the e.
        /// </summary>
        public static string DUPLICATEPROCEDUREWARNING {
            get {
                return ResourceManager.GetString("DUPLICATEPROCEDUREWARNING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Duplicate User ID.
        /// </summary>
        public static string DuplicateUserID {
            get {
                return ResourceManager.GetString("DuplicateUserID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Duplicate User ID {2} is currently assigned to {0} {1}..
        /// </summary>
        public static string DuplicateUserID2IsCurrentlyAssignedTo01 {
            get {
                return ResourceManager.GetString("DuplicateUserID2IsCurrentlyAssignedTo01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dur.
        /// </summary>
        public static string Dur {
            get {
                return ResourceManager.GetString("Dur", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dur:.
        /// </summary>
        public static string Dur1 {
            get {
                return ResourceManager.GetString("Dur1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Duration.
        /// </summary>
        public static string Duration {
            get {
                return ResourceManager.GetString("Duration", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Duration.
        /// </summary>
        public static string Duration1 {
            get {
                return ResourceManager.GetString("Duration1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Duration Override.
        /// </summary>
        public static string DurationOverride {
            get {
                return ResourceManager.GetString("DurationOverride", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Duration override for {0}.
        /// </summary>
        public static string Durationoverridefor0 {
            get {
                return ResourceManager.GetString("Durationoverridefor0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Duration to display the popup before fading..
        /// </summary>
        public static string DurationToDisplayThePopupBeforeFading {
            get {
                return ResourceManager.GetString("DurationToDisplayThePopupBeforeFading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to During Last 7 Days.
        /// </summary>
        public static string DuringLast7Days {
            get {
                return ResourceManager.GetString("DuringLast7Days", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dust.
        /// </summary>
        public static string Dust {
            get {
                return ResourceManager.GetString("Dust", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dynamic Form Editor.
        /// </summary>
        public static string DynamicFormEditor {
            get {
                return ResourceManager.GetString("DynamicFormEditor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Each Order requires at least one Study..
        /// </summary>
        public static string EachOrderRequiresAtLeastOneStudy {
            get {
                return ResourceManager.GetString("EachOrderRequiresAtLeastOneStudy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Earliest.
        /// </summary>
        public static string Earliest {
            get {
                return ResourceManager.GetString("Earliest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Early.
        /// </summary>
        public static string Early {
            get {
                return ResourceManager.GetString("Early", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit.
        /// </summary>
        public static string Edit {
            get {
                return ResourceManager.GetString("Edit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit.
        /// </summary>
        public static string Edit1 {
            get {
                return ResourceManager.GetString("Edit1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit.
        /// </summary>
        public static string Edit2 {
            get {
                return ResourceManager.GetString("Edit2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Address.
        /// </summary>
        public static string EditAddress {
            get {
                return ResourceManager.GetString("EditAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit and Close.
        /// </summary>
        public static string EditAndClose {
            get {
                return ResourceManager.GetString("EditAndClose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit and Continue.
        /// </summary>
        public static string EDitAndContinue {
            get {
                return ResourceManager.GetString("EDitAndContinue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Assignments.
        /// </summary>
        public static string EditAssignments {
            get {
                return ResourceManager.GetString("EditAssignments", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Billing.
        /// </summary>
        public static string EditBilling {
            get {
                return ResourceManager.GetString("EditBilling", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Closure.
        /// </summary>
        public static string EditClosure {
            get {
                return ResourceManager.GetString("EditClosure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit date.
        /// </summary>
        public static string EditDate {
            get {
                return ResourceManager.GetString("EditDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edited:.
        /// </summary>
        public static string Edited {
            get {
                return ResourceManager.GetString("Edited", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edited.
        /// </summary>
        public static string Edited1 {
            get {
                return ResourceManager.GetString("Edited1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edited By:.
        /// </summary>
        public static string EditedBy {
            get {
                return ResourceManager.GetString("EditedBy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edited By.
        /// </summary>
        public static string EditedBy1 {
            get {
                return ResourceManager.GetString("EditedBy1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edited By:.
        /// </summary>
        public static string EditedByUserid {
            get {
                return ResourceManager.GetString("EditedByUserid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edited By.
        /// </summary>
        public static string EditedByUserid1 {
            get {
                return ResourceManager.GetString("EditedByUserid1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edited:{0}.
        /// </summary>
        public static string Editedcolon0 {
            get {
                return ResourceManager.GetString("Editedcolon0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edited:(T)-{0}.
        /// </summary>
        public static string EditedcolonT0 {
            get {
                return ResourceManager.GetString("EditedcolonT0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edited Document Submitting.
        /// </summary>
        public static string EditedDocumentSubmitting {
            get {
                return ResourceManager.GetString("EditedDocumentSubmitting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Email Addresses.
        /// </summary>
        public static string EditEmailAddresses {
            get {
                return ResourceManager.GetString("EditEmailAddresses", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit field.
        /// </summary>
        public static string EditField {
            get {
                return ResourceManager.GetString("EditField", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit field....
        /// </summary>
        public static string EditFieldperiodperiodperiod {
            get {
                return ResourceManager.GetString("EditFieldperiodperiodperiod", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Edit Folder.
        /// </summary>
        public static string EditFolder {
            get {
                return ResourceManager.GetString("EditFolder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Group.
        /// </summary>
        public static string EditGroup {
            get {
                return ResourceManager.GetString("EditGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Image Request.
        /// </summary>
        public static string EditImageRequest {
            get {
                return ResourceManager.GetString("EditImageRequest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Editing Macro.
        /// </summary>
        public static string EditingMacro {
            get {
                return ResourceManager.GetString("EditingMacro", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Editing Study Message.
        /// </summary>
        public static string EditingStudyMessage {
            get {
                return ResourceManager.GetString("EditingStudyMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Editing Template.
        /// </summary>
        public static string EditingTemplate {
            get {
                return ResourceManager.GetString("EditingTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit in Popup.
        /// </summary>
        public static string EditInPopup {
            get {
                return ResourceManager.GetString("EditInPopup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Note.
        /// </summary>
        public static string EditNote {
            get {
                return ResourceManager.GetString("EditNote", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Editor.
        /// </summary>
        public static string Editor {
            get {
                return ResourceManager.GetString("Editor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Editor.
        /// </summary>
        public static string Editor1 {
            get {
                return ResourceManager.GetString("Editor1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Editor Advanced Menu.
        /// </summary>
        public static string EditorAdvancedMenu {
            get {
                return ResourceManager.GetString("EditorAdvancedMenu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Editor Appearance.
        /// </summary>
        public static string EditorAppearance {
            get {
                return ResourceManager.GetString("EditorAppearance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Editor Appearance.
        /// </summary>
        public static string EditorAppearance1 {
            get {
                return ResourceManager.GetString("EditorAppearance1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Editor Button Defaults.
        /// </summary>
        public static string EditorButtonDefaults {
            get {
                return ResourceManager.GetString("EditorButtonDefaults", resourceCulture);
            }
        }
        
        public static string EditOrCloseAllOpenedJobsAndTryAgain {
            get {
                return ResourceManager.GetString("EditOrCloseAllOpenedJobsAndTryAgain", resourceCulture);
            }
        }

         /// <summary>
        ///   Looks up a localized string similar to Edit order.
        /// </summary>
        public static string EditOrder {
            get {
                return ResourceManager.GetString("EditOrder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Editor Options.
        /// </summary>
        public static string EditorOptions {
            get {
                return ResourceManager.GetString("EditorOptions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Editor type.
        /// </summary>
        public static string Editortype {
            get {
                return ResourceManager.GetString("Editortype", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Patient.
        /// </summary>
        public static string EditPatient {
            get {
                return ResourceManager.GetString("EditPatient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Phone Numbers.
        /// </summary>
        public static string EditPhoneNumbers {
            get {
                return ResourceManager.GetString("EditPhoneNumbers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit procedure.
        /// </summary>
        public static string EditProcedure {
            get {
                return ResourceManager.GetString("EditProcedure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Reminder.
        /// </summary>
        public static string EditReminder {
            get {
                return ResourceManager.GetString("EditReminder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Report.
        /// </summary>
        public static string EditReport {
            get {
                return ResourceManager.GetString("EditReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit restriction.
        /// </summary>
        public static string EditRestriction {
            get {
                return ResourceManager.GetString("EditRestriction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Schedule.
        /// </summary>
        public static string EditSchedule {
            get {
                return ResourceManager.GetString("EditSchedule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Selected Field.
        /// </summary>
        public static string EditSelectedField {
            get {
                return ResourceManager.GetString("EditSelectedField", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Send to Job.
        /// </summary>
        public static string EditSendToJob {
            get {
                return ResourceManager.GetString("EditSendToJob", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Tasks.
        /// </summary>
        public static string EditTasks {
            get {
                return ResourceManager.GetString("EditTasks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Text.
        /// </summary>
        public static string EditText {
            get {
                return ResourceManager.GetString("EditText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Education level.
        /// </summary>
        public static string Educationlevel {
            get {
                return ResourceManager.GetString("Educationlevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Effective date.
        /// </summary>
        public static string Effectivedate {
            get {
                return ResourceManager.GetString("Effectivedate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Effective Date.
        /// </summary>
        public static string EffectivespaceDate {
            get {
                return ResourceManager.GetString("EffectivespaceDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Elapsed Minutes, Pending Signature.
        /// </summary>
        public static string ElapsedMinutesPendingSignature {
            get {
                return ResourceManager.GetString("ElapsedMinutesPendingSignature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Elapsed Minutes, Since Note/Bill Created.
        /// </summary>
        public static string ElapsedMinutesSinceCreated {
            get {
                return ResourceManager.GetString("ElapsedMinutesSinceCreated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Elapsed Minutes, Suspended.
        /// </summary>
        public static string ElapsedMinutesSuspended {
            get {
                return ResourceManager.GetString("ElapsedMinutesSuspended", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Elapsed Time, Pending Signature.
        /// </summary>
        public static string ElapsedTimePendingSignature {
            get {
                return ResourceManager.GetString("ElapsedTimePendingSignature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Elapsed Time, Since Note/Bill Created.
        /// </summary>
        public static string ElapsedTimeSinceCreated {
            get {
                return ResourceManager.GetString("ElapsedTimeSinceCreated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Elapsed Time, Suspended.
        /// </summary>
        public static string ElapsedTimeSuspended {
            get {
                return ResourceManager.GetString("ElapsedTimeSuspended", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Electronic access to health record.
        /// </summary>
        public static string ElectronicAccesstoHealthRecord {
            get {
                return ResourceManager.GetString("ElectronicAccesstoHealthRecord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Eligibility.
        /// </summary>
        public static string Eligibility {
            get {
                return ResourceManager.GetString("Eligibility", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Eligibility verified/approved for service.
        /// </summary>
        public static string EligibilityApproved {
            get {
                return ResourceManager.GetString("EligibilityApproved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Eligibility Denied.
        /// </summary>
        public static string EligibilityDenied {
            get {
                return ResourceManager.GetString("EligibilityDenied", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Eligibility Check Error.
        /// </summary>
        public static string EligibilityError {
            get {
                return ResourceManager.GetString("EligibilityError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Eligibility Check In-Progress.
        /// </summary>
        public static string EligibilityInProgress {
            get {
                return ResourceManager.GetString("EligibilityInProgress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Eligibility status.
        /// </summary>
        public static string Eligibilitystatus {
            get {
                return ResourceManager.GetString("Eligibilitystatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Eligibility Status Override.
        /// </summary>
        public static string EligibilityStatusOverride {
            get {
                return ResourceManager.GetString("EligibilityStatusOverride", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Eligibility Warnings.
        /// </summary>
        public static string EligibilityWarnings {
            get {
                return ResourceManager.GetString("EligibilityWarnings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Eligible API Payer.
        /// </summary>
        public static string EligibleAPIPayer {
            get {
                return ResourceManager.GetString("EligibleAPIPayer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Eligible customer ID.
        /// </summary>
        public static string EligiblecustomerID {
            get {
                return ResourceManager.GetString("EligiblecustomerID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Email.
        /// </summary>
        public static string Email {
            get {
                return ResourceManager.GetString("Email", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Email.
        /// </summary>
        public static string Email1 {
            get {
                return ResourceManager.GetString("Email1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Email.
        /// </summary>
        public static string Email2 {
            get {
                return ResourceManager.GetString("Email2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Email.
        /// </summary>
        public static string Email3 {
            get {
                return ResourceManager.GetString("Email3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Email Address.
        /// </summary>
        public static string EmailAddress {
            get {
                return ResourceManager.GetString("EmailAddress", resourceCulture);
            }
        }

         /// <summary>
        ///   Looks up a localized string similar to Email addresses.
        /// </summary>
        public static string EmailAddresses {
            get {
                return ResourceManager.GetString("EmailAddresses", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Email Addresses.
        /// </summary>
        public static string EmailAddresses1 {
            get {
                return ResourceManager.GetString("EmailAddresses1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Email addresses cannot contain a semi-colon.
        /// </summary>
        public static string EmailAddressesCannotContainASemiColon {
            get {
                return ResourceManager.GetString("EmailAddressesCannotContainASemiColon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Email Appointment Summary Invitation.
        /// </summary>
        public static string EmailAppointmentSummaryInvitation {
            get {
                return ResourceManager.GetString("EmailAppointmentSummaryInvitation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Email:.
        /// </summary>
        public static string Emailcolon {
            get {
                return ResourceManager.GetString("Emailcolon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Email Flag.
        /// </summary>
        public static string EmailFlag {
            get {
                return ResourceManager.GetString("EmailFlag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Email (in order of preference).
        /// </summary>
        public static string EmaillparenInOrderOfPreferencerparen {
            get {
                return ResourceManager.GetString("EmaillparenInOrderOfPreferencerparen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Email Reminder.
        /// </summary>
        public static string EmailReminder {
            get {
                return ResourceManager.GetString("EmailReminder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Emails.
        /// </summary>
        public static string Emails {
            get {
                return ResourceManager.GetString("Emails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Emergency Access.
        /// </summary>
        public static string EmergencyAccess {
            get {
                return ResourceManager.GetString("EmergencyAccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Emergency Contact.
        /// </summary>
        public static string EmergencyContact {
            get {
                return ResourceManager.GetString("EmergencyContact", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Employer.
        /// </summary>
        public static string Employer {
            get {
                return ResourceManager.GetString("Employer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Employer City.
        /// </summary>
        public static string EmployerCity {
            get {
                return ResourceManager.GetString("EmployerCity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Employer City:.
        /// </summary>
        public static string EmployerCitycolon {
            get {
                return ResourceManager.GetString("EmployerCitycolon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Employer (Direct).
        /// </summary>
        public static string EmployerDirect {
            get {
                return ResourceManager.GetString("EmployerDirect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Employer Phone Number.
        /// </summary>
        public static string EmployerPhoneNumber {
            get {
                return ResourceManager.GetString("EmployerPhoneNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Employer Phone Number:.
        /// </summary>
        public static string EmployerPhoneNumbercolon {
            get {
                return ResourceManager.GetString("EmployerPhoneNumbercolon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Employer State.
        /// </summary>
        public static string EmployerState {
            get {
                return ResourceManager.GetString("EmployerState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Employer State:.
        /// </summary>
        public static string EmployerStatecolon {
            get {
                return ResourceManager.GetString("EmployerStatecolon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Empty selection detected!\nYou cannot create a macro from empty selection..
        /// </summary>
        public static string EmptySelectionDetectedYouCannotCreateAMacroFromEmptySelection {
            get {
                return ResourceManager.GetString("EmptySelectionDetectedYouCannotCreateAMacroFromEmptySelection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to EMR.
        /// </summary>
        public static string EMR {
            get {
                return ResourceManager.GetString("EMR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to EMR.
        /// </summary>
        public static string EMR1 {
            get {
                return ResourceManager.GetString("EMR1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to EMR Insurance Policies.
        /// </summary>
        public static string EMRInsurancePolicies {
            get {
                return ResourceManager.GetString("EMRInsurancePolicies", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to EMR order.
        /// </summary>
        public static string EMRorder {
            get {
                return ResourceManager.GetString("EMRorder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to EMR Order.
        /// </summary>
        public static string EMROrder1 {
            get {
                return ResourceManager.GetString("EMROrder1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to EMR Ordered.
        /// </summary>
        public static string EMROrdered {
            get {
                return ResourceManager.GetString("EMROrdered", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to EMR Ordered:{0}.
        /// </summary>
        public static string EMROrderedcolon0 {
            get {
                return ResourceManager.GetString("EMROrderedcolon0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to EMR Policies.
        /// </summary>
        public static string EMRPolicies {
            get {
                return ResourceManager.GetString("EMRPolicies", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enable auto-save reports.
        /// </summary>
        public static string Enableautosavereports {
            get {
                return ResourceManager.GetString("Enableautosavereports", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enable foot pedals.
        /// </summary>
        public static string EnableFootPedals {
            get {
                return ResourceManager.GetString("EnableFootPedals", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enable interactive editing when combining reports.
        /// </summary>
        public static string Enableinteractive {
            get {
                return ResourceManager.GetString("Enableinteractive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enable interactive correction dialog.
        /// </summary>
        public static string Enableinteractivecorrectiondialog {
            get {
                return ResourceManager.GetString("Enableinteractivecorrectiondialog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enable Localization Helpers.
        /// </summary>
        public static string EnableLocalizationHelpers {
            get {
                return ResourceManager.GetString("EnableLocalizationHelpers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enable lower level signing.
        /// </summary>
        public static string Enablelowerlevelsigning {
            get {
                return ResourceManager.GetString("Enablelowerlevelsigning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enable Nudge Callback links for:.
        /// </summary>
        public static string EnableNudgeCallbackLinksForcolon {
            get {
                return ResourceManager.GetString("EnableNudgeCallbackLinksForcolon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enable Nudge links for .
        /// </summary>
        public static string EnableNudgeLinksFor {
            get {
                return ResourceManager.GetString("EnableNudgeLinksFor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enable Nudge links for:.
        /// </summary>
        public static string EnableNudgeLinksForcolon {
            get {
                return ResourceManager.GetString("EnableNudgeLinksForcolon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enable PowerMic II.
        /// </summary>
        public static string EnablePowermicii {
            get {
                return ResourceManager.GetString("EnablePowermicii", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enable rewind/fast forward playback.
        /// </summary>
        public static string Enablerewindfastforwardplayback {
            get {
                return ResourceManager.GetString("Enablerewindfastforwardplayback", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enable Rewind/fast forward audio feedback.
        /// </summary>
        public static string EnableRewindfwdslashFastForwardAudioFeedback {
            get {
                return ResourceManager.GetString("EnableRewindfwdslashFastForwardAudioFeedback", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enable SpeechMike.
        /// </summary>
        public static string EnableSpeechmike {
            get {
                return ResourceManager.GetString("EnableSpeechmike", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enable Worklist Tracing.
        /// </summary>
        public static string EnableWorklistTracing {
            get {
                return ResourceManager.GetString("EnableWorklistTracing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Encounters.
        /// </summary>
        public static string Encounters {
            get {
                return ResourceManager.GetString("Encounters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Encrypt file.
        /// </summary>
        public static string Encryptfile {
            get {
                return ResourceManager.GetString("Encryptfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to End.
        /// </summary>
        public static string End {
            get {
                return ResourceManager.GetString("End", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to End.
        /// </summary>
        public static string End1 {
            get {
                return ResourceManager.GetString("End1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to End Date.
        /// </summary>
        public static string EndDate {
            get {
                return ResourceManager.GetString("EndDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to End date.
        /// </summary>
        public static string EndDate1 {
            get {
                return ResourceManager.GetString("EndDate1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to End date cannot be in the future..
        /// </summary>
        public static string EndDateCannotBeInTheFuture {
            get {
                return ResourceManager.GetString("EndDateCannotBeInTheFuture", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to End Date must be greater than Start Date..
        /// </summary>
        public static string EndDateMustBeGreaterThanStartDate {
            get {
                return ResourceManager.GetString("EndDateMustBeGreaterThanStartDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to End date must be greater than start date..
        /// </summary>
        public static string enddatemustbegreaterthanstartdateperiodlc {
            get {
                return ResourceManager.GetString("enddatemustbegreaterthanstartdateperiodlc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Endpoint does not exists or server not reacheable.
        /// </summary>
        public static string EndpointDoesNotExistOrServerNotReacheable {
            get {
                return ResourceManager.GetString("EndpointDoesNotExistOrServerNotReacheable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ends with.
        /// </summary>
        public static string EndsWith {
            get {
                return ResourceManager.GetString("EndsWith", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ends with.
        /// </summary>
        public static string Endswith1 {
            get {
                return ResourceManager.GetString("Endswith1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ends with [value1].
        /// </summary>
        public static string EndsWithlsqbrktValue1rsqbrkt {
            get {
                return ResourceManager.GetString("EndsWithlsqbrktValue1rsqbrkt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to End Time.
        /// </summary>
        public static string EndTime {
            get {
                return ResourceManager.GetString("EndTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter accession number.
        /// </summary>
        public static string Enteraccessionnumber {
            get {
                return ResourceManager.GetString("Enteraccessionnumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter a name for your layout..
        /// </summary>
        public static string Enteranameforyourlayout {
            get {
                return ResourceManager.GetString("Enteranameforyourlayout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter Description.
        /// </summary>
        public static string EnterDescription {
            get {
                return ResourceManager.GetString("EnterDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter Field Name.
        /// </summary>
        public static string EnterFieldName {
            get {
                return ResourceManager.GetString("EnterFieldName", resourceCulture);
            }
        }
    }
}
