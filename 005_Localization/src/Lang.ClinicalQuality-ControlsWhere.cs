namespace Localization {
    public partial class Lang {
        
        /// <summary>
        ///   Looks up a localized string similar to Clinical Quality Measures (CQM).
        /// </summary>
        public static string ClinicalQualityMeasuresCQM {
            get {
                return ResourceManager.GetString("ClinicalQualityMeasuresCQM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clinical task.
        /// </summary>
        public static string ClinicalTask {
            get {
                return ResourceManager.GetString("ClinicalTask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clinical task.
        /// </summary>
        public static string ClinicalTask1 {
            get {
                return ResourceManager.GetString("ClinicalTask1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Clinical tasks.
        /// </summary>
        public static string ClinicalTasks {
            get {
                return ResourceManager.GetString("ClinicalTasks", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Clinical task date.
        /// </summary>
        public static string ClinicalTaskWL {
            get {
                return ResourceManager.GetString("ClinicalTaskWL", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Clone.
        /// </summary>
        public static string Clone {
            get {
                return ResourceManager.GetString("Clone", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Clone and Save as Reusable Field.
        /// </summary>
        public static string CloneAndSaveAsReusableField {
            get {
                return ResourceManager.GetString("CloneAndSaveAsReusableField", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Clone Group.
        /// </summary>
        public static string CloneGroup {
            get {
                return ResourceManager.GetString("CloneGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Clone Settings.
        /// </summary>
        public static string CloneSettings {
            get {
                return ResourceManager.GetString("CloneSettings", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Clone Skill Set.
        /// </summary>
        public static string CloneSkillSet {
            get {
                return ResourceManager.GetString("CloneSkillSet", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Clone this Field.
        /// </summary>
        public static string CloneThisField {
            get {
                return ResourceManager.GetString("CloneThisField", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Close.
        /// </summary>
        public static string Close {
            get {
                return ResourceManager.GetString("Close", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Close.
        /// </summary>
        public static string Close1 {
            get {
                return ResourceManager.GetString("Close1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Close All.
        /// </summary>
        public static string CloseAll {
            get {
                return ResourceManager.GetString("CloseAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Close All But This.
        /// </summary>
        public static string CloseAllButThis {
            get {
                return ResourceManager.GetString("CloseAllButThis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Closed.
        /// </summary>
        public static string Closed {
            get {
                return ResourceManager.GetString("Closed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Closed: 0 of 0.
        /// </summary>
        public static string Closed0of0 {
            get {
                return ResourceManager.GetString("Closed0of0", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Closed.
        /// </summary>
        public static string Closed1 {
            get {
                return ResourceManager.GetString("Closed1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Close Document.
        /// </summary>
        public static string CloseDocument {
            get {
                return ResourceManager.GetString("CloseDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Close(KR).
        /// </summary>
        public static string CloselparenKrparen {
            get {
                return ResourceManager.GetString("CloselparenKrparen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Close Page.
        /// </summary>
        public static string ClosePage {
            get {
                return ResourceManager.GetString("ClosePage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Close RIS.
        /// </summary>
        public static string CloseRIS {
            get {
                return ResourceManager.GetString("CloseRIS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Close Selected Page.
        /// </summary>
        public static string CloseSelectedPage {
            get {
                return ResourceManager.GetString("CloseSelectedPage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Closest to ZIP.
        /// </summary>
        public static string ClosestToZip {
            get {
                return ResourceManager.GetString("ClosestToZip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Close Window.
        /// </summary>
        public static string CloseWindow {
            get {
                return ResourceManager.GetString("CloseWindow", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Close window?.
        /// </summary>
        public static string CloseWindow1 {
            get {
                return ResourceManager.GetString("CloseWindow1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Close Without Saving.
        /// </summary>
        public static string CloseWithoutSaving {
            get {
                return ResourceManager.GetString("CloseWithoutSaving", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Closure for ({0}).
        /// </summary>
        public static string ClosureFor0 {
            get {
                return ResourceManager.GetString("ClosureFor0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CM/LC.
        /// </summary>
        public static string cmlc {
            get {
                return ResourceManager.GetString("cmlc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Code.
        /// </summary>
        public static string Code {
            get {
                return ResourceManager.GetString("Code", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Code:.
        /// </summary>
        public static string Code1 {
            get {
                return ResourceManager.GetString("Code1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Codes.
        /// </summary>
        public static string Codes {
            get {
                return ResourceManager.GetString("Codes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Coding Date.
        /// </summary>
        public static string CodingDate {
            get {
                return ResourceManager.GetString("CodingDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Coding Notes.
        /// </summary>
        public static string CodingNotes {
            get {
                return ResourceManager.GetString("CodingNotes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Coding Status.
        /// </summary>
        public static string CodingStatus {
            get {
                return ResourceManager.GetString("CodingStatus", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Co-Insurance.
        /// </summary>
        public static string CoInsurance {
            get {
                return ResourceManager.GetString("CoInsurance", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Coinsurance %:.
        /// </summary>
        public static string Coinsurance1 {
            get {
                return ResourceManager.GetString("Coinsurance1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Coinsurance Portion:.
        /// </summary>
        public static string Coinsuranceportion {
            get {
                return ResourceManager.GetString("Coinsuranceportion", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Col/Chair.
        /// </summary>
        public static string ColChair {
            get {
                return ResourceManager.GetString("ColChair", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Col./Lt..
        /// </summary>
        public static string colLaterality {
            get {
                return ResourceManager.GetString("colLaterality", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Collect Copay First.
        /// </summary>
        public static string CollectCopayFirst {
            get {
                return ResourceManager.GetString("CollectCopayFirst", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Collect Deductible First.
        /// </summary>
        public static string CollectDeductibleFirst {
            get {
                return ResourceManager.GetString("CollectDeductibleFirst", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Attachments.
        /// </summary>
        public static string colonAttachedDocuments {
            get {
                return ResourceManager.GetString("colonAttachedDocuments", resourceCulture);
            }
        }

        public static string Color {
            get {
                return ResourceManager.GetString("Color", resourceCulture);
            }
        }

        public static string ColorForTheTextLocationMarkerWeDrawOntopOfTheReportAreaWhenPerformingInteractiveDictations {
            get {
                return ResourceManager.GetString("ColorForTheTextLocationMarkerWeDrawOntopOfTheReportAreaWhenPerformingInteractiveDictations", resourceCulture);
            }
        }

        public static string ColorOfAnInvalidSecitonHeader {
            get {
                return ResourceManager.GetString("ColorOfAnInvalidSecitonHeader", resourceCulture);
            }
        }

        public static string ColorOfAValidSecitonHeader {
            get {
                return ResourceManager.GetString("ColorOfAValidSecitonHeader", resourceCulture);
            }
        }

        public static string ColorOfBackgroundForSections {
            get {
                return ResourceManager.GetString("ColorOfBackgroundForSections", resourceCulture);
            }
        }

        public static string ColorOfEditorBackground {
            get {
                return ResourceManager.GetString("ColorOfEditorBackground", resourceCulture);
            }
        }

        public static string ColorOfFieldBackgrounds {
            get {
                return ResourceManager.GetString("ColorOfFieldBackgrounds", resourceCulture);
            }
        }

        public static string ColorOfFontForSections {
            get {
                return ResourceManager.GetString("ColorOfFontForSections", resourceCulture);
            }
        }

        public static string ColorOfFontForTextInTheReport {
            get {
                return ResourceManager.GetString("ColorOfFontForTextInTheReport", resourceCulture);
            }
        }

        public static string ColorOfPlaybackHighlighter {
            get {
                return ResourceManager.GetString("ColorOfPlaybackHighlighter", resourceCulture);
            }
        }

        public static string ColorOfTextEnteredByRadiologists {
            get {
                return ResourceManager.GetString("ColorOfTextEnteredByRadiologists", resourceCulture);
            }
        }

        public static string ColorOfTheBackgroundOfTheReportingSignButton {
            get {
                return ResourceManager.GetString("ColorOfTheBackgroundOfTheReportingSignButton", resourceCulture);
            }
        }

        public static string ColorOfTheFontOfTheReportingSignButton {
            get {
                return ResourceManager.GetString("ColorOfTheFontOfTheReportingSignButton", resourceCulture);
            }
        }

        public static string ColorOfTheHiddenTextAreasInTheReports {
            get {
                return ResourceManager.GetString("ColorOfTheHiddenTextAreasInTheReports", resourceCulture);
            }
        }

        public static string ColorOfTheInteractiveDictationTextAreasInTheReports {
            get {
                return ResourceManager.GetString("ColorOfTheInteractiveDictationTextAreasInTheReports", resourceCulture);
            }
        }

        public static string ColorOfTheMacroTextWhenInsertingMacros {
            get {
                return ResourceManager.GetString("ColorOfTheMacroTextWhenInsertingMacros", resourceCulture);
            }
        }

        public static string ColorOfTheTemplateTextWhenInsertingTemplates {
            get {
                return ResourceManager.GetString("ColorOfTheTemplateTextWhenInsertingTemplates", resourceCulture);
            }
        }

        public static string ColorOfTheTextModifiedByEditorAreasInTheReports {
            get {
                return ResourceManager.GetString("ColorOfTheTextModifiedByEditorAreasInTheReports", resourceCulture);
            }
        }

        public static string ColorOfTheTextModifiedByQualityAssurancePersonnelAreasInTheReports {
            get {
                return ResourceManager.GetString("ColorOfTheTextModifiedByQualityAssurancePersonnelAreasInTheReports", resourceCulture);
            }
        }

        public static string ColorOfTheVoicePopupMsgBackground {
            get {
                return ResourceManager.GetString("ColorOfTheVoicePopupMsgBackground", resourceCulture);
            }
        }

        public static string ColorOfTheVoicePopupMsgBorder {
            get {
                return ResourceManager.GetString("ColorOfTheVoicePopupMsgBorder", resourceCulture);
            }
        }

        public static string ColorOfTheVoicePopupMsgFontColor {
            get {
                return ResourceManager.GetString("ColorOfTheVoicePopupMsgFontColor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Colour.
        /// </summary>
        public static string Colour {
            get {
                return ResourceManager.GetString("Colour", resourceCulture);
            }
        }

        public static string ColSignedBy {
            get {
                return ResourceManager.GetString("ColSignedBy", resourceCulture);
            }
        }

        public static string ColSignedBy2 {
            get {
                return ResourceManager.GetString("ColSignedBy2", resourceCulture);
            }
        }

        public static string ColumnChooser {
            get {
                return ResourceManager.GetString("ColumnChooser", resourceCulture);
            }
        }

        public static string Columncolon {
            get {
                return ResourceManager.GetString("Columncolon", resourceCulture);
            }
        }

        public static string Columns {
            get {
                return ResourceManager.GetString("Columns", resourceCulture);
            }
        }

        public static string Commands {
            get {
                return ResourceManager.GetString("Commands", resourceCulture);
            }
        }

        public static string CommandsEnabled {
            get {
                return ResourceManager.GetString("CommandsEnabled", resourceCulture);
            }
        }

        public static string CommandSensitivity {
            get {
                return ResourceManager.GetString("CommandSensitivity", resourceCulture);
            }
        }

        public static string CommandThreshold {
            get {
                return ResourceManager.GetString("CommandThreshold", resourceCulture);
            }
        }

        public static string Commandthreshold1 {
            get {
                return ResourceManager.GetString("Commandthreshold1", resourceCulture);
            }
        }

        public static string CommaSeparatedListOfCheckboxNamesThatWillBeSelectedByDefaultInTheCloningUsersFeature {
            get {
                return ResourceManager.GetString("CommaSeparatedListOfCheckboxNamesThatWillBeSelectedByDefaultInTheCloningUsersFeature", resourceCulture);
            }
        }

        public static string CommaSeparatedListOfScanDocumentTypeCodesInTheOrderTheUserWouldLikeThemToLoad {
            get {
                return ResourceManager.GetString("CommaSeparatedListOfScanDocumentTypeCodesInTheOrderTheUserWouldLikeThemToLoad", resourceCulture);
            }
        }

        public static string Comment {
            get {
                return ResourceManager.GetString("Comment", resourceCulture);
            }
        }

        public static string Comment1 {
            get {
                return ResourceManager.GetString("Comment1", resourceCulture);
            }
        }

        public static string Comments {
            get {
                return ResourceManager.GetString("Comments", resourceCulture);
            }
        }

        public static string Comments_GTLT {
            get {
                return ResourceManager.GetString("Comments_GTLT", resourceCulture);
            }
        }

        public static string Comments1 {
            get {
                return ResourceManager.GetString("Comments1", resourceCulture);
            }
        }

        public static string Commonforbothroles {
            get {
                return ResourceManager.GetString("Commonforbothroles", resourceCulture);
            }
        }

        public static string CompanyNamecolon {
            get {
                return ResourceManager.GetString("CompanyNamecolon", resourceCulture);
            }
        }

        public static string Compare {
            get {
                return ResourceManager.GetString("Compare", resourceCulture);
            }
        }

        public static string Compared {
            get {
                return ResourceManager.GetString("Compared", resourceCulture);
            }
        }

        public static string Complete {
            get {
                return ResourceManager.GetString("Complete", resourceCulture);
            }
        }

        public static string CompleteAndClose {
            get {
                return ResourceManager.GetString("CompleteAndClose", resourceCulture);
            }
        }

        public static string CompleteAndContinuelparenSrparen {
            get {
                return ResourceManager.GetString("CompleteAndContinuelparenSrparen", resourceCulture);
            }
        }

        public static string Completed {
            get {
                return ResourceManager.GetString("Completed", resourceCulture);
            }
        }

        public static string CompletedBy {
            get {
                return ResourceManager.GetString("CompletedBy", resourceCulture);
            }
        }

        public static string CompletedByUserID_GTLT {
            get {
                return ResourceManager.GetString("CompletedByUserID_GTLT", resourceCulture);
            }
        }

        public static string Completedcolon0Of1 {
            get {
                return ResourceManager.GetString("Completedcolon0Of1", resourceCulture);
            }
        }

        public static string CompletedDate {
            get {
                return ResourceManager.GetString("CompletedDate", resourceCulture);
            }
        }

        public static string CompletedIsInvalidBecauseThereAreNoResults {
            get {
                return ResourceManager.GetString("CompletedIsInvalidBecauseThereAreNoResults", resourceCulture);
            }
        }

        public static string Completedtime {
            get {
                return ResourceManager.GetString("Completedtime", resourceCulture);
            }
        }

        public static string CompletelparenSrparen {
            get {
                return ResourceManager.GetString("CompletelparenSrparen", resourceCulture);
            }
        }

        public static string CompletingThisExamWillMoveTheStatusToExamDoneTechOnly {
            get {
                return ResourceManager.GetString("CompletingThisExamWillMoveTheStatusToExamDoneTechOnly", resourceCulture);
            }
        }

        public static string ComplexScenarioSeeOverrideScreenForMoreDetails {
            get {
                return ResourceManager.GetString("ComplexScenarioSeeOverrideScreenForMoreDetails", resourceCulture);
            }
        }

        public static string Complications {
            get {
                return ResourceManager.GetString("Complications", resourceCulture);
            }
        }

        public static string CompressedlparenJPEG2000rparen {
            get {
                return ResourceManager.GetString("CompressedlparenJPEG2000rparen", resourceCulture);
            }
        }

        public static string CompressedlparenJPEGrparen {
            get {
                return ResourceManager.GetString("CompressedlparenJPEGrparen", resourceCulture);
            }
        }

        public static string Compression {
            get {
                return ResourceManager.GetString("Compression", resourceCulture);
            }
        }

        public static string CompressionPreference {
            get {
                return ResourceManager.GetString("CompressionPreference", resourceCulture);
            }
        }

        public static string Concordance {
            get {
                return ResourceManager.GetString("Concordance", resourceCulture);
            }
        }

        public static string Concordant {
            get {
                return ResourceManager.GetString("Concordant", resourceCulture);
            }
        }

        public static string ConcurWithInterpretation {
            get {
                return ResourceManager.GetString("ConcurWithInterpretation", resourceCulture);
            }
        }

        public static string Condition {
            get {
                return ResourceManager.GetString("Condition", resourceCulture);
            }
        }

        public static string ConditionalApply {
            get {
                return ResourceManager.GetString("ConditionalApply", resourceCulture);
            }
        }

        public static string ConditionalCancel {
            get {
                return ResourceManager.GetString("ConditionalCancel", resourceCulture);
            }
        }

        public static string ConditionalCondition {
            get {
                return ResourceManager.GetString("ConditionalCondition", resourceCulture);
            }
        }

        public static string ConditionalExpression {
            get {
                return ResourceManager.GetString("ConditionalExpression", resourceCulture);
            }
        }

        public static string ConditionalFormat {
            get {
                return ResourceManager.GetString("ConditionalFormat", resourceCulture);
            }
        }

        public static string ConditionalFormatting {
            get {
                return ResourceManager.GetString("ConditionalFormatting", resourceCulture);
            }
        }

        public static string ConditionalFormattingRulesManager {
            get {
                return ResourceManager.GetString("ConditionalFormattingRulesManager", resourceCulture);
            }
        }

        public static string ConditionalOK {
            get {
                return ResourceManager.GetString("ConditionalOK", resourceCulture);
            }
        }

        public static string ConditionalRemove {
            get {
                return ResourceManager.GetString("ConditionalRemove", resourceCulture);
            }
        }

        public static string ConditionalTabs {
            get {
                return ResourceManager.GetString("ConditionalTabs", resourceCulture);
            }
        }

        public static string ConditionalValues {
            get {
                return ResourceManager.GetString("ConditionalValues", resourceCulture);
            }
        }

        public static string Conditionrelatedto {
            get {
                return ResourceManager.GetString("Conditionrelatedto", resourceCulture);
            }
        }

        public static string Conditions {
            get {
                return ResourceManager.GetString("Conditions", resourceCulture);
            }
        }

        public static string Confidence {
            get {
                return ResourceManager.GetString("Confidence", resourceCulture);
            }
        }

        public static string ConfigurationDoesNotSpecifyUpdateArchiveLocation {
            get {
                return ResourceManager.GetString("ConfigurationDoesNotSpecifyUpdateArchiveLocation", resourceCulture);
            }
        }

        public static string ConfigurationDoesNotSpecifyUpdateArchiveServer {
            get {
                return ResourceManager.GetString("ConfigurationDoesNotSpecifyUpdateArchiveServer", resourceCulture);
            }
        }

        public static string ConfigurationDoesNotSpecifyUpdateConfigurationLocation {
            get {
                return ResourceManager.GetString("ConfigurationDoesNotSpecifyUpdateConfigurationLocation", resourceCulture);
            }
        }

        public static string ConfigurationError {
            get {
                return ResourceManager.GetString("ConfigurationError", resourceCulture);
            }
        }

        public static string ConfigurationIsMissingDocumentTypesFor {
            get {
                return ResourceManager.GetString("ConfigurationIsMissingDocumentTypesFor", resourceCulture);
            }
        }

        public static string ConfinedSpace {
            get {
                return ResourceManager.GetString("ConfinedSpace", resourceCulture);
            }
        }

        public static string ConfinedSpaceBrk {
            get {
                return ResourceManager.GetString("ConfinedSpaceBrk", resourceCulture);
            }
        }

        public static string Confirm {
            get {
                return ResourceManager.GetString("Confirm", resourceCulture);
            }
        }

        public static string Confirmation {
            get {
                return ResourceManager.GetString("Confirmation", resourceCulture);
            }
        }

        public static string Confirmation1 {
            get {
                return ResourceManager.GetString("Confirmation1", resourceCulture);
            }
        }

        public static string ConfirmationNumberNotFoundcolon0 {
            get {
                return ResourceManager.GetString("ConfirmationNumberNotFoundcolon0", resourceCulture);
            }
        }

        public static string ConfirmationReceived {
            get {
                return ResourceManager.GetString("ConfirmationReceived", resourceCulture);
            }
        }

        public static string ConfirmationRequired {
            get {
                return ResourceManager.GetString("ConfirmationRequired", resourceCulture);
            }
        }

        public static string ConfirmationStatus {
            get {
                return ResourceManager.GetString("ConfirmationStatus", resourceCulture);
            }
        }

        public static string ConfirmationWL {
            get {
                return ResourceManager.GetString("ConfirmationWL", resourceCulture);
            }
        }

        public static string ConfirmDeletion {
            get {
                return ResourceManager.GetString("ConfirmDeletion", resourceCulture);
            }
        }

        public static string Confirmed {
            get {
                return ResourceManager.GetString("Confirmed", resourceCulture);
            }
        }

        public static string ConfirmedDate {
            get {
                return ResourceManager.GetString("ConfirmedDate", resourceCulture);
            }
        }

        public static string ConfirmedRadiologist {
            get {
                return ResourceManager.GetString("ConfirmedRadiologist", resourceCulture);
            }
        }

        public static string ConfirmNewPassword {
            get {
                return ResourceManager.GetString("ConfirmNewPassword", resourceCulture);
            }
        }

        public static string ConfirmPregnancyStatus {
            get {
                return ResourceManager.GetString("ConfirmPregnancyStatus", resourceCulture);
            }
        }

        public static string ConfirmRemove {
            get {
                return ResourceManager.GetString("ConfirmRemove", resourceCulture);
            }
        }

        public static string Connectedcolon {
            get {
                return ResourceManager.GetString("Connectedcolon", resourceCulture);
            }
        }

        public static string ConnectionToCSHCouldNotBeCreated {
            get {
                return ResourceManager.GetString("ConnectionToCSHCouldNotBeCreated", resourceCulture);
            }
        }

        public static string ConnectionToHologicCouldNotBeCreated {
            get {
                return ResourceManager.GetString("ConnectionToHologicCouldNotBeCreated", resourceCulture);
            }
        }

        public static string ConnectionToNudgeFailed {
            get {
                return ResourceManager.GetString("ConnectionToNudgeFailed", resourceCulture);
            }
        }

        public static string ConnectPortal {
            get {
                return ResourceManager.GetString("ConnectPortal", resourceCulture);
            }
        }

        public static string ConsiderSelectingAnotherRoom {
            get {
                return ResourceManager.GetString("ConsiderSelectingAnotherRoom", resourceCulture);
            }
        }

        public static string Constants {
            get {
                return ResourceManager.GetString("Constants", resourceCulture);
            }
        }

        public static string ConsultationNote {
            get {
                return ResourceManager.GetString("ConsultationNote", resourceCulture);
            }
        }

        public static string ContA {
            get {
                return ResourceManager.GetString("ContA", resourceCulture);
            }
        }

        public static string ContA1 {
            get {
                return ResourceManager.GetString("ContA1", resourceCulture);
            }
        }

        public static string ContA2 {
            get {
                return ResourceManager.GetString("ContA2", resourceCulture);
            }
        }

        public static string ContAcolonT0 {
            get {
                return ResourceManager.GetString("ContAcolonT0", resourceCulture);
            }
        }

        public static string Contact {
            get {
                return ResourceManager.GetString("Contact", resourceCulture);
            }
        }

        public static string ContactAdministratorForSupport {
            get {
                return ResourceManager.GetString("ContactAdministratorForSupport", resourceCulture);
            }
        }

        public static string ContactAttempts {
            get {
                return ResourceManager.GetString("ContactAttempts", resourceCulture);
            }
        }

        public static string Contactby {
            get {
                return ResourceManager.GetString("Contactby", resourceCulture);
            }
        }

        public static string ContactDetails {
            get {
                return ResourceManager.GetString("ContactDetails", resourceCulture);
            }
        }

        public static string ContactEntry {
            get {
                return ResourceManager.GetString("ContactEntry", resourceCulture);
            }
        }

        public static string ContactFollowingEntityForCoverageInfo {
            get {
                return ResourceManager.GetString("ContactFollowingEntityForCoverageInfo", resourceCulture);
            }
        }

        public static string ContactInfo {
            get {
                return ResourceManager.GetString("ContactInfo", resourceCulture);
            }
        }

        public static string ContactInformation {
            get {
                return ResourceManager.GetString("ContactInformation", resourceCulture);
            }
        }

        public static string ContactLog {
            get {
                return ResourceManager.GetString("ContactLog", resourceCulture);
            }
        }

        public static string ContactName {
            get {
                return ResourceManager.GetString("ContactName", resourceCulture);
            }
        }

        public static string ContactName1 {
            get {
                return ResourceManager.GetString("ContactName1", resourceCulture);
            }
        }

        public static string ContactNotes {
            get {
                return ResourceManager.GetString("ContactNotes", resourceCulture);
            }
        }

        public static string ContactNotes1 {
            get {
                return ResourceManager.GetString("ContactNotes1", resourceCulture);
            }
        }

        public static string ContactsDemographics {
            get {
                return ResourceManager.GetString("ContactsDemographics", resourceCulture);
            }
        }

        public static string Contacttype {
            get {
                return ResourceManager.GetString("Contacttype", resourceCulture);
            }
        }

        public static string Containedin {
            get {
                return ResourceManager.GetString("Containedin", resourceCulture);
            }
        }

        public static string Contains {
            get {
                return ResourceManager.GetString("Contains", resourceCulture);
            }
        }

        public static string ContainslsqbrktValue1rsqbrkt {
            get {
                return ResourceManager.GetString("ContainslsqbrktValue1rsqbrkt", resourceCulture);
            }
        }

        public static string ContainsTheListOfTabsToOpenWhenRisIsLaunched {
            get {
                return ResourceManager.GetString("ContainsTheListOfTabsToOpenWhenRisIsLaunched", resourceCulture);
            }
        }

        public static string ContB {
            get {
                return ResourceManager.GetString("ContB", resourceCulture);
            }
        }

        public static string ContB1 {
            get {
                return ResourceManager.GetString("ContB1", resourceCulture);
            }
        }

        public static string ContB2 {
            get {
                return ResourceManager.GetString("ContB2", resourceCulture);
            }
        }

        public static string ContBcolonT0 {
            get {
                return ResourceManager.GetString("ContBcolonT0", resourceCulture);
            }
        }

        public static string Content {
            get {
                return ResourceManager.GetString("Content", resourceCulture);
            }
        }

        public static string ContentPreview {
            get {
                return ResourceManager.GetString("ContentPreview", resourceCulture);
            }
        }

        public static string Contextrowsdescription {
            get {
                return ResourceManager.GetString("Contextrowsdescription", resourceCulture);
            }
        }

        public static string ContextWasNotProvided {
            get {
                return ResourceManager.GetString("ContextWasNotProvided", resourceCulture);
            }
        }

        public static string Continue {
            get {
                return ResourceManager.GetString("Continue", resourceCulture);
            }
        }

        public static string ContinueSaving {
            get {
                return ResourceManager.GetString("ContinueSaving", resourceCulture);
            }
        }

        public static string ContinueWithoutPrivileged {
            get {
                return ResourceManager.GetString("ContinueWithoutPrivileged", resourceCulture);
            }
        }

        public static string ContinuingWithThePS360ActionWillNotSaveThoseAssignments {
            get {
                return ResourceManager.GetString("ContinuingWithThePS360ActionWillNotSaveThoseAssignments", resourceCulture);
            }
        }

        public static string ContinuityOfCare {
            get {
                return ResourceManager.GetString("ContinuityOfCare", resourceCulture);
            }
        }

        public static string ContinuityOfCareDocument {
            get {
                return ResourceManager.GetString("ContinuityOfCareDocument", resourceCulture);
            }
        }

        public static string ContinuityofCareRecordCCR {
            get {
                return ResourceManager.GetString("ContinuityofCareRecordCCR", resourceCulture);
            }
        }

        public static string Contrast {
            get {
                return ResourceManager.GetString("Contrast", resourceCulture);
            }
        }

        public static string Contrast0ExceedsMaximumDoseOf1 {
            get {
                return ResourceManager.GetString("Contrast0ExceedsMaximumDoseOf1", resourceCulture);
            }
        }

        public static string ContrastAmountMustBeAValidNumber {
            get {
                return ResourceManager.GetString("ContrastAmountMustBeAValidNumber", resourceCulture);
            }
        }

        public static string Contrastamountmustbeawholevalidnumberperiod {
            get {
                return ResourceManager.GetString("Contrastamountmustbeawholevalidnumberperiod", resourceCulture);
            }
        }

        public static string ContrastCannotBeLessThan0 {
            get {
                return ResourceManager.GetString("ContrastCannotBeLessThan0", resourceCulture);
            }
        }

        public static string ContrastContainsAnError {
            get {
                return ResourceManager.GetString("ContrastContainsAnError", resourceCulture);
            }
        }

        public static string ContrastInjectionDetails {
            get {
                return ResourceManager.GetString("ContrastInjectionDetails", resourceCulture);
            }
        }

        public static string ContrastIsRequired {
            get {
                return ResourceManager.GetString("ContrastIsRequired", resourceCulture);
            }
        }

        public static string ContrastMedicalImaging {
            get {
                return ResourceManager.GetString("ContrastMedicalImaging", resourceCulture);
            }
        }

        public static string Contrastmustbeentered {
            get {
                return ResourceManager.GetString("Contrastmustbeentered", resourceCulture);
            }
        }

        public static string ContrastRequested {
            get {
                return ResourceManager.GetString("ContrastRequested", resourceCulture);
            }
        }

        public static string ContrastTimer {
            get {
                return ResourceManager.GetString("ContrastTimer", resourceCulture);
            }
        }

        public static string Contrastvialamountmustbeawholevalidnumberperiod {
            get {
                return ResourceManager.GetString("Contrastvialamountmustbeawholevalidnumberperiod", resourceCulture);
            }
        }

        public static string ContributeAAndCLose {
            get {
                return ResourceManager.GetString("ContributeAAndCLose", resourceCulture);
            }
        }

        public static string ContributeAAndContinue {
            get {
                return ResourceManager.GetString("ContributeAAndContinue", resourceCulture);
            }
        }

        public static string ContributeBAndClOse {
            get {
                return ResourceManager.GetString("ContributeBAndClOse", resourceCulture);
            }
        }

        public static string ContributeBAndContinue {
            get {
                return ResourceManager.GetString("ContributeBAndContinue", resourceCulture);
            }
        }

        public static string ContributedA {
            get {
                return ResourceManager.GetString("ContributedA", resourceCulture);
            }
        }

        public static string ContributedABy {
            get {
                return ResourceManager.GetString("ContributedABy", resourceCulture);
            }
        }

        public static string ContributedADate {
            get {
                return ResourceManager.GetString("ContributedADate", resourceCulture);
            }
        }

        public static string ContributedB {
            get {
                return ResourceManager.GetString("ContributedB", resourceCulture);
            }
        }

        public static string ContributedBBy {
            get {
                return ResourceManager.GetString("ContributedBBy", resourceCulture);
            }
        }

        public static string ContributedBDate {
            get {
                return ResourceManager.GetString("ContributedBDate", resourceCulture);
            }
        }

        public static string ContributeReport {
            get {
                return ResourceManager.GetString("ContributeReport", resourceCulture);
            }
        }

        public static string Contributingradiologist_A {
            get {
                return ResourceManager.GetString("Contributingradiologist_A", resourceCulture);
            }
        }

        public static string Contributingradiologist_B {
            get {
                return ResourceManager.GetString("Contributingradiologist_B", resourceCulture);
            }
        }

        public static string Controlmode {
            get {
                return ResourceManager.GetString("Controlmode", resourceCulture);
            }
        }

        public static string ControlsWhereTheXmlFileContainingExamSummaryDataForAccessionWillBeWrittenIfTheWriteXMLFeatureIsEnabledIfTheFilePathHasNotBeenCreatedTheSystemWillAttemptToDoSo {
            get {
                return ResourceManager.GetString("ControlsWhereTheXmlFileContainingExamSummaryDataForAccessionWillBeWrittenIfTheWriteXMLFeatureIsEnabledIfTheFilePathHasNotBeenCreatedTheSystemWillAttemptToDoSo", resourceCulture);
            }
        }

        public static string ControlsWhereTheXmlFileContainingExamSummaryDataWillBeWrittenIfTheWriteXMLFeatureIsEnabledIfTheFilePathHasNotBeenCreatedTheSystemWillAttemptToDoSo {
            get {
                return ResourceManager.GetString("ControlsWhereTheXmlFileContainingExamSummaryDataWillBeWrittenIfTheWriteXMLFeatureIsEnabledIfTheFilePathHasNotBeenCreatedTheSystemWillAttemptToDoSo", resourceCulture);
            }
        }
    }
}
