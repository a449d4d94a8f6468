namespace Localization {
    public partial class Lang {
        
        public static string ReportsToPeerReview {
            get {
                return ResourceManager.GetString("ReportsToPeerReview", resourceCulture);
            }
        }
        
        public static string ReportsToPeerReviewWL {
            get {
                return ResourceManager.GetString("ReportsToPeerReviewWL", resourceCulture);
            }
        }
        
        public static string ReportTemplatePath {
            get {
                return ResourceManager.GetString("ReportTemplatePath", resourceCulture);
            }
        }
        
        public static string ReportText {
            get {
                return ResourceManager.GetString("ReportText", resourceCulture);
            }
        }
        
        public static string Repost {
            get {
                return ResourceManager.GetString("Repost", resourceCulture);
            }
        }
        
        public static string RepresentativefromReferringOffice {
            get {
                return ResourceManager.GetString("RepresentativefromReferringOffice", resourceCulture);
            }
        }
        
        public static string ReprintReceipt {
            get {
                return ResourceManager.GetString("ReprintReceipt", resourceCulture);
            }
        }
        
        public static string REQ {
            get {
                return ResourceManager.GetString("REQ", resourceCulture);
            }
        }
        
        public static string ReqBy {
            get {
                return ResourceManager.GetString("ReqBy", resourceCulture);
            }
        }
        
        public static string REQcolon0N {
            get {
                return ResourceManager.GetString("REQcolon0N", resourceCulture);
            }
        }
        
        public static string ReqSource {
            get {
                return ResourceManager.GetString("ReqSource", resourceCulture);
            }
        }
        
        public static string RequestAddendum {
            get {
                return ResourceManager.GetString("RequestAddendum", resourceCulture);
            }
        }
        
        public static string RequestDate {
            get {
                return ResourceManager.GetString("RequestDate", resourceCulture);
            }
        }
        
        public static string RequestedBy {
            get {
                return ResourceManager.GetString("RequestedBy", resourceCulture);
            }
        }
        
        public static string RequestedBy1 {
            get {
                return ResourceManager.GetString("RequestedBy1", resourceCulture);
            }
        }
        
        public static string RequestedByKey {
            get {
                return ResourceManager.GetString("RequestedByKey", resourceCulture);
            }
        }
        
        public static string RequestedByType {
            get {
                return ResourceManager.GetString("RequestedByType", resourceCulture);
            }
        }
        
        public static string RequestedDate {
            get {
                return ResourceManager.GetString("RequestedDate", resourceCulture);
            }
        }
        
        public static string RequestedDocument {
            get {
                return ResourceManager.GetString("RequestedDocument", resourceCulture);
            }
        }
        
        public static string RequestedFilterbyColumncolon0InURLDataVariableDoesNotExistOnTable1 {
            get {
                return ResourceManager.GetString("RequestedFilterbyColumncolon0InURLDataVariableDoesNotExistOnTable1", resourceCulture);
            }
        }
        
        public static string RequestedProcedures {
            get {
                return ResourceManager.GetString("RequestedProcedures", resourceCulture);
            }
        }
        
        public static string RequestingPhysician {
            get {
                return ResourceManager.GetString("RequestingPhysician", resourceCulture);
            }
        }
        
        public static string Requestingsite {
            get {
                return ResourceManager.GetString("Requestingsite", resourceCulture);
            }
        }
        
        public static string RequestRADARDistributionJobStatusUpdate {
            get {
                return ResourceManager.GetString("RequestRADARDistributionJobStatusUpdate", resourceCulture);
            }
        }
        
        public static string RequestRADARStatusUpdate {
            get {
                return ResourceManager.GetString("RequestRADARStatusUpdate", resourceCulture);
            }
        }
        
        public static string RequestReceived {
            get {
                return ResourceManager.GetString("RequestReceived", resourceCulture);
            }
        }
        
        public static string RequestReminder {
            get {
                return ResourceManager.GetString("RequestReminder", resourceCulture);
            }
        }
        
        public static string Requests {
            get {
                return ResourceManager.GetString("Requests", resourceCulture);
            }
        }
        
        public static string RequestSecurePIC {
            get {
                return ResourceManager.GetString("RequestSecurePIC", resourceCulture);
            }
        }
        
        public static string Requestslparen0rparen {
            get {
                return ResourceManager.GetString("Requestslparen0rparen", resourceCulture);
            }
        }
        
        public static string RequestStatus {
            get {
                return ResourceManager.GetString("RequestStatus", resourceCulture);
            }
        }
        
        public static string Required {
            get {
                return ResourceManager.GetString("Required", resourceCulture);
            }
        }
        
        public static string RequiredField {
            get {
                return ResourceManager.GetString("RequiredField", resourceCulture);
            }
        }
        
        public static string RequiredField1 {
            get {
                return ResourceManager.GetString("RequiredField1", resourceCulture);
            }
        }
        
        public static string RequiredlparenSelectToKeepOnWLrparen {
            get {
                return ResourceManager.GetString("RequiredlparenSelectToKeepOnWLrparen", resourceCulture);
            }
        }
        
        public static string requiresrestartofeRADRIS {
            get {
                return ResourceManager.GetString("requiresrestartofeRADRIS", resourceCulture);
            }
        }
        
        public static string Reschedule {
            get {
                return ResourceManager.GetString("Reschedule", resourceCulture);
            }
        }
        
        public static string Rescheduled {
            get {
                return ResourceManager.GetString("Rescheduled", resourceCulture);
            }
        }
        
        public static string RescheduledFlag {
            get {
                return ResourceManager.GetString("RescheduledFlag", resourceCulture);
            }
        }
        
        public static string RescheduleOrder {
            get {
                return ResourceManager.GetString("RescheduleOrder", resourceCulture);
            }
        }
        
        public static string Reservation {
            get {
                return ResourceManager.GetString("Reservation", resourceCulture);
            }
        }
        
        public static string Reset {
            get {
                return ResourceManager.GetString("Reset", resourceCulture);
            }
        }
        
        public static string Reset1 {
            get {
                return ResourceManager.GetString("Reset1", resourceCulture);
            }
        }
        
        public static string ResetAll {
            get {
                return ResourceManager.GetString("ResetAll", resourceCulture);
            }
        }
        
        public static string ResetContrastTimer {
            get {
                return ResourceManager.GetString("ResetContrastTimer", resourceCulture);
            }
        }
        
        public static string ResetGroupToColor {
            get {
                return ResourceManager.GetString("ResetGroupToColor", resourceCulture);
            }
        }
        
        public static string ResetGroupToMonochrome {
            get {
                return ResourceManager.GetString("ResetGroupToMonochrome", resourceCulture);
            }
        }
        
        public static string ResetLocation {
            get {
                return ResourceManager.GetString("ResetLocation", resourceCulture);
            }
        }
        
        public static string ResetOpenSkippedRows {
            get {
                return ResourceManager.GetString("ResetOpenSkippedRows", resourceCulture);
            }
        }
        
        public static string ResetPassword {
            get {
                return ResourceManager.GetString("ResetPassword", resourceCulture);
            }
        }
        
        public static string ResetToColor {
            get {
                return ResourceManager.GetString("ResetToColor", resourceCulture);
            }
        }
        
        public static string ResetToMonochrome {
            get {
                return ResourceManager.GetString("ResetToMonochrome", resourceCulture);
            }
        }
        
        public static string ResetToRecommended {
            get {
                return ResourceManager.GetString("ResetToRecommended", resourceCulture);
            }
        }
        
        public static string ResettoSystemDefaults {
            get {
                return ResourceManager.GetString("ResettoSystemDefaults", resourceCulture);
            }
        }
        
        public static string ResetWorklistLayout {
            get {
                return ResourceManager.GetString("ResetWorklistLayout", resourceCulture);
            }
        }
        
        public static string Resolution {
            get {
                return ResourceManager.GetString("Resolution", resourceCulture);
            }
        }
        
        public static string Resolve {
            get {
                return ResourceManager.GetString("Resolve", resourceCulture);
            }
        }
        
        public static string Resolved {
            get {
                return ResourceManager.GetString("Resolved", resourceCulture);
            }
        }
        
        public static string ResolvedCorruptFields {
            get {
                return ResourceManager.GetString("ResolvedCorruptFields", resourceCulture);
            }
        }
        
        public static string ResolveProblem {
            get {
                return ResourceManager.GetString("ResolveProblem", resourceCulture);
            }
        }
        
        public static string Resource {
            get {
                return ResourceManager.GetString("Resource", resourceCulture);
            }
        }
        
        public static string Resource1 {
            get {
                return ResourceManager.GetString("Resource1", resourceCulture);
            }
        }
        
        public static string ResourceDetails {
            get {
                return ResourceManager.GetString("ResourceDetails", resourceCulture);
            }
        }
        
        public static string ResourceInformation {
            get {
                return ResourceManager.GetString("ResourceInformation", resourceCulture);
            }
        }
        
        public static string ResourceType {
            get {
                return ResourceManager.GetString("ResourceType", resourceCulture);
            }
        }
        
        public static string Respirations {
            get {
                return ResourceManager.GetString("Respirations", resourceCulture);
            }
        }
        
        public static string ResponsibleParty {
            get {
                return ResourceManager.GetString("ResponsibleParty", resourceCulture);
            }
        }
        
        public static string RestoreSaved {
            get {
                return ResourceManager.GetString("RestoreSaved", resourceCulture);
            }
        }
        
        public static string RestoreToolWindow {
            get {
                return ResourceManager.GetString("RestoreToolWindow", resourceCulture);
            }
        }
        
        public static string Restriction {
            get {
                return ResourceManager.GetString("Restriction", resourceCulture);
            }
        }
        
        public static string Restriction1 {
            get {
                return ResourceManager.GetString("Restriction1", resourceCulture);
            }
        }
        
        public static string RestrictionFor0 {
            get {
                return ResourceManager.GetString("RestrictionFor0", resourceCulture);
            }
        }
        
        public static string RestrictStudyAssignmentToReadingGroupMembers {
            get {
                return ResourceManager.GetString("RestrictStudyAssignmentToReadingGroupMembers", resourceCulture);
            }
        }
        
        public static string ResubmitDictationDraft {
            get {
                return ResourceManager.GetString("ResubmitDictationDraft", resourceCulture);
            }
        }
        
        public static string ResubmitDictationForDraft {
            get {
                return ResourceManager.GetString("ResubmitDictationForDraft", resourceCulture);
            }
        }
        
        public static string ReSubmitForImageRecognition {
            get {
                return ResourceManager.GetString("ReSubmitForImageRecognition", resourceCulture);
            }
        }
        
        public static string ResubmittingDictationForDraftCannotBeUndoneAreYouSureYouWantToContinue {
            get {
                return ResourceManager.GetString("ResubmittingDictationForDraftCannotBeUndoneAreYouSureYouWantToContinue", resourceCulture);
            }
        }
        
        public static string ResultPreview {
            get {
                return ResourceManager.GetString("ResultPreview", resourceCulture);
            }
        }
        
        public static string Results {
            get {
                return ResourceManager.GetString("Results", resourceCulture);
            }
        }
        
        public static string Results1 {
            get {
                return ResourceManager.GetString("Results1", resourceCulture);
            }
        }
        
        public static string ResultsExceedThe0RowLimit {
            get {
                return ResourceManager.GetString("ResultsExceedThe0RowLimit", resourceCulture);
            }
        }
        
        public static string Resume {
            get {
                return ResourceManager.GetString("Resume", resourceCulture);
            }
        }
        
        public static string Resumeplaybackafterrewinding {
            get {
                return ResourceManager.GetString("Resumeplaybackafterrewinding", resourceCulture);
            }
        }
        
        public static string RetrieveDocumentCache {
            get {
                return ResourceManager.GetString("RetrieveDocumentCache", resourceCulture);
            }
        }
        
        public static string Retro {
            get {
                return ResourceManager.GetString("Retro", resourceCulture);
            }
        }
        
        public static string Retry {
            get {
                return ResourceManager.GetString("Retry", resourceCulture);
            }
        }
        
        public static string RetryCountHasExceededRecommendedMaximum {
            get {
                return ResourceManager.GetString("RetryCountHasExceededRecommendedMaximum", resourceCulture);
            }
        }
        
        public static string ReturntoeRADRISafteractioniscompleted {
            get {
                return ResourceManager.GetString("ReturntoeRADRISafteractioniscompleted", resourceCulture);
            }
        }
        
        public static string ReusableFieldDoesNotExist {
            get {
                return ResourceManager.GetString("ReusableFieldDoesNotExist", resourceCulture);
            }
        }
        
        public static string ReusableFields {
            get {
                return ResourceManager.GetString("ReusableFields", resourceCulture);
            }
        }
        
        public static string ReusableFieldsDoNotExist {
            get {
                return ResourceManager.GetString("ReusableFieldsDoNotExist", resourceCulture);
            }
        }
        
        public static string RevealingAPasswordIsAnAuditedEventAndMustOnlyBeUsedWhenRequestedByTheReferringDoctorNNWouldYouLikeToProceedWithRevealingThePasswordqmark {
            get {
                return ResourceManager.GetString("RevealingAPasswordIsAnAuditedEventAndMustOnlyBeUsedWhenRequestedByTheReferringDoctorNNW" +
                        "ouldYouLikeToProceedWithRevealingThePasswordqmark", resourceCulture);
            }
        }
        
        public static string RevealPassword {
            get {
                return ResourceManager.GetString("RevealPassword", resourceCulture);
            }
        }
        
        public static string RevertToParentSecurity {
            get {
                return ResourceManager.GetString("RevertToParentSecurity", resourceCulture);
            }
        }
        
        public static string Reverttoparentsecurity1 {
            get {
                return ResourceManager.GetString("Reverttoparentsecurity1", resourceCulture);
            }
        }
        
        public static string Review {
            get {
                return ResourceManager.GetString("Review", resourceCulture);
            }
        }
        
        public static string ReviewDetails {
            get {
                return ResourceManager.GetString("ReviewDetails", resourceCulture);
            }
        }
        
        public static string Reviewed {
            get {
                return ResourceManager.GetString("Reviewed", resourceCulture);
            }
        }
        
        public static string Reviewedby {
            get {
                return ResourceManager.GetString("Reviewedby", resourceCulture);
            }
        }
        
        public static string ReviewedCount {
            get {
                return ResourceManager.GetString("ReviewedCount", resourceCulture);
            }
        }
        
        public static string Reviewer {
            get {
                return ResourceManager.GetString("Reviewer", resourceCulture);
            }
        }
        
        public static string ReviewNonSTATCases {
            get {
                return ResourceManager.GetString("ReviewNonSTATCases", resourceCulture);
            }
        }
        
        public static string ReviewNotes {
            get {
                return ResourceManager.GetString("ReviewNotes", resourceCulture);
            }
        }
        
        public static string ReviewSTATCases {
            get {
                return ResourceManager.GetString("ReviewSTATCases", resourceCulture);
            }
        }
        
        public static string Rewind {
            get {
                return ResourceManager.GetString("Rewind", resourceCulture);
            }
        }
        
        public static string Rewindfastforwardspeed {
            get {
                return ResourceManager.GetString("Rewindfastforwardspeed", resourceCulture);
            }
        }
        
        public static string Right {
            get {
                return ResourceManager.GetString("Right", resourceCulture);
            }
        }
        
        public static string Right1 {
            get {
                return ResourceManager.GetString("Right1", resourceCulture);
            }
        }
        
        public static string RightToLeft {
            get {
                return ResourceManager.GetString("RightToLeft", resourceCulture);
            }
        }
        
        public static string RiometliquidformMetformin {
            get {
                return ResourceManager.GetString("RiometliquidformMetformin", resourceCulture);
            }
        }
        
        public static string RISActions {
            get {
                return ResourceManager.GetString("RISActions", resourceCulture);
            }
        }
        
        public static string RISApplicationConfigSettingforApiUrlnotvalid {
            get {
                return ResourceManager.GetString("RISApplicationConfigSettingforApiUrlnotvalid", resourceCulture);
            }
        }
        
        public static string RISAuthenticationEnabled {
            get {
                return ResourceManager.GetString("RISAuthenticationEnabled", resourceCulture);
            }
        }
        
        public static string RIShasrecoveredthefollowingreportsEditordeletethemfromthiswindow {
            get {
                return ResourceManager.GetString("RIShasrecoveredthefollowingreportsEditordeletethemfromthiswindow", resourceCulture);
            }
        }
        
        public static string RISIsUsingALargeAmountOfMemoryConsiderRestartingRIS {
            get {
                return ResourceManager.GetString("RISIsUsingALargeAmountOfMemoryConsiderRestartingRIS", resourceCulture);
            }
        }
        
        public static string RISLocked {
            get {
                return ResourceManager.GetString("RISLocked", resourceCulture);
            }
        }
        
        public static string RISLockingIsDisabledInSSOMode {
            get {
                return ResourceManager.GetString("RISLockingIsDisabledInSSOMode", resourceCulture);
            }
        }
        
        public static string RISLoginDisabledUntilIssuesResolved {
            get {
                return ResourceManager.GetString("RISLoginDisabledUntilIssuesResolved", resourceCulture);
            }
        }
        
        public static string RISoutputpath {
            get {
                return ResourceManager.GetString("RISoutputpath", resourceCulture);
            }
        }
        
        public static string RISoutputpathvalueisnotavalidpathperiodUsingthedefaultpathforthissessioncolonbackslashnleftcurly0rightcurly {
            get {
                return ResourceManager.GetString("RISoutputpathvalueisnotavalidpathperiodUsingthedefaultpathforthissessioncolonbackslashn" +
                        "leftcurly0rightcurly", resourceCulture);
            }
        }
        
        public static string RISSearchResults {
            get {
                return ResourceManager.GetString("RISSearchResults", resourceCulture);
            }
        }
        
        public static string RISSearchResultslsqbrkt0rsqbrkt {
            get {
                return ResourceManager.GetString("RISSearchResultslsqbrkt0rsqbrkt", resourceCulture);
            }
        }
        
        public static string RISUpdaterEncounteredProblems {
            get {
                return ResourceManager.GetString("RISUpdaterEncounteredProblems", resourceCulture);
            }
        }
        
        public static string Role {
            get {
                return ResourceManager.GetString("Role", resourceCulture);
            }
        }
        
        public static string Room {
            get {
                return ResourceManager.GetString("Room", resourceCulture);
            }
        }
        
        public static string Room0IsClosedBetween12 {
            get {
                return ResourceManager.GetString("Room0IsClosedBetween12", resourceCulture);
            }
        }
        
        public static string Room1 {
            get {
                return ResourceManager.GetString("Room1", resourceCulture);
            }
        }
        
        public static string Room2 {
            get {
                return ResourceManager.GetString("Room2", resourceCulture);
            }
        }
        
        public static string Room3 {
            get {
                return ResourceManager.GetString("Room3", resourceCulture);
            }
        }
        
        public static string RoomIsNotAvailable {
            get {
                return ResourceManager.GetString("RoomIsNotAvailable", resourceCulture);
            }
        }
        
        public static string RoomName {
            get {
                return ResourceManager.GetString("RoomName", resourceCulture);
            }
        }
        
        public static string Rooms {
            get {
                return ResourceManager.GetString("Rooms", resourceCulture);
            }
        }
        
        public static string RotateLeft {
            get {
                return ResourceManager.GetString("RotateLeft", resourceCulture);
            }
        }
        
        public static string RotateRight {
            get {
                return ResourceManager.GetString("RotateRight", resourceCulture);
            }
        }
        
        public static string Route {
            get {
                return ResourceManager.GetString("Route", resourceCulture);
            }
        }
        
        public static string Routine {
            get {
                return ResourceManager.GetString("Routine", resourceCulture);
            }
        }
        
        public static string RowErrorIn0 {
            get {
                return ResourceManager.GetString("RowErrorIn0", resourceCulture);
            }
        }
        
        public static string RowErrorInGrid {
            get {
                return ResourceManager.GetString("RowErrorInGrid", resourceCulture);
            }
        }
        
        public static string RRis {
            get {
                return ResourceManager.GetString("RRis", resourceCulture);
            }
        }
        
        public static string RubbingAlcohol {
            get {
                return ResourceManager.GetString("RubbingAlcohol", resourceCulture);
            }
        }
        
        public static string RuleAppliesTo {
            get {
                return ResourceManager.GetString("RuleAppliesTo", resourceCulture);
            }
        }
        
        public static string RuleDescription {
            get {
                return ResourceManager.GetString("RuleDescription", resourceCulture);
            }
        }
        
        public static string RuleFormatIsValid {
            get {
                return ResourceManager.GetString("RuleFormatIsValid", resourceCulture);
            }
        }
        
        public static string RuleLevel {
            get {
                return ResourceManager.GetString("RuleLevel", resourceCulture);
            }
        }
        
        public static string RuleName {
            get {
                return ResourceManager.GetString("RuleName", resourceCulture);
            }
        }
        
        public static string RuleProperties {
            get {
                return ResourceManager.GetString("RuleProperties", resourceCulture);
            }
        }
        
        public static string Rules {
            get {
                return ResourceManager.GetString("Rules", resourceCulture);
            }
        }
        
        public static string Rules1 {
            get {
                return ResourceManager.GetString("Rules1", resourceCulture);
            }
        }
        
        public static string RulesFor0 {
            get {
                return ResourceManager.GetString("RulesFor0", resourceCulture);
            }
        }
        
        public static string Rx {
            get {
                return ResourceManager.GetString("Rx", resourceCulture);
            }
        }
        
        public static string S {
            get {
                return ResourceManager.GetString("S", resourceCulture);
            }
        }
        
        public static string Sameasabove {
            get {
                return ResourceManager.GetString("Sameasabove", resourceCulture);
            }
        }
        
        public static string SameasPatient {
            get {
                return ResourceManager.GetString("SameasPatient", resourceCulture);
            }
        }
        
        public static string Saturday {
            get {
                return ResourceManager.GetString("Saturday", resourceCulture);
            }
        }
        
        public static string Save {
            get {
                return ResourceManager.GetString("Save", resourceCulture);
            }
        }
        
        public static string SaveAndClose {
            get {
                return ResourceManager.GetString("SaveAndClose", resourceCulture);
            }
        }
        
        public static string SaveAndContinue {
            get {
                return ResourceManager.GetString("SaveAndContinue", resourceCulture);
            }
        }
        
        public static string SaveANewAppointmentBookView {
            get {
                return ResourceManager.GetString("SaveANewAppointmentBookView", resourceCulture);
            }
        }
        
        public static string SaveANewExamSearchView {
            get {
                return ResourceManager.GetString("SaveANewExamSearchView", resourceCulture);
            }
        }
        
        public static string SaveANewWorklistView {
            get {
                return ResourceManager.GetString("SaveANewWorklistView", resourceCulture);
            }
        }
        
        public static string Saveas {
            get {
                return ResourceManager.GetString("Saveas", resourceCulture);
            }
        }
        
        public static string Saveasdefaultsupervisingradiologist {
            get {
                return ResourceManager.GetString("Saveasdefaultsupervisingradiologist", resourceCulture);
            }
        }
        
        public static string SaveAsOrder {
            get {
                return ResourceManager.GetString("SaveAsOrder", resourceCulture);
            }
        }
        
        public static string SaveAsReusableField {
            get {
                return ResourceManager.GetString("SaveAsReusableField", resourceCulture);
            }
        }
        
        public static string SaveAttachment {
            get {
                return ResourceManager.GetString("SaveAttachment", resourceCulture);
            }
        }
        
        public static string Saved {
            get {
                return ResourceManager.GetString("Saved", resourceCulture);
            }
        }
        
        public static string SavedFields {
            get {
                return ResourceManager.GetString("SavedFields", resourceCulture);
            }
        }
        
        public static string SaveError {
            get {
                return ResourceManager.GetString("SaveError", resourceCulture);
            }
        }
        
        public static string SaveFailed {
            get {
                return ResourceManager.GetString("SaveFailed", resourceCulture);
            }
        }
        
        public static string SaveFiltersAndLayout {
            get {
                return ResourceManager.GetString("SaveFiltersAndLayout", resourceCulture);
            }
        }
        
        public static string Savefor {
            get {
                return ResourceManager.GetString("Savefor", resourceCulture);
            }
        }
        
        public static string SaveImage {
            get {
                return ResourceManager.GetString("SaveImage", resourceCulture);
            }
        }
        
        public static string SaveNotesOnly {
            get {
                return ResourceManager.GetString("SaveNotesOnly", resourceCulture);
            }
        }
        
        public static string SavePersonalLayout {
            get {
                return ResourceManager.GetString("SavePersonalLayout", resourceCulture);
            }
        }
        
        public static string SaveQRDACategory1File {
            get {
                return ResourceManager.GetString("SaveQRDACategory1File", resourceCulture);
            }
        }
        
        public static string SaveRAWXML {
            get {
                return ResourceManager.GetString("SaveRAWXML", resourceCulture);
            }
        }
        
        public static string SaveShapes {
            get {
                return ResourceManager.GetString("SaveShapes", resourceCulture);
            }
        }
        
        public static string Savetodatabase {
            get {
                return ResourceManager.GetString("Savetodatabase", resourceCulture);
            }
        }
        
        public static string SaveToProject {
            get {
                return ResourceManager.GetString("SaveToProject", resourceCulture);
            }
        }
        
        public static string Scan {
            get {
                return ResourceManager.GetString("Scan", resourceCulture);
            }
        }
        
        public static string Scan1 {
            get {
                return ResourceManager.GetString("Scan1", resourceCulture);
            }
        }
        
        public static string ScanAgain {
            get {
                return ResourceManager.GetString("ScanAgain", resourceCulture);
            }
        }
        
        public static string ScanDate {
            get {
                return ResourceManager.GetString("ScanDate", resourceCulture);
            }
        }
        
        public static string ScanDocument {
            get {
                return ResourceManager.GetString("ScanDocument", resourceCulture);
            }
        }
        
        public static string ScanDocumentNotes {
            get {
                return ResourceManager.GetString("ScanDocumentNotes", resourceCulture);
            }
        }
        
        public static string ScanDocuments {
            get {
                return ResourceManager.GetString("ScanDocuments", resourceCulture);
            }
        }
        
        public static string ScanID {
            get {
                return ResourceManager.GetString("ScanID", resourceCulture);
            }
        }
        
        public static string Scanner {
            get {
                return ResourceManager.GetString("Scanner", resourceCulture);
            }
        }
        
        public static string ScannerIsInUse {
            get {
                return ResourceManager.GetString("ScannerIsInUse", resourceCulture);
            }
        }
        
        public static string ScannerMustBeSpecified {
            get {
                return ResourceManager.GetString("ScannerMustBeSpecified", resourceCulture);
            }
        }
        
        public static string Scannermustbespecified1 {
            get {
                return ResourceManager.GetString("Scannermustbespecified1", resourceCulture);
            }
        }
        
        public static string Scanners {
            get {
                return ResourceManager.GetString("Scanners", resourceCulture);
            }
        }
        
        public static string Scanners1 {
            get {
                return ResourceManager.GetString("Scanners1", resourceCulture);
            }
        }
        
        public static string ScannerTuning {
            get {
                return ResourceManager.GetString("ScannerTuning", resourceCulture);
            }
        }
        
        public static string ScannerTuning1 {
            get {
                return ResourceManager.GetString("ScannerTuning1", resourceCulture);
            }
        }
        
        public static string Scanning {
            get {
                return ResourceManager.GetString("Scanning", resourceCulture);
            }
        }
        
        public static string ScanningFailedDueToAnErrorReportedByTheScanner {
            get {
                return ResourceManager.GetString("ScanningFailedDueToAnErrorReportedByTheScanner", resourceCulture);
            }
        }
        
        public static string ScanningfailedduetoanerrorreportedbythescannerperiodbackslashnbackslashnPleasecorrectthescannererrorandtryagainperiod {
            get {
                return ResourceManager.GetString("ScanningfailedduetoanerrorreportedbythescannerperiodbackslashnbackslashnPleasecorrectt" +
                        "hescannererrorandtryagainperiod", resourceCulture);
            }
        }
        
        public static string ScanningInProgress {
            get {
                return ResourceManager.GetString("ScanningInProgress", resourceCulture);
            }
        }
        
        public static string Scanninginprogresspleasewaitperiod {
            get {
                return ResourceManager.GetString("Scanninginprogresspleasewaitperiod", resourceCulture);
            }
        }
        
        public static string ScanningIsInProgress {
            get {
                return ResourceManager.GetString("ScanningIsInProgress", resourceCulture);
            }
        }
        
        public static string ScanPhotoID {
            get {
                return ResourceManager.GetString("ScanPhotoID", resourceCulture);
            }
        }
        
        public static string Scansubfolders {
            get {
                return ResourceManager.GetString("Scansubfolders", resourceCulture);
            }
        }
        
        public static string Scar {
            get {
                return ResourceManager.GetString("Scar", resourceCulture);
            }
        }
        
        public static string Schedule {
            get {
                return ResourceManager.GetString("Schedule", resourceCulture);
            }
        }
        
        public static string Scheduled {
            get {
                return ResourceManager.GetString("Scheduled", resourceCulture);
            }
        }
        
        public static string Scheduled1 {
            get {
                return ResourceManager.GetString("Scheduled1", resourceCulture);
            }
        }
        
        public static string ScheduledBiopsyDate {
            get {
                return ResourceManager.GetString("ScheduledBiopsyDate", resourceCulture);
            }
        }
        
        public static string ScheduledBiopsyProcedures {
            get {
                return ResourceManager.GetString("ScheduledBiopsyProcedures", resourceCulture);
            }
        }
        
        public static string ScheduledBreastStudyDate {
            get {
                return ResourceManager.GetString("ScheduledBreastStudyDate", resourceCulture);
            }
        }
        
        public static string ScheduledBreastStudyProcedures {
            get {
                return ResourceManager.GetString("ScheduledBreastStudyProcedures", resourceCulture);
            }
        }
        
        public static string Scheduledby {
            get {
                return ResourceManager.GetString("Scheduledby", resourceCulture);
            }
        }
        
        public static string ScheduledBySystem {
            get {
                return ResourceManager.GetString("ScheduledBySystem", resourceCulture);
            }
        }
        
        public static string ScheduledByUserID_GTLT {
            get {
                return ResourceManager.GetString("ScheduledByUserID_GTLT", resourceCulture);
            }
        }
        
        public static string ScheduledDate {
            get {
                return ResourceManager.GetString("ScheduledDate", resourceCulture);
            }
        }
        
        public static string ScheduledDatecolon0 {
            get {
                return ResourceManager.GetString("ScheduledDatecolon0", resourceCulture);
            }
        }
        
        public static string Scheduledstartdate {
            get {
                return ResourceManager.GetString("Scheduledstartdate", resourceCulture);
            }
        }
        
        public static string ScheduledStartDate1 {
            get {
                return ResourceManager.GetString("ScheduledStartDate1", resourceCulture);
            }
        }
        
        public static string Scheduledtime {
            get {
                return ResourceManager.GetString("Scheduledtime", resourceCulture);
            }
        }
        
        public static string ScheduledUserid {
            get {
                return ResourceManager.GetString("ScheduledUserid", resourceCulture);
            }
        }
        
        public static string ScheduleFrom {
            get {
                return ResourceManager.GetString("ScheduleFrom", resourceCulture);
            }
        }
        
        public static string ScheduleGroup {
            get {
                return ResourceManager.GetString("ScheduleGroup", resourceCulture);
            }
        }
        
        public static string ScheduleGroup1 {
            get {
                return ResourceManager.GetString("ScheduleGroup1", resourceCulture);
            }
        }
        
        public static string ScheduleGroups {
            get {
                return ResourceManager.GetString("ScheduleGroups", resourceCulture);
            }
        }
        
        public static string ScheduleLater {
            get {
                return ResourceManager.GetString("ScheduleLater", resourceCulture);
            }
        }
        
        public static string ScheduleNow {
            get {
                return ResourceManager.GetString("ScheduleNow", resourceCulture);
            }
        }
        
        public static string ScheduleOrder {
            get {
                return ResourceManager.GetString("ScheduleOrder", resourceCulture);
            }
        }
        
        public static string Scheduler {
            get {
                return ResourceManager.GetString("Scheduler", resourceCulture);
            }
        }
        
        public static string ScheduleSummary {
            get {
                return ResourceManager.GetString("ScheduleSummary", resourceCulture);
            }
        }
        
        public static string Scheduling {
            get {
                return ResourceManager.GetString("Scheduling", resourceCulture);
            }
        }
        
        public static string SchedulingFeaturesAreNotAvailableBecauseYourUserAccountDoesNotHaveAScheduleGroup {
            get {
                return ResourceManager.GetString("SchedulingFeaturesAreNotAvailableBecauseYourUserAccountDoesNotHaveAScheduleGroup", resourceCulture);
            }
        }
        
        public static string SchedulingFeaturesAreNotAvailableBecauseYourUserAccountDoesNotHaveAScheduleGroupNNpleaseContactYourRISAdministrator {
            get {
                return ResourceManager.GetString("SchedulingFeaturesAreNotAvailableBecauseYourUserAccountDoesNotHaveAScheduleGroupNNplease" +
                        "ContactYourRISAdministrator", resourceCulture);
            }
        }
    }
}
