namespace Localization {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Lang {
        
        /// <summary>
        ///   Looks up a localized string similar to Co-Pay.
        /// </summary>
        public static string CoPay {
            get {
                return ResourceManager.GetString("CoPay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Co-Pay.
        /// </summary>
        public static string Copay1 {
            get {
                return ResourceManager.GetString("Copay1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Co-Pay and Deductible are.
        /// </summary>
        public static string CoPayAndDeductibleAre {
            get {
                return ResourceManager.GetString("CoPayAndDeductibleAre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Co-Pay is.
        /// </summary>
        public static string CoPayIs {
            get {
                return ResourceManager.GetString("CoPayIs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Co-Pay Portion.
        /// </summary>
        public static string CoPayPortion {
            get {
                return ResourceManager.GetString("CoPayPortion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Co-Pay will be collected on another order..
        /// </summary>
        public static string CopayWillBeCollectedOnAnotherOrder {
            get {
                return ResourceManager.GetString("CopayWillBeCollectedOnAnotherOrder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy.
        /// </summary>
        public static string Copy {
            get {
                return ResourceManager.GetString("Copy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy.
        /// </summary>
        public static string Copy1 {
            get {
                return ResourceManager.GetString("Copy1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy address from.
        /// </summary>
        public static string CopyAddressFrom {
            get {
                return ResourceManager.GetString("CopyAddressFrom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy cell.
        /// </summary>
        public static string CopyCell {
            get {
                return ResourceManager.GetString("CopyCell", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy Default Time Ranges.
        /// </summary>
        public static string CopyDefaultTimeRanges {
            get {
                return ResourceManager.GetString("CopyDefaultTimeRanges", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy Field.
        /// </summary>
        public static string CopyField {
            get {
                return ResourceManager.GetString("CopyField", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy From ...
        /// </summary>
        public static string CopyFromSelected {
            get {
                return ResourceManager.GetString("CopyFromSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy indications from prior.
        /// </summary>
        public static string CopyIndications {
            get {
                return ResourceManager.GetString("CopyIndications", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy Info.
        /// </summary>
        public static string CopyInfo {
            get {
                return ResourceManager.GetString("CopyInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy (Ctrl+C).
        /// </summary>
        public static string CopylparenCtrlplusCrparen {
            get {
                return ResourceManager.GetString("CopylparenCtrlplusCrparen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy Mappings.
        /// </summary>
        public static string CopyMappings {
            get {
                return ResourceManager.GetString("CopyMappings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy Mechanism/Hardship.
        /// </summary>
        public static string CopyMechanismfwdslashHardship {
            get {
                return ResourceManager.GetString("CopyMechanismfwdslashHardship", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy Other Reason Text.
        /// </summary>
        public static string CopyOtherReasonText {
            get {
                return ResourceManager.GetString("CopyOtherReasonText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy//Paste.
        /// </summary>
        public static string CopyPaste {
            get {
                return ResourceManager.GetString("CopyPaste", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy requested by.
        /// </summary>
        public static string Copyrequestedby {
            get {
                return ResourceManager.GetString("Copyrequestedby", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy Schedule Group Mappings.
        /// </summary>
        public static string CopyScheduleGroupMappings {
            get {
                return ResourceManager.GetString("CopyScheduleGroupMappings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy Schedule Group Mappings&amp;#x3a;.
        /// </summary>
        public static string CopyScheduleGroupMappings0 {
            get {
                return ResourceManager.GetString("CopyScheduleGroupMappings0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy study data from.
        /// </summary>
        public static string Copystudydatafrom {
            get {
                return ResourceManager.GetString("Copystudydatafrom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy Study Info.
        /// </summary>
        public static string CopyStudyInfo {
            get {
                return ResourceManager.GetString("CopyStudyInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy this information to the clipboard.
        /// </summary>
        public static string CopyThisInformationToClipboard {
            get {
                return ResourceManager.GetString("CopyThisInformationToClipboard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy To.
        /// </summary>
        public static string CopyTo {
            get {
                return ResourceManager.GetString("CopyTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy To All.
        /// </summary>
        public static string CopyToAll {
            get {
                return ResourceManager.GetString("CopyToAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy to patient.
        /// </summary>
        public static string Copytopatient {
            get {
                return ResourceManager.GetString("Copytopatient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy to Selected.
        /// </summary>
        public static string CopyToSelected {
            get {
                return ResourceManager.GetString("CopyToSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy values between the procedures rather than re-entering information.
        /// </summary>
        public static string CopyValuesBetweenTheProceduresRatherThanReEnteringInformation {
            get {
                return ResourceManager.GetString("CopyValuesBetweenTheProceduresRatherThanReEnteringInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Correction Enabled.
        /// </summary>
        public static string CorrectionEnabled {
            get {
                return ResourceManager.GetString("CorrectionEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Corrupt Field.
        /// </summary>
        public static string CorruptField {
            get {
                return ResourceManager.GetString("CorruptField", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cost.
        /// </summary>
        public static string Cost {
            get {
                return ResourceManager.GetString("Cost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The update process timed out or was cancelled. New updates have not been applied.
        ///You can ignore this message or try again later..
        /// </summary>
        public static string CouldNotCompleteUpdateProcessTimedOut {
            get {
                return ResourceManager.GetString("CouldNotCompleteUpdateProcessTimedOut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not contact any update servers. Please ensure your internet connection is active.
        ///
        ///If problems persist please contact your RIS Administrator..
        /// </summary>
        public static string CouldNotContactAnyUpdateServersPleaseEnsureYourInternetConnectionIsActiveNIfProblemsPersistPleaseContactYourRISAdministrator {
            get {
                return ResourceManager.GetString("CouldNotContactAnyUpdateServersPleaseEnsureYourInternetConnectionIsActiveNIfProblemsPer" +
                        "sistPleaseContactYourRISAdministrator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not delete folder {0}.
        /// </summary>
        public static string CouldNotDeleteFolder0 {
            get {
                return ResourceManager.GetString("CouldNotDeleteFolder0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not determine Site and Practice.
        /// </summary>
        public static string CouldNotDetermineSiteAndPractice {
            get {
                return ResourceManager.GetString("CouldNotDetermineSiteAndPractice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not determine the identifier to use to open {0} images..
        /// </summary>
        public static string CouldNotDetermineTheIdentifierToUseToOpenPACSImages {
            get {
                return ResourceManager.GetString("CouldNotDetermineTheIdentifierToUseToOpenPACSImages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not determine the {0} identifier for primary study.
        /// </summary>
        public static string CouldNotDetermineThePACSIdentifierForPrimaryStudy {
            get {
                return ResourceManager.GetString("CouldNotDetermineThePACSIdentifierForPrimaryStudy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not find accession number and/or study key identifier for previous report.
        /// </summary>
        public static string CouldNotFindAccessionNumberAndStudyKeyIdentifier {
            get {
                return ResourceManager.GetString("CouldNotFindAccessionNumberAndStudyKeyIdentifier", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not find AddEditUnknownCarrier control.
        /// </summary>
        public static string CouldNotFindAddEditUnknownCarrierControl {
            get {
                return ResourceManager.GetString("CouldNotFindAddEditUnknownCarrierControl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not find any chair for the current practice.
        /// </summary>
        public static string CouldNotFindChairForTheCurrentPractice {
            get {
                return ResourceManager.GetString("CouldNotFindChairForTheCurrentPractice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not find Room or Physician column to use as identity for this the identity used for come patient history.
        /// </summary>
        public static string CouldNotFindRoomColumnInPatientHistory {
            get {
                return ResourceManager.GetString("CouldNotFindRoomColumnInPatientHistory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not find the exam you selected.
        ///The list of exams has been updated since you selected the exam. You may have selected
        ///an exam code that does not exist in the list for this site and practice.
        /// </summary>
        public static string Couldnotfindspecifiedexam {
            get {
                return ResourceManager.GetString("Couldnotfindspecifiedexam", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not load images for the selected prior report..
        /// </summary>
        public static string CouldNotLoadImagesForTheSelectedPriorReport {
            get {
                return ResourceManager.GetString("CouldNotLoadImagesForTheSelectedPriorReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not load Managment Reports.
        /// </summary>
        public static string CouldNotLoadManagmentReports {
            get {
                return ResourceManager.GetString("CouldNotLoadManagmentReports", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not load the internal or external patient..
        /// </summary>
        public static string CouldNotLoadTheInternalOrExternalPatient {
            get {
                return ResourceManager.GetString("CouldNotLoadTheInternalOrExternalPatient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not override the lock on this patient..
        /// </summary>
        public static string CouldNotOverrideLock {
            get {
                return ResourceManager.GetString("CouldNotOverrideLock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not read card.
        /// </summary>
        public static string CouldNotReadCard {
            get {
                return ResourceManager.GetString("CouldNotReadCard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not refresh your lock because it was overridden. Your changes will be lost..
        /// </summary>
        public static string CouldNotRefreshYourLockBecauseItWasOverridden {
            get {
                return ResourceManager.GetString("CouldNotRefreshYourLockBecauseItWasOverridden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not refresh your lock because it was overridden by {0}.
        /// </summary>
        public static string CouldNotRefreshYourLockBecauseItWasOverriddenBy0 {
            get {
                return ResourceManager.GetString("CouldNotRefreshYourLockBecauseItWasOverriddenBy0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not refresh your lock because it was overridden by {0}. Your changes will be lost..
        /// </summary>
        public static string CouldNotRefreshYourLockBecauseItWasOverriddenBy0YourChangesWillBeLost {
            get {
                return ResourceManager.GetString("CouldNotRefreshYourLockBecauseItWasOverriddenBy0YourChangesWillBeLost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not refresh your lock because it was overridden. Your changes will be lost..
        /// </summary>
        public static string CouldNotRefreshYourLockBecauseItWasOverriddenYourChangesWillBeLost {
            get {
                return ResourceManager.GetString("CouldNotRefreshYourLockBecauseItWasOverriddenYourChangesWillBeLost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not retrieve CDS state..
        /// </summary>
        public static string CouldNotRetrieveCDSState {
            get {
                return ResourceManager.GetString("CouldNotRetrieveCDSState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Country.
        /// </summary>
        public static string Country {
            get {
                return ResourceManager.GetString("Country", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to County.
        /// </summary>
        public static string County {
            get {
                return ResourceManager.GetString("County", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to County.
        /// </summary>
        public static string County1 {
            get {
                return ResourceManager.GetString("County1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Coverage.
        /// </summary>
        public static string Coverage {
            get {
                return ResourceManager.GetString("Coverage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Coverage Status is Unknown.
        /// </summary>
        public static string CoverageStatusIsUnknown {
            get {
                return ResourceManager.GetString("CoverageStatusIsUnknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Coverage Types.
        /// </summary>
        public static string CoverageTypes {
            get {
                return ResourceManager.GetString("CoverageTypes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CPT.
        /// </summary>
        public static string CPT {
            get {
                return ResourceManager.GetString("CPT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CPT Codes.
        /// </summary>
        public static string CPTCodes {
            get {
                return ResourceManager.GetString("CPTCodes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CPT modifier 1.
        /// </summary>
        public static string CPTmodifier1 {
            get {
                return ResourceManager.GetString("CPTmodifier1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CPT modifier 2.
        /// </summary>
        public static string CPTmodifier2 {
            get {
                return ResourceManager.GetString("CPTmodifier2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CPT Modifier 3.
        /// </summary>
        public static string CPTModifier3 {
            get {
                return ResourceManager.GetString("CPTModifier3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CQM Results.
        /// </summary>
        public static string CQMResults {
            get {
                return ResourceManager.GetString("CQMResults", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create.
        /// </summary>
        public static string Create {
            get {
                return ResourceManager.GetString("Create", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create Addendum.
        /// </summary>
        public static string CreateAddendum {
            get {
                return ResourceManager.GetString("CreateAddendum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create Alert.
        /// </summary>
        public static string CreateAlert {
            get {
                return ResourceManager.GetString("CreateAlert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create &amp;&amp; Clos&amp;e.
        /// </summary>
        public static string CreateAndClosE {
            get {
                return ResourceManager.GetString("CreateAndClosE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cre&amp;ate And Continue.
        /// </summary>
        public static string CreaTeAndContinue {
            get {
                return ResourceManager.GetString("CreaTeAndContinue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create Assignments.
        /// </summary>
        public static string CreateAssignments {
            get {
                return ResourceManager.GetString("CreateAssignments", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create Closure.
        /// </summary>
        public static string CreateClosure {
            get {
                return ResourceManager.GetString("CreateClosure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Created.
        /// </summary>
        public static string Created {
            get {
                return ResourceManager.GetString("Created", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Created By.
        /// </summary>
        public static string CreatedBy1 {
            get {
                return ResourceManager.GetString("CreatedBy1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Created By System.
        /// </summary>
        public static string CreatedBySystem {
            get {
                return ResourceManager.GetString("CreatedBySystem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Created date.
        /// </summary>
        public static string Createddate {
            get {
                return ResourceManager.GetString("Createddate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Created Date.
        /// </summary>
        public static string CreatedDate1 {
            get {
                return ResourceManager.GetString("CreatedDate1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Created On.
        /// </summary>
        public static string CreatedOn {
            get {
                return ResourceManager.GetString("CreatedOn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create/Edit.
        /// </summary>
        public static string CreateEdit {
            get {
                return ResourceManager.GetString("CreateEdit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create/Edit Report.
        /// </summary>
        public static string CreateEditReport {
            get {
                return ResourceManager.GetString("CreateEditReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create Follow-up.
        /// </summary>
        public static string CreateFollowUp {
            get {
                return ResourceManager.GetString("CreateFollowUp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create Follow-up Order.
        /// </summary>
        public static string CreateFollowUpOrder {
            get {
                return ResourceManager.GetString("CreateFollowUpOrder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create from scratch.
        /// </summary>
        public static string Createfromscratch {
            get {
                return ResourceManager.GetString("Createfromscratch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create Linked Collection.
        /// </summary>
        public static string CreateLinkedCollection {
            get {
                return ResourceManager.GetString("CreateLinkedCollection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create Macro.
        /// </summary>
        public static string CreateMacro {
            get {
                return ResourceManager.GetString("CreateMacro", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create Macro From...
        /// </summary>
        public static string CreateMacroFrom {
            get {
                return ResourceManager.GetString("CreateMacroFrom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create Macro from selected text.
        /// </summary>
        public static string CreateMacroFromSelectedText {
            get {
                return ResourceManager.GetString("CreateMacroFromSelectedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create New Order.
        /// </summary>
        public static string CreateNewOrder {
            get {
                return ResourceManager.GetString("CreateNewOrder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create Order.
        /// </summary>
        public static string CreateOrder {
            get {
                return ResourceManager.GetString("CreateOrder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create Reminder.
        /// </summary>
        public static string CreateReminder {
            get {
                return ResourceManager.GetString("CreateReminder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create Technical Repeat.
        /// </summary>
        public static string CreateTechnicalRepeat {
            get {
                return ResourceManager.GetString("CreateTechnicalRepeat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create template from &lt;period&gt;-&lt;period&gt;-&lt;period&gt;.
        /// </summary>
        public static string CreateTemplateFromperiodperiodperiod {
            get {
                return ResourceManager.GetString("CreateTemplateFromperiodperiodperiod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create Template From Report.
        /// </summary>
        public static string CreateTemplateFromReport {
            get {
                return ResourceManager.GetString("CreateTemplateFromReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create using filter criteria.
        /// </summary>
        public static string Createusingfiltercriteria {
            get {
                return ResourceManager.GetString("Createusingfiltercriteria", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create Verbal Order.
        /// </summary>
        public static string CreateVerbalOrder {
            get {
                return ResourceManager.GetString("CreateVerbalOrder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Creatinine.
        /// </summary>
        public static string Creatinine {
            get {
                return ResourceManager.GetString("Creatinine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Credentials for:.
        /// </summary>
        public static string CredentialsForcolon {
            get {
                return ResourceManager.GetString("CredentialsForcolon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Credit Card.
        /// </summary>
        public static string Credit_Card {
            get {
                return ResourceManager.GetString("Credit Card", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Credit Card Info.
        /// </summary>
        public static string CreditCardInfo {
            get {
                return ResourceManager.GetString("CreditCardInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Criteria.
        /// </summary>
        public static string Criteria {
            get {
                return ResourceManager.GetString("Criteria", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Critical Result.
        /// </summary>
        public static string CriticalResult {
            get {
                return ResourceManager.GetString("CriticalResult", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Critical Result Acknowledged.
        /// </summary>
        public static string CriticalResultAcknowledged {
            get {
                return ResourceManager.GetString("CriticalResultAcknowledged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Critical Result Pending Acknowledgement.
        /// </summary>
        public static string CriticalResultPendingAcknowledgement {
            get {
                return ResourceManager.GetString("CriticalResultPendingAcknowledgement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Critical results.
        /// </summary>
        public static string CriticalResults {
            get {
                return ResourceManager.GetString("CriticalResults", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} Critical Results Acknowledged.
        /// </summary>
        public static string CriticalResultsAcknowledged0 {
            get {
                return ResourceManager.GetString("CriticalResultsAcknowledged0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} Critical Results - {1} Pending Acknowledgement.
        /// </summary>
        public static string CriticalResultsPendingAcknowledgement1 {
            get {
                return ResourceManager.GetString("CriticalResultsPendingAcknowledgement1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} Critical Results - {1} Pending Acknowledgement, {2} Acknowledged.
        /// </summary>
        public static string CriticalResultsPendingAcknowledgement1Acknowledged0 {
            get {
                return ResourceManager.GetString("CriticalResultsPendingAcknowledgement1Acknowledged0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Crop.
        /// </summary>
        public static string Crop {
            get {
                return ResourceManager.GetString("Crop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to open images for unspecified reason..
        /// </summary>
        public static string CSHFailedToOpenImagesForUnspecifiedReason {
            get {
                return ResourceManager.GetString("CSHFailedToOpenImagesForUnspecifiedReason", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;CSH&gt; integration does not support retrieval of state information.
        /// </summary>
        public static string CSHIntegrationDoesNotSupportRetrievalOfStateInformation {
            get {
                return ResourceManager.GetString("CSHIntegrationDoesNotSupportRetrievalOfStateInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Css Paddings.
        /// </summary>
        public static string CssPaddings {
            get {
                return ResourceManager.GetString("CssPaddings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CT Dosage Tracking Enabled.
        /// </summary>
        public static string CTDosageTrackingEnabled {
            get {
                return ResourceManager.GetString("CTDosageTrackingEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CTdose(mGy).
        /// </summary>
        public static string CTdosemGy {
            get {
                return ResourceManager.GetString("CTdosemGy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CTRL and click to go directly to Peer Review Override.
        /// </summary>
        public static string CTRLAndClickToGoDirectlyToPFROverride {
            get {
                return ResourceManager.GetString("CTRLAndClickToGoDirectlyToPFROverride", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ctrl+Shift+Z.
        /// </summary>
        public static string CTRLplusSHIFTplusZ {
            get {
                return ResourceManager.GetString("CTRLplusSHIFTplusZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ctrl+Shift+Z.
        /// </summary>
        public static string CtrlplusShiftplusZ1 {
            get {
                return ResourceManager.GetString("CtrlplusShiftplusZ1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ctrl + W.
        /// </summary>
        public static string CtrlplusW {
            get {
                return ResourceManager.GetString("CtrlplusW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ctrl+T.
        /// </summary>
        public static string CtrlT {
            get {
                return ResourceManager.GetString("CtrlT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CTRM.
        /// </summary>
        public static string CTRM {
            get {
                return ResourceManager.GetString("CTRM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CTRM Audit History.
        /// </summary>
        public static string CTRMAuditHistory {
            get {
                return ResourceManager.GetString("CTRMAuditHistory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CTRM Audit(.
        /// </summary>
        public static string CTRMAuditleftparen {
            get {
                return ResourceManager.GetString("CTRMAuditleftparen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CTRM Category.
        /// </summary>
        public static string CTRMCategory {
            get {
                return ResourceManager.GetString("CTRMCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CTRM Created By.
        /// </summary>
        public static string CTRMCreatedBy {
            get {
                return ResourceManager.GetString("CTRMCreatedBy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CTRM Created Date.
        /// </summary>
        public static string CTRMCreatedDate {
            get {
                return ResourceManager.GetString("CTRMCreatedDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CTRM sent to.
        /// </summary>
        public static string CTRMSentTo {
            get {
                return ResourceManager.GetString("CTRMSentTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CTRM Status.
        /// </summary>
        public static string CTRMStatus {
            get {
                return ResourceManager.GetString("CTRMStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy.
        /// </summary>
        public static string CtxtCopy {
            get {
                return ResourceManager.GetString("CtxtCopy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cue.
        /// </summary>
        public static string Cue {
            get {
                return ResourceManager.GetString("Cue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Current.
        /// </summary>
        public static string CURRENT {
            get {
                return ResourceManager.GetString("CURRENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Current Emails.
        /// </summary>
        public static string CurrentEmails {
            get {
                return ResourceManager.GetString("CurrentEmails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Current Exam.
        /// </summary>
        public static string CurrentExam {
            get {
                return ResourceManager.GetString("CurrentExam", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Current linked study background.
        /// </summary>
        public static string Currentlinkedstudybackground {
            get {
                return ResourceManager.GetString("Currentlinkedstudybackground", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Currently assigned.
        /// </summary>
        public static string Currentlyassigned {
            get {
                return ResourceManager.GetString("Currentlyassigned", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Currently assigned users.
        /// </summary>
        public static string CurrentlyassignedUsers {
            get {
                return ResourceManager.GetString("CurrentlyassignedUsers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Currently using:.
        /// </summary>
        public static string CurrentlyUsingcolon {
            get {
                return ResourceManager.GetString("CurrentlyUsingcolon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Current CALVERO&apos;s.
        /// </summary>
        public static string CurrentMrns {
            get {
                return ResourceManager.GetString("CurrentMrns", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Current Peer Review is for a report signed by: {0} on {1}.
        /// </summary>
        public static string CurrentPeerReviewIsForReportSignedBycolon0On1 {
            get {
                return ResourceManager.GetString("CurrentPeerReviewIsForReportSignedBycolon0On1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Current Personal Information.
        /// </summary>
        public static string CurrentPersonalInformation {
            get {
                return ResourceManager.GetString("CurrentPersonalInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Current Phone Numbers.
        /// </summary>
        public static string CurrentPhoneNumbers {
            get {
                return ResourceManager.GetString("CurrentPhoneNumbers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Current Practice not specified..
        /// </summary>
        public static string CurrentPracticeNotSpecified {
            get {
                return ResourceManager.GetString("CurrentPracticeNotSpecified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Current Primary Address.
        /// </summary>
        public static string CurrentPrimaryAddress {
            get {
                return ResourceManager.GetString("CurrentPrimaryAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Current status.
        /// </summary>
        public static string Currentstatus {
            get {
                return ResourceManager.GetString("Currentstatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Current status:.
        /// </summary>
        public static string Currentstatus1 {
            get {
                return ResourceManager.GetString("Currentstatus1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Current study background.
        /// </summary>
        public static string Currentstudybackground {
            get {
                return ResourceManager.GetString("Currentstudybackground", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Current study border.
        /// </summary>
        public static string Currentstudyborder {
            get {
                return ResourceManager.GetString("Currentstudyborder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Current study cannot be removed..
        /// </summary>
        public static string CurrentStudyCannotBeRemoved {
            get {
                return ResourceManager.GetString("CurrentStudyCannotBeRemoved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Current v2.
        /// </summary>
        public static string CurrentV2 {
            get {
                return ResourceManager.GetString("CurrentV2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Custom.
        /// </summary>
        public static string Custom {
            get {
                return ResourceManager.GetString("Custom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Custom Area Designer.
        /// </summary>
        public static string CustomAreaDesigEditor {
            get {
                return ResourceManager.GetString("CustomAreaDesigEditor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to
        ///Chief Complaint Field ($ChiefComplaint$).
        /// </summary>
        public static string CustomField_ChiefComplaint_Description {
            get {
                return ResourceManager.GetString("CustomField_ChiefComplaint_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Chief Complaint.
        /// </summary>
        public static string CustomField_ChiefComplaint_Name {
            get {
                return ResourceManager.GetString("CustomField_ChiefComplaint_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to
        ///Prior report identified for comparison ($Comparison$).
        /// </summary>
        public static string CustomField_Comparison_Description {
            get {
                return ResourceManager.GetString("CustomField_Comparison_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Comparison.
        /// </summary>
        public static string CustomField_Comparison_Name {
            get {
                return ResourceManager.GetString("CustomField_Comparison_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to
        ///Contrast field ($ContrastField$).
        /// </summary>
        public static string CustomField_ContrastField_Description {
            get {
                return ResourceManager.GetString("CustomField_ContrastField_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ContrastField.
        /// </summary>
        public static string CustomField_ContrastField_Name {
            get {
                return ResourceManager.GetString("CustomField_ContrastField_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to
        ///Exam Title field ($ExamTitle$).
        /// </summary>
        public static string CustomField_ExamTitle_Description {
            get {
                return ResourceManager.GetString("CustomField_ExamTitle_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ExamTitle.
        /// </summary>
        public static string CustomField_ExamTitle_Name {
            get {
                return ResourceManager.GetString("CustomField_ExamTitle_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to
        ///Laterality field ($Laterality$).
        /// </summary>
        public static string CustomField_Laterality_Description {
            get {
                return ResourceManager.GetString("CustomField_Laterality_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Laterality.
        /// </summary>
        public static string CustomField_Laterality_Name {
            get {
                return ResourceManager.GetString("CustomField_Laterality_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to
        ///Magnet Strength field ($MagnetStrength$).
        /// </summary>
        public static string CustomField_MagnetStrength_Description {
            get {
                return ResourceManager.GetString("CustomField_MagnetStrength_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MagnetStrength.
        /// </summary>
        public static string CustomField_MagnetStrength_Name {
            get {
                return ResourceManager.GetString("CustomField_MagnetStrength_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to
        ///Modality Report Description field ($ModalityReportDescription$).
        /// </summary>
        public static string CustomField_ModalityReportDescription_Description {
            get {
                return ResourceManager.GetString("CustomField_ModalityReportDescription_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ReportDescription.
        /// </summary>
        public static string CustomField_ModalityReportDescription_Name {
            get {
                return ResourceManager.GetString("CustomField_ModalityReportDescription_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to
        ///Patient Age - Yrs Only field ($PatientAgeYearsOnly$).
        /// </summary>
        public static string CustomField_PatientAgeYearsOnly_Description {
            get {
                return ResourceManager.GetString("CustomField_PatientAgeYearsOnly_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PatientAgeYearsOnly.
        /// </summary>
        public static string CustomField_PatientAgeYearsOnly_Name {
            get {
                return ResourceManager.GetString("CustomField_PatientAgeYearsOnly_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to
        ///Patient Gender field ($PatientGender$).
        /// </summary>
        public static string CustomField_PatientGenderDescription_Description {
            get {
                return ResourceManager.GetString("CustomField_PatientGenderDescription_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PatientGender.
        /// </summary>
        public static string CustomField_PatientGenderDescription_Name {
            get {
                return ResourceManager.GetString("CustomField_PatientGenderDescription_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to
        ///Procedure Description field ($ProcedureDescription$).
        /// </summary>
        public static string CustomField_ProcedureDescription_Description {
            get {
                return ResourceManager.GetString("CustomField_ProcedureDescription_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ProcedureDescription.
        /// </summary>
        public static string CustomField_ProcedureDescription_Name {
            get {
                return ResourceManager.GetString("CustomField_ProcedureDescription_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to
        ///Referring Physician (Long) field ($ReferringLong$).
        /// </summary>
        public static string CustomField_ReferringLong_Description {
            get {
                return ResourceManager.GetString("CustomField_ReferringLong_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ReferringLong.
        /// </summary>
        public static string CustomField_ReferringLong_Name {
            get {
                return ResourceManager.GetString("CustomField_ReferringLong_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to
        ///Referring Physician (Short) field ($ReferringShort$).
        /// </summary>
        public static string CustomField_ReferringShort_Description {
            get {
                return ResourceManager.GetString("CustomField_ReferringShort_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ReferringShort.
        /// </summary>
        public static string CustomField_ReferringShort_Name {
            get {
                return ResourceManager.GetString("CustomField_ReferringShort_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to
        ///Sedation field ($SedationField$).
        /// </summary>
        public static string CustomField_SedationField_Description {
            get {
                return ResourceManager.GetString("CustomField_SedationField_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sedation.
        /// </summary>
        public static string CustomField_SedationField_Name {
            get {
                return ResourceManager.GetString("CustomField_SedationField_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to
        ///Signs and Symptoms field ($SignsAndSymptoms$).
        /// </summary>
        public static string CustomField_SignsAndSymptoms_Description {
            get {
                return ResourceManager.GetString("CustomField_SignsAndSymptoms_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Signs and Symptoms.
        /// </summary>
        public static string CustomField_SignsAndSymptoms_Name {
            get {
                return ResourceManager.GetString("CustomField_SignsAndSymptoms_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to
        ///Technique field ($Technique$).
        /// </summary>
        public static string CustomField_Technique_Description {
            get {
                return ResourceManager.GetString("CustomField_Technique_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Technique.
        /// </summary>
        public static string CustomField_Technique_Name {
            get {
                return ResourceManager.GetString("CustomField_Technique_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to
        ///Technologist Name field ($TechnologistName$).
        /// </summary>
        public static string CustomField_TechnologistName_Description {
            get {
                return ResourceManager.GetString("CustomField_TechnologistName_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TechnologistName.
        /// </summary>
        public static string CustomField_TechnologistName_Name {
            get {
                return ResourceManager.GetString("CustomField_TechnologistName_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to
        ///Tech Notes field ($TechNotes$).
        /// </summary>
        public static string CustomField_TechNotes_Description {
            get {
                return ResourceManager.GetString("CustomField_TechNotes_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TechNotes.
        /// </summary>
        public static string CustomField_TechNotes_Name {
            get {
                return ResourceManager.GetString("CustomField_TechNotes_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to
        ///Timestamp (12-hour clock) field ($TimeStamp12$).
        /// </summary>
        public static string CustomField_TimeStamp12_Description {
            get {
                return ResourceManager.GetString("CustomField_TimeStamp12_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TimeStamp12.
        /// </summary>
        public static string CustomField_TimeStamp12_Name {
            get {
                return ResourceManager.GetString("CustomField_TimeStamp12_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to
        ///Timestamp (24-hour clock) field ($TimeStamp24$).
        /// </summary>
        public static string CustomField_TimeStamp24_Description {
            get {
                return ResourceManager.GetString("CustomField_TimeStamp24_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TimeStamp24.
        /// </summary>
        public static string CustomField_TimeStamp24_Name {
            get {
                return ResourceManager.GetString("CustomField_TimeStamp24_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to
        ///Today field ($Today$).
        /// </summary>
        public static string CustomField_Today_Description {
            get {
                return ResourceManager.GetString("CustomField_Today_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Today.
        /// </summary>
        public static string CustomField_Today_Name {
            get {
                return ResourceManager.GetString("CustomField_Today_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Custom Field.
        /// </summary>
        public static string CustomField0 {
            get {
                return ResourceManager.GetString("CustomField0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Custom Field Mappings.
        /// </summary>
        public static string CustomFieldMappings {
            get {
                return ResourceManager.GetString("CustomFieldMappings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Custom Fields.
        /// </summary>
        public static string CustomFields {
            get {
                return ResourceManager.GetString("CustomFields", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Custom Sort.
        /// </summary>
        public static string CustomSort {
            get {
                return ResourceManager.GetString("CustomSort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cut.
        /// </summary>
        public static string Cut {
            get {
                return ResourceManager.GetString("Cut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cut (Ctrl+X).
        /// </summary>
        public static string CutlparenCtrlplusXrparen {
            get {
                return ResourceManager.GetString("CutlparenCtrlplusXrparen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Daily Maximum.
        /// </summary>
        public static string DailyMaximum {
            get {
                return ResourceManager.GetString("DailyMaximum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Daily Total.
        /// </summary>
        public static string DailyTotal {
            get {
                return ResourceManager.GetString("DailyTotal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Daily Totals.
        /// </summary>
        public static string DailyTotals {
            get {
                return ResourceManager.GetString("DailyTotals", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dashboard primary color.
        /// </summary>
        public static string Dashboardprimarycolor {
            get {
                return ResourceManager.GetString("Dashboardprimarycolor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data.
        /// </summary>
        public static string Data {
            get {
                return ResourceManager.GetString("Data", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data Field.
        /// </summary>
        public static string DataField {
            get {
                return ResourceManager.GetString("DataField", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data Field.
        /// </summary>
        public static string DataField0 {
            get {
                return ResourceManager.GetString("DataField0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data Fields.
        /// </summary>
        public static string DataFields {
            get {
                return ResourceManager.GetString("DataFields", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dataset:.
        /// </summary>
        public static string Datasetcolon {
            get {
                return ResourceManager.GetString("Datasetcolon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Datasets.
        /// </summary>
        public static string Datasets {
            get {
                return ResourceManager.GetString("Datasets", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dataset Visualizer.
        /// </summary>
        public static string DatasetVisualizer {
            get {
                return ResourceManager.GetString("DatasetVisualizer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date.
        /// </summary>
        public static string Date {
            get {
                return ResourceManager.GetString("Date", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date.
        /// </summary>
        public static string Date1 {
            get {
                return ResourceManager.GetString("Date1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date not available.
        /// </summary>
        public static string DateNotAvailable {
            get {
                return ResourceManager.GetString("DateNotAvailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date of finding.
        /// </summary>
        public static string Dateoffinding {
            get {
                return ResourceManager.GetString("Dateoffinding", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date of injury.
        /// </summary>
        public static string dateofinjurylc {
            get {
                return ResourceManager.GetString("dateofinjurylc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date of Service.
        /// </summary>
        public static string DateOfService {
            get {
                return ResourceManager.GetString("DateOfService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date Performed.
        /// </summary>
        public static string DatePerformed {
            get {
                return ResourceManager.GetString("DatePerformed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date Range.
        /// </summary>
        public static string DateRange {
            get {
                return ResourceManager.GetString("DateRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date Ranges.
        /// </summary>
        public static string DateRanges {
            get {
                return ResourceManager.GetString("DateRanges", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date Ranges Cannot Overlap.
        /// </summary>
        public static string DateRangesCannotOverlap {
            get {
                return ResourceManager.GetString("DateRangesCannotOverlap", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date Read.
        /// </summary>
        public static string DateRead {
            get {
                return ResourceManager.GetString("DateRead", resourceCulture);
            }
        }
    }
}
