namespace Localization {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Lang {
        
        /// <summary>
        ///   Looks up a localized string similar to Determines what action will be performed by default on button click for the Suspend button when commming from the All Dictated worklist..
        /// </summary>
        public static string DeterminesWhatActionWillBePerformByDefaultOnButtonClickForTheSuspendButtonWhenCommingFromTheAllDictatedWorklist {
            get {
                return ResourceManager.GetString("DeterminesWhatActionWillBePerformByDefaultOnButtonClickForTheSuspendButtonWhenCommingFromTheAllDictatedWorklist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Determines what action will be performed by default on button click for the Suspend button when commming from the All Pending Dictation worklist..
        /// </summary>
        public static string DeterminesWhatActionWillBePerformByDefaultOnButtonClickForTheSuspendButtonWhenCommingFromTheAllPendingDictationWorklist {
            get {
                return ResourceManager.GetString("DeterminesWhatActionWillBePerformByDefaultOnButtonClickForTheSuspendButtonWhenCommingFromTheAllPendingDictationWorklist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Determines what action will be performed by default on button click for the Suspend button when commming from the All Pending Qa worklist..
        /// </summary>
        public static string DeterminesWhatActionWillBePerformByDefaultOnButtonClickForTheSuspendButtonWhenCommingFromTheAllPendingQaWorklist {
            get {
                return ResourceManager.GetString("DeterminesWhatActionWillBePerformByDefaultOnButtonClickForTheSuspendButtonWhenCommingFromTheAllPendingQaWorklist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Determines what action will be performed by default on button click for the Suspend button when commming from the All Pending Qa Worklist worklist..
        /// </summary>
        public static string DeterminesWhatActionWillBePerformByDefaultOnButtonClickForTheSuspendButtonWhenCommingFromTheAllPendingQaWorklistWorklist {
            get {
                return ResourceManager.GetString("DeterminesWhatActionWillBePerformByDefaultOnButtonClickForTheSuspendButtonWhenCommingFromTheAllPendingQaWorklistWorklist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Determines what action will be performed by default on button click for the Suspend button when commming from the All Pending Review worklist..
        /// </summary>
        public static string DeterminesWhatActionWillBePerformByDefaultOnButtonClickForTheSuspendButtonWhenCommingFromTheAllPendingReviewWorklist {
            get {
                return ResourceManager.GetString("DeterminesWhatActionWillBePerformByDefaultOnButtonClickForTheSuspendButtonWhenCommingFromTheAllPendingReviewWorklist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Determines what action will be performed by default on button click for the Suspend button when commming from the All Pending Signature worklist..
        /// </summary>
        public static string DeterminesWhatActionWillBePerformByDefaultOnButtonClickForTheSuspendButtonWhenCommingFromTheAllPendingSignatureWorklist {
            get {
                return ResourceManager.GetString("DeterminesWhatActionWillBePerformByDefaultOnButtonClickForTheSuspendButtonWhenCommingFromTheAllPendingSignatureWorklist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Determines what action will be performed by default on button click for the Suspend button when commming from the All Problem worklist..
        /// </summary>
        public static string DeterminesWhatActionWillBePerformByDefaultOnButtonClickForTheSuspendButtonWhenCommingFromTheAllProblemWorklist {
            get {
                return ResourceManager.GetString("DeterminesWhatActionWillBePerformByDefaultOnButtonClickForTheSuspendButtonWhenCommingFromTheAllProblemWorklist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Determines what action will be performed by default on button click for the Suspend button when commming from the All Problem Worklist worklist..
        /// </summary>
        public static string DeterminesWhatActionWillBePerformByDefaultOnButtonClickForTheSuspendButtonWhenCommingFromTheAllProblemWorklistWorklist {
            get {
                return ResourceManager.GetString("DeterminesWhatActionWillBePerformByDefaultOnButtonClickForTheSuspendButtonWhenCommingFromTheAllProblemWorklistWorklist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Determines what action will be performed by default on button click for the Suspend button when commming from the All Report Drafted worklist..
        /// </summary>
        public static string DeterminesWhatActionWillBePerformByDefaultOnButtonClickForTheSuspendButtonWhenCommingFromTheAllReportDraftedWorklist {
            get {
                return ResourceManager.GetString("DeterminesWhatActionWillBePerformByDefaultOnButtonClickForTheSuspendButtonWhenCommingFromTheAllReportDraftedWorklist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Determines what action will be performed by default on button click for the Suspend button when commming from the All Signed By Date worklist..
        /// </summary>
        public static string DeterminesWhatActionWillBePerformByDefaultOnButtonClickForTheSuspendButtonWhenCommingFromTheAllSignedByDateWorklist {
            get {
                return ResourceManager.GetString("DeterminesWhatActionWillBePerformByDefaultOnButtonClickForTheSuspendButtonWhenCommingFromTheAllSignedByDateWorklist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Determines what action will be performed by default on button click for the Suspend button when commming from the All Signed Pending Release worklist..
        /// </summary>
        public static string DeterminesWhatActionWillBePerformByDefaultOnButtonClickForTheSuspendButtonWhenCommingFromTheAllSignedPendingReleaseWorklist {
            get {
                return ResourceManager.GetString("DeterminesWhatActionWillBePerformByDefaultOnButtonClickForTheSuspendButtonWhenCommingFromTheAllSignedPendingReleaseWorklist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Determines what action will be performed by default on button click for the Suspend button when commming from the All Suspended worklist..
        /// </summary>
        public static string DeterminesWhatActionWillBePerformByDefaultOnButtonClickForTheSuspendButtonWhenCommingFromTheAllSuspendedWorklist {
            get {
                return ResourceManager.GetString("DeterminesWhatActionWillBePerformByDefaultOnButtonClickForTheSuspendButtonWhenCommingFromTheAllSuspendedWorklist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Determines what action will be performed by default on button click for the Suspend button when commming from the Dictated By Date worklist..
        /// </summary>
        public static string DeterminesWhatActionWillBePerformByDefaultOnButtonClickForTheSuspendButtonWhenCommingFromTheDictatedByDateWorklist {
            get {
                return ResourceManager.GetString("DeterminesWhatActionWillBePerformByDefaultOnButtonClickForTheSuspendButtonWhenCommingFromTheDictatedByDateWorklist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Determines what action will be performed by default on button click for the Suspend button when commming from the Patient Mode worklist..
        /// </summary>
        public static string DeterminesWhatActionWillBePerformByDefaultOnButtonClickForTheSuspendButtonWhenCommingFromThePatientModeWorklist {
            get {
                return ResourceManager.GetString("DeterminesWhatActionWillBePerformByDefaultOnButtonClickForTheSuspendButtonWhenCommingFromThePatientModeWorklist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Determines what action will be performed by default on button click for the Suspend button when commming from the Pending Dictation worklist..
        /// </summary>
        public static string DeterminesWhatActionWillBePerformByDefaultOnButtonClickForTheSuspendButtonWhenCommingFromThePendingDictationWorklist {
            get {
                return ResourceManager.GetString("DeterminesWhatActionWillBePerformByDefaultOnButtonClickForTheSuspendButtonWhenCommingFromThePendingDictationWorklist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Determines what action will be performed by default on button click for the Suspend button when commming from the Pending Edit worklist..
        /// </summary>
        public static string DeterminesWhatActionWillBePerformByDefaultOnButtonClickForTheSuspendButtonWhenCommingFromThePendingEditWorklist {
            get {
                return ResourceManager.GetString("DeterminesWhatActionWillBePerformByDefaultOnButtonClickForTheSuspendButtonWhenCommingFromThePendingEditWorklist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Determines what action will be performed by default on button click for the Suspend button when commming from the Pending Review worklist..
        /// </summary>
        public static string DeterminesWhatActionWillBePerformByDefaultOnButtonClickForTheSuspendButtonWhenCommingFromThePendingReviewWorklist {
            get {
                return ResourceManager.GetString("DeterminesWhatActionWillBePerformByDefaultOnButtonClickForTheSuspendButtonWhenCommingFromThePendingReviewWorklist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Determines what action will be performed by default on button click for the Suspend button when commming from the Pending Signature worklist..
        /// </summary>
        public static string DeterminesWhatActionWillBePerformByDefaultOnButtonClickForTheSuspendButtonWhenCommingFromThePendingSignatureWorklist {
            get {
                return ResourceManager.GetString("DeterminesWhatActionWillBePerformByDefaultOnButtonClickForTheSuspendButtonWhenCommingFromThePendingSignatureWorklist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Determines what action will be performed by default on button click for the Suspend button when commming from the Report Drafted worklist..
        /// </summary>
        public static string DeterminesWhatActionWillBePerformByDefaultOnButtonClickForTheSuspendButtonWhenCommingFromTheReportDraftedWorklist {
            get {
                return ResourceManager.GetString("DeterminesWhatActionWillBePerformByDefaultOnButtonClickForTheSuspendButtonWhenCommingFromTheReportDraftedWorklist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Determines what action will be performed by default on button click for the Suspend button when commming from the Signed Pending Release worklist..
        /// </summary>
        public static string DeterminesWhatActionWillBePerformByDefaultOnButtonClickForTheSuspendButtonWhenCommingFromTheSignedPendingReleaseWorklist {
            get {
                return ResourceManager.GetString("DeterminesWhatActionWillBePerformByDefaultOnButtonClickForTheSuspendButtonWhenCommingFromTheSignedPendingReleaseWorklist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Determines what action will be performed by default on button click for the Suspend button when commming from the Suspended worklist..
        /// </summary>
        public static string DeterminesWhatActionWillBePerformByDefaultOnButtonClickForTheSuspendButtonWhenCommingFromTheSuspendedWorklist {
            get {
                return ResourceManager.GetString("DeterminesWhatActionWillBePerformByDefaultOnButtonClickForTheSuspendButtonWhenCommingFromTheSuspendedWorklist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Determines what confidence level is required in order to issue a speech command..
        /// </summary>
        public static string DeterminesWhatConfidenceLevelIsRequiredInOrderToIssueASpeechCommand {
            get {
                return ResourceManager.GetString("DeterminesWhatConfidenceLevelIsRequiredInOrderToIssueASpeechCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Determines when the notification for Pending Signature will be raised, 20 would result in a message every 20 records added, 0 is off..
        /// </summary>
        public static string DeterminesWhenTheNotificationForPendingSignatureWillBeRaised20WouldResultInAMessageEvery20RecordsAdded0IsOff {
            get {
                return ResourceManager.GetString("DeterminesWhenTheNotificationForPendingSignatureWillBeRaised20WouldResultInAMessageEvery20RecordsAdded0IsOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Determines whether double-click will be used to maximize the attachments window for the RAD..
        /// </summary>
        public static string DeterminesWhetherDoubleClickWillBeUsedToMaximizeTheAttachmentsWindowForTheRAD {
            get {
                return ResourceManager.GetString("DeterminesWhetherDoubleClickWillBeUsedToMaximizeTheAttachmentsWindowForTheRAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Determines whether, R.I.S. should display a warning in the status bar when a certain memory threshold is reached..
        /// </summary>
        public static string DeterminesWhetherRISShouldDisplayAWarningInTheStatusBarWhenACertainMemoryThresholdIsReached {
            get {
                return ResourceManager.GetString("DeterminesWhetherRISShouldDisplayAWarningInTheStatusBarWhenACertainMemoryThresholdIsReached", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Determines whether, R.I.S. should visually enhance with a green background the Sign button..
        /// </summary>
        public static string DeterminesWhetherRISShouldVisuallyEnhanceShowWithAGreenBackgroundTheSignButton {
            get {
                return ResourceManager.GetString("DeterminesWhetherRISShouldVisuallyEnhanceShowWithAGreenBackgroundTheSignButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Determines whether to use the original chair selector or the customizable Management Report version..
        /// </summary>
        public static string DeterminesWhetherToUseTheOriginalChairSelectorOrTheCustomizableManagementReportVersion {
            get {
                return ResourceManager.GetString("DeterminesWhetherToUseTheOriginalChairSelectorOrTheCustomizableManagementReportVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Determines which reorting solution is integrated for the current user..
        /// </summary>
        public static string DeterminesWhichReortingSolutionIsIntegratedForTheCurrentUser {
            get {
                return ResourceManager.GetString("DeterminesWhichReortingSolutionIsIntegratedForTheCurrentUser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Device.
        /// </summary>
        public static string Device {
            get {
                return ResourceManager.GetString("Device", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Device availability.
        /// </summary>
        public static string DeviceAvailability {
            get {
                return ResourceManager.GetString("DeviceAvailability", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Device description:.
        /// </summary>
        public static string DeviceDescriptioncolon {
            get {
                return ResourceManager.GetString("DeviceDescriptioncolon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Device {0} details.
        /// </summary>
        public static string DeviceDetails {
            get {
                return ResourceManager.GetString("DeviceDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Device details.
        /// </summary>
        public static string DeviceDetails1 {
            get {
                return ResourceManager.GetString("DeviceDetails1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HCTP:.
        /// </summary>
        public static string DeviceHCTPcolon {
            get {
                return ResourceManager.GetString("DeviceHCTPcolon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Device Id:.
        /// </summary>
        public static string DeviceIdcolon {
            get {
                return ResourceManager.GetString("DeviceIdcolon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Device identifiers.
        /// </summary>
        public static string DeviceIdentifiers {
            get {
                return ResourceManager.GetString("DeviceIdentifiers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Device identifier issuing agency:.
        /// </summary>
        public static string DeviceIdIssuingAgencycolon1 {
            get {
                return ResourceManager.GetString("DeviceIdIssuingAgencycolon1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Device Id type:.
        /// </summary>
        public static string DeviceIdTypecolon {
            get {
                return ResourceManager.GetString("DeviceIdTypecolon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Device info.
        /// </summary>
        public static string DeviceInfo {
            get {
                return ResourceManager.GetString("DeviceInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Acc No:.
        /// </summary>
        public static string dgStudies {
            get {
                return ResourceManager.GetString("dgStudies", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DI.
        /// </summary>
        public static string Di {
            get {
                return ResourceManager.GetString("Di", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Diabetes.
        /// </summary>
        public static string Diabetes {
            get {
                return ResourceManager.GetString("Diabetes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Diabetes (Type 1).
        /// </summary>
        public static string DiabeteslparenType1rparen {
            get {
                return ResourceManager.GetString("DiabeteslparenType1rparen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Diabetes (Type 2).
        /// </summary>
        public static string DiabeteslparenType2rparen {
            get {
                return ResourceManager.GetString("DiabeteslparenType2rparen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Diagnostic indications.
        /// </summary>
        public static string DiagnosticIndications {
            get {
                return ResourceManager.GetString("DiagnosticIndications", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Diagnostic report.
        /// </summary>
        public static string DiagnosticReport {
            get {
                return ResourceManager.GetString("DiagnosticReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Diagrams.
        /// </summary>
        public static string Diagrams {
            get {
                return ResourceManager.GetString("Diagrams", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dictate.
        /// </summary>
        public static string Dictate {
            get {
                return ResourceManager.GetString("Dictate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dictated.
        /// </summary>
        public static string Dictated {
            get {
                return ResourceManager.GetString("Dictated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dictated0Signed1.
        /// </summary>
        public static string Dictated0Signed1 {
            get {
                return ResourceManager.GetString("Dictated0Signed1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dictated:.
        /// </summary>
        public static string Dictated1 {
            get {
                return ResourceManager.GetString("Dictated1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dictated by.
        /// </summary>
        public static string DictatedBy {
            get {
                return ResourceManager.GetString("DictatedBy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dictated by date.
        /// </summary>
        public static string DictatedByDate {
            get {
                return ResourceManager.GetString("DictatedByDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dictated by radiologist (0) ?.
        /// </summary>
        public static string DictatedByRadiologist {
            get {
                return ResourceManager.GetString("DictatedByRadiologist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dictated by userid.
        /// </summary>
        public static string DictatedByUserid {
            get {
                return ResourceManager.GetString("DictatedByUserid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dictated:{0}.
        /// </summary>
        public static string DictatedcolonT0 {
            get {
                return ResourceManager.GetString("DictatedcolonT0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dictated date.
        /// </summary>
        public static string DictatedDate {
            get {
                return ResourceManager.GetString("DictatedDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dictated Date.
        /// </summary>
        public static string DictatedDate1 {
            get {
                return ResourceManager.GetString("DictatedDate1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dictating.
        /// </summary>
        public static string Dictating {
            get {
                return ResourceManager.GetString("Dictating", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dictating:.
        /// </summary>
        public static string Dictating1 {
            get {
                return ResourceManager.GetString("Dictating1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dictating radiologist.
        /// </summary>
        public static string DictatingRad {
            get {
                return ResourceManager.GetString("DictatingRad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dictating radiologist.
        /// </summary>
        public static string Dictatingradiologist {
            get {
                return ResourceManager.GetString("Dictatingradiologist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dictation.
        /// </summary>
        public static string Dictation {
            get {
                return ResourceManager.GetString("Dictation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dictation control.
        /// </summary>
        public static string DictationControl {
            get {
                return ResourceManager.GetString("DictationControl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cannot initialize dictation control, as it is already initialized in another instance of the application..
        /// </summary>
        public static string DictationControlAlreadyOpen {
            get {
                return ResourceManager.GetString("DictationControlAlreadyOpen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dictation enabled.
        /// </summary>
        public static string DictationEnabled {
            get {
                return ResourceManager.GetString("DictationEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel Dictation.
        /// </summary>
        public static string DictationEvent_CancelDictation_Name {
            get {
                return ResourceManager.GetString("DictationEvent_CancelDictation_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cap That.
        /// </summary>
        public static string DictationEvent_CapThat_Name {
            get {
                return ResourceManager.GetString("DictationEvent_CapThat_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Critical Result.
        /// </summary>
        public static string DictationEvent_CriticalResult_Name {
            get {
                return ResourceManager.GetString("DictationEvent_CriticalResult_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Decrease Playback Speed.
        /// </summary>
        public static string DictationEvent_DecreasePlaybackSpeed_Name {
            get {
                return ResourceManager.GetString("DictationEvent_DecreasePlaybackSpeed_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete Field.
        /// </summary>
        public static string DictationEvent_DeleteField_Name {
            get {
                return ResourceManager.GetString("DictationEvent_DeleteField_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete Field and Move Next.
        /// </summary>
        public static string DictationEvent_DeleteFieldAndMoveNext_Name {
            get {
                return ResourceManager.GetString("DictationEvent_DeleteFieldAndMoveNext_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete Word Left Of Cursor.
        /// </summary>
        public static string DictationEvent_DeleteWordLeftOfCursor_Name {
            get {
                return ResourceManager.GetString("DictationEvent_DeleteWordLeftOfCursor_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fast Forward.
        /// </summary>
        public static string DictationEvent_FastForward_Name {
            get {
                return ResourceManager.GetString("DictationEvent_FastForward_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Increase Playback Speed.
        /// </summary>
        public static string DictationEvent_IncreasePlaybackSpeed_Name {
            get {
                return ResourceManager.GetString("DictationEvent_IncreasePlaybackSpeed_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert Overwrite.
        /// </summary>
        public static string DictationEvent_InsertOverwrite_Name {
            get {
                return ResourceManager.GetString("DictationEvent_InsertOverwrite_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Next Field.
        /// </summary>
        public static string DictationEvent_NextField_Name {
            get {
                return ResourceManager.GetString("DictationEvent_NextField_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Next Section.
        /// </summary>
        public static string DictationEvent_NextSection_Name {
            get {
                return ResourceManager.GetString("DictationEvent_NextSection_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Next Section or Field.
        /// </summary>
        public static string DictationEvent_NextSectionOrField_Name {
            get {
                return ResourceManager.GetString("DictationEvent_NextSectionOrField_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Normal Report.
        /// </summary>
        public static string DictationEvent_NormalReport_Name {
            get {
                return ResourceManager.GetString("DictationEvent_NormalReport_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nothing.
        /// </summary>
        public static string DictationEvent_Nothing_Name {
            get {
                return ResourceManager.GetString("DictationEvent_Nothing_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Play.
        /// </summary>
        public static string DictationEvent_Play_Name {
            get {
                return ResourceManager.GetString("DictationEvent_Play_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Play Toggle.
        /// </summary>
        public static string DictationEvent_PlayToggle_Name {
            get {
                return ResourceManager.GetString("DictationEvent_PlayToggle_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Previous Field.
        /// </summary>
        public static string DictationEvent_PreviousField_Name {
            get {
                return ResourceManager.GetString("DictationEvent_PreviousField_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Previous Section.
        /// </summary>
        public static string DictationEvent_PreviousSection_Name {
            get {
                return ResourceManager.GetString("DictationEvent_PreviousSection_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Previous Section or Field.
        /// </summary>
        public static string DictationEvent_PreviousSectionOrField_Name {
            get {
                return ResourceManager.GetString("DictationEvent_PreviousSectionOrField_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Record.
        /// </summary>
        public static string DictationEvent_Record_Name {
            get {
                return ResourceManager.GetString("DictationEvent_Record_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Record Commands Only.
        /// </summary>
        public static string DictationEvent_RecordCommandsOnly_Name {
            get {
                return ResourceManager.GetString("DictationEvent_RecordCommandsOnly_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Record Commands Only Toggle.
        /// </summary>
        public static string DictationEvent_RecordCommandsOnlyToggle_Name {
            get {
                return ResourceManager.GetString("DictationEvent_RecordCommandsOnlyToggle_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Record Toggle.
        /// </summary>
        public static string DictationEvent_RecordToggle_Name {
            get {
                return ResourceManager.GetString("DictationEvent_RecordToggle_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Redo.
        /// </summary>
        public static string DictationEvent_Redo_Name {
            get {
                return ResourceManager.GetString("DictationEvent_Redo_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rewind.
        /// </summary>
        public static string DictationEvent_Rewind_Name {
            get {
                return ResourceManager.GetString("DictationEvent_Rewind_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sign Dictation.
        /// </summary>
        public static string DictationEvent_SignDictation_Name {
            get {
                return ResourceManager.GetString("DictationEvent_SignDictation_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set STAT Urgency.
        /// </summary>
        public static string DictationEvent_STAT_Name {
            get {
                return ResourceManager.GetString("DictationEvent_STAT_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Submit Audio.
        /// </summary>
        public static string DictationEvent_SubmitAudio_Name {
            get {
                return ResourceManager.GetString("DictationEvent_SubmitAudio_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Suspend Dictation.
        /// </summary>
        public static string DictationEvent_SuspendDictation_Name {
            get {
                return ResourceManager.GetString("DictationEvent_SuspendDictation_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Undo.
        /// </summary>
        public static string DictationEvent_Undo_Name {
            get {
                return ResourceManager.GetString("DictationEvent_Undo_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dictation length.
        /// </summary>
        public static string Dictationlength {
            get {
                return ResourceManager.GetString("Dictationlength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dictation rowguid.
        /// </summary>
        public static string Dictationrowguid {
            get {
                return ResourceManager.GetString("Dictationrowguid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dictionary.
        /// </summary>
        public static string Dictionary {
            get {
                return ResourceManager.GetString("Dictionary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dictated by userid.
        /// </summary>
        public static string DictUserid {
            get {
                return ResourceManager.GetString("DictUserid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Did you mean to create a WPR-000 Case?.
        /// </summary>
        public static string DidYouMeanToCreateAWPR000Case {
            get {
                return ResourceManager.GetString("DidYouMeanToCreateAWPR000Case", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Did you provide the information to the patient?.
        /// </summary>
        public static string DidYouProvideTheInformationToThePatient {
            get {
                return ResourceManager.GetString("DidYouProvideTheInformationToThePatient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Differentiation.
        /// </summary>
        public static string Differentiation {
            get {
                return ResourceManager.GetString("Differentiation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Digital.
        /// </summary>
        public static string Digital {
            get {
                return ResourceManager.GetString("Digital", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Digital form.
        /// </summary>
        public static string DigitalForm {
            get {
                return ResourceManager.GetString("DigitalForm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Answers.
        /// </summary>
        public static string DigitalFormAnswers {
            get {
                return ResourceManager.GetString("DigitalFormAnswers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Answer example.
        /// </summary>
        public static string DigitalFormAnswers1 {
            get {
                return ResourceManager.GetString("DigitalFormAnswers1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Digital Forms.
        /// </summary>
        public static string DigitalForms {
            get {
                return ResourceManager.GetString("DigitalForms", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Direct address.
        /// </summary>
        public static string Directaddress {
            get {
                return ResourceManager.GetString("Directaddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Direct Assist.
        /// </summary>
        public static string DirectAssist {
            get {
                return ResourceManager.GetString("DirectAssist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Direct Message.
        /// </summary>
        public static string DirectMessage {
            get {
                return ResourceManager.GetString("DirectMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Direct message.
        /// </summary>
        public static string DirectMessage1 {
            get {
                return ResourceManager.GetString("DirectMessage1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Direct Message Address.
        /// </summary>
        public static string DirectMessageAddress {
            get {
                return ResourceManager.GetString("DirectMessageAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Direct Referral.
        /// </summary>
        public static string DirectReferral {
            get {
                return ResourceManager.GetString("DirectReferral", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Direct referral.
        /// </summary>
        public static string Directreferral1 {
            get {
                return ResourceManager.GetString("Directreferral1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Direct referral program.
        /// </summary>
        public static string Directreferralprogram {
            get {
                return ResourceManager.GetString("Directreferralprogram", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Disable automatic formatting.
        /// </summary>
        public static string DisableAutomaticFormatting {
            get {
                return ResourceManager.GetString("DisableAutomaticFormatting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Disable BI-RADS Controls.
        /// </summary>
        public static string DisableBI_RADSControls {
            get {
                return ResourceManager.GetString("DisableBI_RADSControls", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Disable report delivery for this address.
        /// </summary>
        public static string Disablereportdeliveryforthisaddress {
            get {
                return ResourceManager.GetString("Disablereportdeliveryforthisaddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Disable Worklist Tracing.
        /// </summary>
        public static string DisableWorklistTracing {
            get {
                return ResourceManager.GetString("DisableWorklistTracing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Discard.
        /// </summary>
        public static string Discard {
            get {
                return ResourceManager.GetString("Discard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Discarded.
        /// </summary>
        public static string Discarded {
            get {
                return ResourceManager.GetString("Discarded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Discontinued.
        /// </summary>
        public static string Discontinued {
            get {
                return ResourceManager.GetString("Discontinued", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Discontinue reason.
        /// </summary>
        public static string Discontinuereason {
            get {
                return ResourceManager.GetString("Discontinuereason", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Discontinue reason.
        /// </summary>
        public static string discontinuereasonlc {
            get {
                return ResourceManager.GetString("discontinuereasonlc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Discordant.
        /// </summary>
        public static string Discordant {
            get {
                return ResourceManager.GetString("Discordant", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Disc producer.
        /// </summary>
        public static string DiscProducer {
            get {
                return ResourceManager.GetString("DiscProducer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Disc Producer 0.
        /// </summary>
        public static string DiscProducer0 {
            get {
                return ResourceManager.GetString("DiscProducer0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Disc Producer (0) ?.
        /// </summary>
        public static string DiscProducerlparen0rparen1 {
            get {
                return ResourceManager.GetString("DiscProducerlparen0rparen1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Disc Producer path.
        /// </summary>
        public static string DiscproducerPath {
            get {
                return ResourceManager.GetString("DiscproducerPath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Disc Producer share location.
        /// </summary>
        public static string DiscProducerShareLocation {
            get {
                return ResourceManager.GetString("DiscProducerShareLocation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Discrepancy in interpretation not ordinarily expected to be made, (understandable miss).
        /// </summary>
        public static string DiscrepancyInInterpretationNotOrdinarilyExpectedToBeMadeUnderstandableMiss {
            get {
                return ResourceManager.GetString("DiscrepancyInInterpretationNotOrdinarilyExpectedToBeMadeUnderstandableMiss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Discrepancy in interpretation should be made almost every time, (misinterpretation of findings).
        /// </summary>
        public static string DiscrepancyInInterpretationShouldBeMadeAlmostEveryTimeMisinterpretationOfFindings {
            get {
                return ResourceManager.GetString("DiscrepancyInInterpretationShouldBeMadeAlmostEveryTimeMisinterpretationOfFindings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Discrepancy in interpretation should be made most of the time.
        /// </summary>
        public static string DiscrepancyInInterpretationShouldBeMadeMostOfTime {
            get {
                return ResourceManager.GetString("DiscrepancyInInterpretationShouldBeMadeMostOfTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display all studies.
        /// </summary>
        public static string Displayallstudies {
            get {
                return ResourceManager.GetString("Displayallstudies", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display at a fixed location.
        /// </summary>
        public static string Displayatafixedlocation {
            get {
                return ResourceManager.GetString("Displayatafixedlocation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display at fixed location.
        /// </summary>
        public static string DisplayAtFixedLocation {
            get {
                return ResourceManager.GetString("DisplayAtFixedLocation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display criteria.
        /// </summary>
        public static string DisplayCriteria {
            get {
                return ResourceManager.GetString("DisplayCriteria", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display duration in miliseconds.
        /// </summary>
        public static string Displaydurationinmiliseconds {
            get {
                return ResourceManager.GetString("Displaydurationinmiliseconds", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display inactive procedures.
        /// </summary>
        public static string Displayinactiveprocedures {
            get {
                return ResourceManager.GetString("Displayinactiveprocedures", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Displaying from noon on {0} to noon on {1}.
        /// </summary>
        public static string DisplayingFromNoonOn0ToNoonOn1 {
            get {
                return ResourceManager.GetString("DisplayingFromNoonOn0ToNoonOn1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Displaying from the start of {0} to the end of {1}.
        /// </summary>
        public static string DisplayingFromTheStartOf0ToTheEndOf1 {
            get {
                return ResourceManager.GetString("DisplayingFromTheStartOf0ToTheEndOf1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display method.
        /// </summary>
        public static string DisplayMethod {
            get {
                return ResourceManager.GetString("DisplayMethod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display near the mouse cursor.
        /// </summary>
        public static string Displaynearthemousecursor {
            get {
                return ResourceManager.GetString("Displaynearthemousecursor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display notifications for a minimum of.
        /// </summary>
        public static string DisplayNotificationsForAMinimumOf {
            get {
                return ResourceManager.GetString("DisplayNotificationsForAMinimumOf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display attachments linked to current selection.
        /// </summary>
        public static string DisplayNuggetLinkedToSelection {
            get {
                return ResourceManager.GetString("DisplayNuggetLinkedToSelection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display Order.
        /// </summary>
        public static string DisplayOrder {
            get {
                return ResourceManager.GetString("DisplayOrder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display org selection popup.
        /// </summary>
        public static string DisplayOrgPopup {
            get {
                return ResourceManager.GetString("DisplayOrgPopup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display text.
        /// </summary>
        public static string DisplayText {
            get {
                return ResourceManager.GetString("DisplayText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display usage.
        /// </summary>
        public static string DisplayUsage {
            get {
                return ResourceManager.GetString("DisplayUsage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Distribute.
        /// </summary>
        public static string Distribute {
            get {
                return ResourceManager.GetString("Distribute", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Distribution history.
        /// </summary>
        public static string DistributionHistory {
            get {
                return ResourceManager.GetString("DistributionHistory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Distribution History By Date.
        /// </summary>
        public static string DistributionHistoryByDateWL {
            get {
                return ResourceManager.GetString("DistributionHistoryByDateWL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Distribution History Summary.
        /// </summary>
        public static string DistributionWL {
            get {
                return ResourceManager.GetString("DistributionWL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Divide.
        /// </summary>
        public static string Divide {
            get {
                return ResourceManager.GetString("Divide", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;div style=&quot;color:#ff0000;&quot;&gt;You are scheduling across sites. Please ensure this is appropriate.&lt;/div&gt;.
        /// </summary>
        public static string DivStyleColorcolonFf0000semicolonYouAreSchedulingAcrossSitesPleaseEnsureThisIsAppropriatefwdslashDiv {
            get {
                return ResourceManager.GetString("DivStyleColorcolonFf0000semicolonYouAreSchedulingAcrossSitesPleaseEnsureThisIsAppropri" +
                        "atefwdslashDiv", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Instructions for Use.
        /// </summary>
        public static string DlgInstructions {
            get {
                return ResourceManager.GetString("DlgInstructions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Meaningful Use Updated: September 2011.
        /// </summary>
        public static string DlgMeaningfulUse {
            get {
                return ResourceManager.GetString("DlgMeaningfulUse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DOB.
        /// </summary>
        public static string DOB {
            get {
                return ResourceManager.GetString("DOB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to -DOB &gt; &lt;= &gt;.
        /// </summary>
        public static string DOB_GTLT {
            get {
                return ResourceManager.GetString("DOB_GTLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DOB&gt;.
        /// </summary>
        public static string DOB1 {
            get {
                return ResourceManager.GetString("DOB1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DOB:{0}.
        /// </summary>
        public static string DOBcolonT0 {
            get {
                return ResourceManager.GetString("DOBcolonT0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dockable.
        /// </summary>
        public static string Dockable {
            get {
                return ResourceManager.GetString("Dockable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Docked.
        /// </summary>
        public static string Docked {
            get {
                return ResourceManager.GetString("Docked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Doctor.
        /// </summary>
        public static string Doctor {
            get {
                return ResourceManager.GetString("Doctor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document Association Type.
        /// </summary>
        public static string DocumentAssociationType {
            get {
                return ResourceManager.GetString("DocumentAssociationType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Documentation.
        /// </summary>
        public static string Documentation {
            get {
                return ResourceManager.GetString("Documentation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document Model Converter.
        /// </summary>
        public static string DocumentModelConverter {
            get {
                return ResourceManager.GetString("DocumentModelConverter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document Model does not exist. Please logout and log back in to make sure you have the latest data..
        /// </summary>
        public static string DocumentModelDoesNotExistPleaseLogOutOfJalrevelRisAndLogBackInToMakeSureYouHaveTheLatestData {
            get {
                return ResourceManager.GetString("DocumentModelDoesNotExistPleaseLogOutOfJalrevelRisAndLogBackInToMakeSureYouHaveTheLatestData" +
                        "", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document Model does not exist. Please logout of R.I.S. and log back in to make sure you have the latest data..
        /// </summary>
        public static string DocumentModelDoesNotExistPleaseLogOutOfJalrevelRisAndLogBackInToMakeSureYouHaveTheLatestData1 {
            get {
                return ResourceManager.GetString("DocumentModelDoesNotExistPleaseLogOutOfJalrevelRisAndLogBackInToMakeSureYouHaveTheLatestData" +
                        "1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document Model Info.
        /// </summary>
        public static string DocumentModelInfo {
            get {
                return ResourceManager.GetString("DocumentModelInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document Model Info.
        /// </summary>
        public static string DocumentModelInfo1 {
            get {
                return ResourceManager.GetString("DocumentModelInfo1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document model information.
        /// </summary>
        public static string DocumentModelInformation {
            get {
                return ResourceManager.GetString("DocumentModelInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document Model not found..
        /// </summary>
        public static string DocumentModelNotFound {
            get {
                return ResourceManager.GetString("DocumentModelNotFound", resourceCulture);
            }
        }
    }
}
