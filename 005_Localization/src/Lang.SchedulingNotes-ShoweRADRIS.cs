namespace Localization {
    public partial class Lang {
        
        public static string SchedulingNotes {
            get {
                return ResourceManager.GetString("SchedulingNotes", resourceCulture);
            }
        }
        
        public static string Score {
            get {
                return ResourceManager.GetString("Score", resourceCulture);
            }
        }
        
        public static string Score1 {
            get {
                return ResourceManager.GetString("Score1", resourceCulture);
            }
        }
        
        public static string ScreenCaptureActiveDesktopAndAddAsImageAttachement {
            get {
                return ResourceManager.GetString("ScreenCaptureActiveDesktopAndAddAsImageAttachement", resourceCulture);
            }
        }
        
        public static string ScreenCaptureAllDesktopsAndAddAsImageAttachement {
            get {
                return ResourceManager.GetString("ScreenCaptureAllDesktopsAndAddAsImageAttachement", resourceCulture);
            }
        }
        
        public static string ScreenColors {
            get {
                return ResourceManager.GetString("ScreenColors", resourceCulture);
            }
        }
        
        public static string ScrollStripLeft {
            get {
                return ResourceManager.GetString("ScrollStripLeft", resourceCulture);
            }
        }
        
        public static string ScrollStripRight {
            get {
                return ResourceManager.GetString("ScrollStripRight", resourceCulture);
            }
        }
        
        public static string Scrollwheelimagezoom {
            get {
                return ResourceManager.GetString("Scrollwheelimagezoom", resourceCulture);
            }
        }
        
        public static string Search {
            get {
                return ResourceManager.GetString("Search", resourceCulture);
            }
        }
        
        public static string Search1 {
            get {
                return ResourceManager.GetString("Search1", resourceCulture);
            }
        }
        
        public static string SearchAlerts {
            get {
                return ResourceManager.GetString("SearchAlerts", resourceCulture);
            }
        }
        
        public static string SearchCDForAdditionalImages {
            get {
                return ResourceManager.GetString("SearchCDForAdditionalImages", resourceCulture);
            }
        }
        
        public static string SearchColumns {
            get {
                return ResourceManager.GetString("SearchColumns", resourceCulture);
            }
        }
        
        public static string SearchCriteria {
            get {
                return ResourceManager.GetString("SearchCriteria", resourceCulture);
            }
        }
        
        public static string SearchDescriptionCarrierCode {
            get {
                return ResourceManager.GetString("SearchDescriptionCarrierCode", resourceCulture);
            }
        }
        
        public static string SearchDigitalForms {
            get {
                return ResourceManager.GetString("SearchDigitalForms", resourceCulture);
            }
        }
        
        public static string SearchError {
            get {
                return ResourceManager.GetString("SearchError", resourceCulture);
            }
        }
        
        public static string SearchFields {
            get {
                return ResourceManager.GetString("SearchFields", resourceCulture);
            }
        }
        
        public static string SearchforICD {
            get {
                return ResourceManager.GetString("SearchforICD", resourceCulture);
            }
        }
        
        public static string SearchManagementReports {
            get {
                return ResourceManager.GetString("SearchManagementReports", resourceCulture);
            }
        }
        
        public static string SearchOptions {
            get {
                return ResourceManager.GetString("SearchOptions", resourceCulture);
            }
        }
        
        public static string SearchOtherVariations {
            get {
                return ResourceManager.GetString("SearchOtherVariations", resourceCulture);
            }
        }
        
        public static string SearchQuestionnaires {
            get {
                return ResourceManager.GetString("SearchQuestionnaires", resourceCulture);
            }
        }
        
        public static string SearchRange {
            get {
                return ResourceManager.GetString("SearchRange", resourceCulture);
            }
        }
        
        public static string Searchresults {
            get {
                return ResourceManager.GetString("Searchresults", resourceCulture);
            }
        }
        
        public static string SearchSourcePatient {
            get {
                return ResourceManager.GetString("SearchSourcePatient", resourceCulture);
            }
        }
        
        public static string SearchTables {
            get {
                return ResourceManager.GetString("SearchTables", resourceCulture);
            }
        }
        
        public static string SearchTargetPatient {
            get {
                return ResourceManager.GetString("SearchTargetPatient", resourceCulture);
            }
        }
        
        public static string Secondary {
            get {
                return ResourceManager.GetString("Secondary", resourceCulture);
            }
        }
        
        public static string SecondaryCarrier {
            get {
                return ResourceManager.GetString("SecondaryCarrier", resourceCulture);
            }
        }
        
        public static string SecondaryPolicy {
            get {
                return ResourceManager.GetString("SecondaryPolicy", resourceCulture);
            }
        }
        
        public static string Seconds {
            get {
                return ResourceManager.GetString("Seconds", resourceCulture);
            }
        }
        
        public static string secondsonplaybacklc {
            get {
                return ResourceManager.GetString("secondsonplaybacklc", resourceCulture);
            }
        }
        
        public static string SectionlparenCtrlplusNrparen {
            get {
                return ResourceManager.GetString("SectionlparenCtrlplusNrparen", resourceCulture);
            }
        }
        
        public static string Sections {
            get {
                return ResourceManager.GetString("Sections", resourceCulture);
            }
        }
        
        public static string SectionsSubsections {
            get {
                return ResourceManager.GetString("SectionsSubsections", resourceCulture);
            }
        }
        
        public static string SecureMessage {
            get {
                return ResourceManager.GetString("SecureMessage", resourceCulture);
            }
        }
        
        public static string Sedation {
            get {
                return ResourceManager.GetString("Sedation", resourceCulture);
            }
        }
        
        public static string SedationRequired {
            get {
                return ResourceManager.GetString("SedationRequired", resourceCulture);
            }
        }
        
        public static string SedativeAmountMustBeAValidNumber {
            get {
                return ResourceManager.GetString("SedativeAmountMustBeAValidNumber", resourceCulture);
            }
        }
        
        public static string Sedativeamountmustbeawholevalidnumberperiod {
            get {
                return ResourceManager.GetString("Sedativeamountmustbeawholevalidnumberperiod", resourceCulture);
            }
        }
        
        public static string Select {
            get {
                return ResourceManager.GetString("Select", resourceCulture);
            }
        }
        
        public static string Selectachairforreading {
            get {
                return ResourceManager.GetString("Selectachairforreading", resourceCulture);
            }
        }
        
        public static string Selectacontrasttoadd {
            get {
                return ResourceManager.GetString("Selectacontrasttoadd", resourceCulture);
            }
        }
        
        public static string SelectAddress {
            get {
                return ResourceManager.GetString("SelectAddress", resourceCulture);
            }
        }
        
        public static string SelectADeliveryLocation {
            get {
                return ResourceManager.GetString("SelectADeliveryLocation", resourceCulture);
            }
        }
        
        public static string SelectaDICOMDIR {
            get {
                return ResourceManager.GetString("SelectaDICOMDIR", resourceCulture);
            }
        }
        
        public static string SelectaDigitalFormandtitle {
            get {
                return ResourceManager.GetString("SelectaDigitalFormandtitle", resourceCulture);
            }
        }
        
        public static string SelectAFinding {
            get {
                return ResourceManager.GetString("SelectAFinding", resourceCulture);
            }
        }
        
        public static string SelectAFollowUp {
            get {
                return ResourceManager.GetString("SelectAFollowUp", resourceCulture);
            }
        }
        
        public static string SelectAll {
            get {
                return ResourceManager.GetString("SelectAll", resourceCulture);
            }
        }
        
        public static string SelectALocationForTemplateExport {
            get {
                return ResourceManager.GetString("SelectALocationForTemplateExport", resourceCulture);
            }
        }
        
        public static string SelectAnIDVerificationMethod {
            get {
                return ResourceManager.GetString("SelectAnIDVerificationMethod", resourceCulture);
            }
        }
        
        public static string SelectAnItemToAdd {
            get {
                return ResourceManager.GetString("SelectAnItemToAdd", resourceCulture);
            }
        }
        
        public static string Selectanordertoassociatewiththecurrentextperiodorderleftcurly0rightcurly {
            get {
                return ResourceManager.GetString("Selectanordertoassociatewiththecurrentextperiodorderleftcurly0rightcurly", resourceCulture);
            }
        }
        
        public static string SelectAPatientRecord {
            get {
                return ResourceManager.GetString("SelectAPatientRecord", resourceCulture);
            }
        }
        
        public static string SelectAQuestionnaireAndTitle {
            get {
                return ResourceManager.GetString("SelectAQuestionnaireAndTitle", resourceCulture);
            }
        }
        
        public static string SelectARadiologistToAddTheSelectedStudiesToTheirPeerReviewWorklist {
            get {
                return ResourceManager.GetString("SelectARadiologistToAddTheSelectedStudiesToTheirPeerReviewWorklist", resourceCulture);
            }
        }
        
        public static string SelectARadiologistToAddTheSelectedStudyToTheirPeerReviewWorklist {
            get {
                return ResourceManager.GetString("SelectARadiologistToAddTheSelectedStudyToTheirPeerReviewWorklist", resourceCulture);
            }
        }
        
        public static string Selectasedativetoadd {
            get {
                return ResourceManager.GetString("Selectasedativetoadd", resourceCulture);
            }
        }
        
        public static string SelectBIRADSCategory {
            get {
                return ResourceManager.GetString("SelectBIRADSCategory", resourceCulture);
            }
        }
        
        public static string SelectCDDVDWriter {
            get {
                return ResourceManager.GetString("SelectCDDVDWriter", resourceCulture);
            }
        }
        
        public static string SelectContacts {
            get {
                return ResourceManager.GetString("SelectContacts", resourceCulture);
            }
        }
        
        public static string Selectcurrentstudyinitially {
            get {
                return ResourceManager.GetString("Selectcurrentstudyinitially", resourceCulture);
            }
        }
        
        public static string SelectDensity {
            get {
                return ResourceManager.GetString("SelectDensity", resourceCulture);
            }
        }
        
        public static string Selectdeselectall {
            get {
                return ResourceManager.GetString("Selectdeselectall", resourceCulture);
            }
        }
        
        public static string SelectDictatingRadiologist {
            get {
                return ResourceManager.GetString("SelectDictatingRadiologist", resourceCulture);
            }
        }
        
        public static string SelectDiscProducer {
            get {
                return ResourceManager.GetString("SelectDiscProducer", resourceCulture);
            }
        }
        
        public static string Selected {
            get {
                return ResourceManager.GetString("Selected", resourceCulture);
            }
        }
        
        public static string SelectedAttachments {
            get {
                return ResourceManager.GetString("SelectedAttachments", resourceCulture);
            }
        }
        
        public static string SelectedBreastDrawing {
            get {
                return ResourceManager.GetString("SelectedBreastDrawing", resourceCulture);
            }
        }
        
        public static string Selectedcodes {
            get {
                return ResourceManager.GetString("Selectedcodes", resourceCulture);
            }
        }
        
        public static string SelectedDiagrams {
            get {
                return ResourceManager.GetString("SelectedDiagrams", resourceCulture);
            }
        }
        
        public static string SelectedDigitalFormAnswers {
            get {
                return ResourceManager.GetString("SelectedDigitalFormAnswers", resourceCulture);
            }
        }
        
        public static string SelectedDigitalFormAnswers1 {
            get {
                return ResourceManager.GetString("SelectedDigitalFormAnswers1", resourceCulture);
            }
        }
        
        public static string SelectedDigitalFormAnswers2 {
            get {
                return ResourceManager.GetString("SelectedDigitalFormAnswers2", resourceCulture);
            }
        }
        
        public static string SelectedForPeerReview {
            get {
                return ResourceManager.GetString("SelectedForPeerReview", resourceCulture);
            }
        }
        
        public static string SelectedForPR {
            get {
                return ResourceManager.GetString("SelectedForPR", resourceCulture);
            }
        }
        
        public static string SelectedMedicationCannotBeDeletedBecauseItWasNotEnteredInRIS {
            get {
                return ResourceManager.GetString("SelectedMedicationCannotBeDeletedBecauseItWasNotEnteredInRIS", resourceCulture);
            }
        }
        
        public static string SelectedMedicationCannotBeEditedBecauseItWasNotEnteredInRIS {
            get {
                return ResourceManager.GetString("SelectedMedicationCannotBeEditedBecauseItWasNotEnteredInRIS", resourceCulture);
            }
        }
        
        public static string SelectedMessageGroupIsAlreadyInTheAvailableContactsLists {
            get {
                return ResourceManager.GetString("SelectedMessageGroupIsAlreadyInTheAvailableContactsLists", resourceCulture);
            }
        }
        
        public static string SelectedQuestionnaireAnswers {
            get {
                return ResourceManager.GetString("SelectedQuestionnaireAnswers", resourceCulture);
            }
        }
        
        public static string SelectedQuestionnaireAnsWers1 {
            get {
                return ResourceManager.GetString("SelectedQuestionnaireAnsWers1", resourceCulture);
            }
        }
        
        public static string SelectedRecipientHasNoPDFPasswordPleaseSetOneInThePersonnelEditor {
            get {
                return ResourceManager.GetString("SelectedRecipientHasNoPDFPasswordPleaseSetOneInThePersonnelEditor", resourceCulture);
            }
        }
        
        public static string SelectedReport {
            get {
                return ResourceManager.GetString("SelectedReport", resourceCulture);
            }
        }
        
        public static string Selectedstudybackground {
            get {
                return ResourceManager.GetString("Selectedstudybackground", resourceCulture);
            }
        }
        
        public static string Selectedstudyborder {
            get {
                return ResourceManager.GetString("Selectedstudyborder", resourceCulture);
            }
        }
        
        public static string SelectedSummary {
            get {
                return ResourceManager.GetString("SelectedSummary", resourceCulture);
            }
        }
        
        public static string SelectedValues {
            get {
                return ResourceManager.GetString("SelectedValues", resourceCulture);
            }
        }
        
        public static string SelectFieldToOpen {
            get {
                return ResourceManager.GetString("SelectFieldToOpen", resourceCulture);
            }
        }
        
        public static string SelectingThisOptionWillMarkAllOfTheCurrentlyActiveMedicationsAsInactive {
            get {
                return ResourceManager.GetString("SelectingThisOptionWillMarkAllOfTheCurrentlyActiveMedicationsAsInactive", resourceCulture);
            }
        }
        
        public static string SelectMySupervisingRadiologist {
            get {
                return ResourceManager.GetString("SelectMySupervisingRadiologist", resourceCulture);
            }
        }
        
        public static string SelectNone {
            get {
                return ResourceManager.GetString("SelectNone", resourceCulture);
            }
        }
        
        public static string Selectoneoftheremainingstudiestobecomethenewprimarystudy {
            get {
                return ResourceManager.GetString("Selectoneoftheremainingstudiestobecomethenewprimarystudy", resourceCulture);
            }
        }
        
        public static string SelectPlaybackDevice {
            get {
                return ResourceManager.GetString("SelectPlaybackDevice", resourceCulture);
            }
        }
        
        public static string SelectRecommendation {
            get {
                return ResourceManager.GetString("SelectRecommendation", resourceCulture);
            }
        }
        
        public static string SelectRecordingDevice {
            get {
                return ResourceManager.GetString("SelectRecordingDevice", resourceCulture);
            }
        }
        
        public static string SelectSupervisingRadiologist {
            get {
                return ResourceManager.GetString("SelectSupervisingRadiologist", resourceCulture);
            }
        }
        
        public static string SelectTheMechanismConsultedToAssessAUC {
            get {
                return ResourceManager.GetString("SelectTheMechanismConsultedToAssessAUC", resourceCulture);
            }
        }
        
        public static string SelectTheOrdersToIncludeForThisPayment {
            get {
                return ResourceManager.GetString("SelectTheOrdersToIncludeForThisPayment", resourceCulture);
            }
        }
        
        public static string SelectTheOutcomeReportedByTheAUCMechanismRequired {
            get {
                return ResourceManager.GetString("SelectTheOutcomeReportedByTheAUCMechanismRequired", resourceCulture);
            }
        }
        
        public static string SelectThePaymentSite {
            get {
                return ResourceManager.GetString("SelectThePaymentSite", resourceCulture);
            }
        }
        
        public static string SelectTheStudiesToBeRescheduled {
            get {
                return ResourceManager.GetString("SelectTheStudiesToBeRescheduled", resourceCulture);
            }
        }
        
        public static string SelectTheStudiesYouWishToRegister {
            get {
                return ResourceManager.GetString("SelectTheStudiesYouWishToRegister", resourceCulture);
            }
        }
        
        public static string SelectValues {
            get {
                return ResourceManager.GetString("SelectValues", resourceCulture);
            }
        }
        
        public static string SelectValues1 {
            get {
                return ResourceManager.GetString("SelectValues1", resourceCulture);
            }
        }
        
        public static string Selectyourcurrentlocationmaybereferencedinasignedreport {
            get {
                return ResourceManager.GetString("Selectyourcurrentlocationmaybereferencedinasignedreport", resourceCulture);
            }
        }
        
        public static string SelfPayCannotBeAddedAsPatientInsurance {
            get {
                return ResourceManager.GetString("SelfPayCannotBeAddedAsPatientInsurance", resourceCulture);
            }
        }
        
        public static string Send {
            get {
                return ResourceManager.GetString("Send", resourceCulture);
            }
        }
        
        public static string Send1 {
            get {
                return ResourceManager.GetString("Send1", resourceCulture);
            }
        }
        
        public static string SendAppointmentCancellationsToRadar {
            get {
                return ResourceManager.GetString("SendAppointmentCancellationsToRadar", resourceCulture);
            }
        }
        
        public static string SendAppointmentSummary {
            get {
                return ResourceManager.GetString("SendAppointmentSummary", resourceCulture);
            }
        }
        
        public static string SendByEmailTo {
            get {
                return ResourceManager.GetString("SendByEmailTo", resourceCulture);
            }
        }
        
        public static string SendByRALBETOTo {
            get {
                return ResourceManager.GetString("SendByRALBETOTo", resourceCulture);
            }
        }
        
        public static string SendCCDASystemFriendlyFormat {
            get {
                return ResourceManager.GetString("SendCCDASystemFriendlyFormat", resourceCulture);
            }
        }
        
        public static string Sender {
            get {
                return ResourceManager.GetString("Sender", resourceCulture);
            }
        }
        
        public static string SenderDetails {
            get {
                return ResourceManager.GetString("SenderDetails", resourceCulture);
            }
        }
        
        public static string SendExamAccessInvitation {
            get {
                return ResourceManager.GetString("SendExamAccessInvitation", resourceCulture);
            }
        }

        public static string SendForDictationAndClosE {
            get {
                return ResourceManager.GetString("SendForDictationAndClosE", resourceCulture);
            }
        }
        
        public static string SendForDictationAndContinue {
            get {
                return ResourceManager.GetString("SendForDictationAndContinue", resourceCulture);
            }
        }
        
        public static string SendforQAatscore {
            get {
                return ResourceManager.GetString("SendforQAatscore", resourceCulture);
            }
        }
        
        public static string SendForSignatureAndClose {
            get {
                return ResourceManager.GetString("SendForSignatureAndClose", resourceCulture);
            }
        }
        
        public static string SendForSignatureAndContinue {
            get {
                return ResourceManager.GetString("SendForSignatureAndContinue", resourceCulture);
            }
        }
        
        public static string SendHTMLHumanFriendlyFormat {
            get {
                return ResourceManager.GetString("SendHTMLHumanFriendlyFormat", resourceCulture);
            }
        }
        
        public static string SendingEmailTocolon {
            get {
                return ResourceManager.GetString("SendingEmailTocolon", resourceCulture);
            }
        }
        
        public static string SendingRALBETOAndEmailTocolon {
            get {
                return ResourceManager.GetString("SendingRALBETOAndEmailTocolon", resourceCulture);
            }
        }
        
        public static string SendingRALBETOTocolon {
            get {
                return ResourceManager.GetString("SendingRALBETOTocolon", resourceCulture);
            }
        }
        
        public static string SendNudgeMessage {
            get {
                return ResourceManager.GetString("SendNudgeMessage", resourceCulture);
            }
        }
        
        public static string SendOpinionLetter {
            get {
                return ResourceManager.GetString("SendOpinionLetter", resourceCulture);
            }
        }
        
        public static string SendPingMessage {
            get {
                return ResourceManager.GetString("SendPingMessage", resourceCulture);
            }
        }
        
        public static string SendRADARMessage {
            get {
                return ResourceManager.GetString("SendRADARMessage", resourceCulture);
            }
        }
        
        public static string SendReport {
            get {
                return ResourceManager.GetString("SendReport", resourceCulture);
            }
        }
        
        public static string SendReportTolparenCtrlplusShiftplus2rparen {
            get {
                return ResourceManager.GetString("SendReportTolparenCtrlplusShiftplus2rparen", resourceCulture);
            }
        }
        
        public static string SendSummary {
            get {
                return ResourceManager.GetString("SendSummary", resourceCulture);
            }
        }
        
        public static string Sendto {
            get {
                return ResourceManager.GetString("Sendto", resourceCulture);
            }
        }
        
        public static string SendToEditorAndClose {
            get {
                return ResourceManager.GetString("SendToEditorAndClose", resourceCulture);
            }
        }
        
        public static string SendToEditorAndContinue {
            get {
                return ResourceManager.GetString("SendToEditorAndContinue", resourceCulture);
            }
        }
        
        public static string SendToPeerReview {
            get {
                return ResourceManager.GetString("SendToPeerReview", resourceCulture);
            }
        }
        
        public static string SendToVRAndClose {
            get {
                return ResourceManager.GetString("SendToVRAndClose", resourceCulture);
            }
        }
        
        public static string SendToVRAndContinue {
            get {
                return ResourceManager.GetString("SendToVRAndContinue", resourceCulture);
            }
        }
        
        public static string Sent {
            get {
                return ResourceManager.GetString("Sent", resourceCulture);
            }
        }
        
        public static string Seq {
            get {
                return ResourceManager.GetString("Seq", resourceCulture);
            }
        }
        
        public static string Sequester {
            get {
                return ResourceManager.GetString("Sequester", resourceCulture);
            }
        }
        
        public static string Sequestered {
            get {
                return ResourceManager.GetString("Sequestered", resourceCulture);
            }
        }
        
        public static string SerialNumber {
            get {
                return ResourceManager.GetString("SerialNumber", resourceCulture);
            }
        }
        
        public static string SerialNumbercolon {
            get {
                return ResourceManager.GetString("SerialNumbercolon", resourceCulture);
            }
        }
        
        public static string Series {
            get {
                return ResourceManager.GetString("Series", resourceCulture);
            }
        }
        
        public static string SeriesStudyMoved {
            get {
                return ResourceManager.GetString("SeriesStudyMoved", resourceCulture);
            }
        }
        
        public static string ServerCode {
            get {
                return ResourceManager.GetString("ServerCode", resourceCulture);
            }
        }
        
        public static string ServerNameNotRecognizedByPACSManagerClass {
            get {
                return ResourceManager.GetString("ServerNameNotRecognizedByPACSManagerClass", resourceCulture);
            }
        }
        
        public static string Set {
            get {
                return ResourceManager.GetString("Set", resourceCulture);
            }
        }
        
        public static string SetArchivedFlag {
            get {
                return ResourceManager.GetString("SetArchivedFlag", resourceCulture);
            }
        }
        
        public static string SetAsDefault {
            get {
                return ResourceManager.GetString("SetAsDefault", resourceCulture);
            }
        }
        
        public static string SetAsDefaultDictating {
            get {
                return ResourceManager.GetString("SetAsDefaultDictating", resourceCulture);
            }
        }
        
        public static string Setasdefaultdictating1 {
            get {
                return ResourceManager.GetString("Setasdefaultdictating1", resourceCulture);
            }
        }
        
        public static string SetAsDefaultEditing {
            get {
                return ResourceManager.GetString("SetAsDefaultEditing", resourceCulture);
            }
        }
        
        public static string SetAsDefaultlparenAUCReviewrparen {
            get {
                return ResourceManager.GetString("SetAsDefaultlparenAUCReviewrparen", resourceCulture);
            }
        }
        
        public static string SetAsDefaultlparenCriticalResultrparen {
            get {
                return ResourceManager.GetString("SetAsDefaultlparenCriticalResultrparen", resourceCulture);
            }
        }
        
        public static string SetAsDefaultlparenUtilizationReviewrparen {
            get {
                return ResourceManager.GetString("SetAsDefaultlparenUtilizationReviewrparen", resourceCulture);
            }
        }
        
        public static string SetAsDefaultPeerReview {
            get {
                return ResourceManager.GetString("SetAsDefaultPeerReview", resourceCulture);
            }
        }
        
        public static string SetAsDefaultSigning {
            get {
                return ResourceManager.GetString("SetAsDefaultSigning", resourceCulture);
            }
        }
        
        public static string SetAsOwner {
            get {
                return ResourceManager.GetString("SetAsOwner", resourceCulture);
            }
        }
        
        public static string SetAsPrimary {
            get {
                return ResourceManager.GetString("SetAsPrimary", resourceCulture);
            }
        }
        
        public static string SetCurrentAsDefault {
            get {
                return ResourceManager.GetString("SetCurrentAsDefault", resourceCulture);
            }
        }
        
        public static string SetCurrentAsDefault0 {
            get {
                return ResourceManager.GetString("SetCurrentAsDefault0", resourceCulture);
            }
        }
        
        public static string SetCurrentAsDefaultlparenCriticalResultrparen {
            get {
                return ResourceManager.GetString("SetCurrentAsDefaultlparenCriticalResultrparen", resourceCulture);
            }
        }
        
        public static string SetCurrentAsDefaultlparenEditingrparen {
            get {
                return ResourceManager.GetString("SetCurrentAsDefaultlparenEditingrparen", resourceCulture);
            }
        }
        
        public static string SetCurrentAsDefaultlparenPeerReviewrparen {
            get {
                return ResourceManager.GetString("SetCurrentAsDefaultlparenPeerReviewrparen", resourceCulture);
            }
        }
        
        public static string SetCurrentAsDefaultlparenReportingrparen {
            get {
                return ResourceManager.GetString("SetCurrentAsDefaultlparenReportingrparen", resourceCulture);
            }
        }
        
        public static string SetCurrentAsDefaultlparenSigningrparen {
            get {
                return ResourceManager.GetString("SetCurrentAsDefaultlparenSigningrparen", resourceCulture);
            }
        }
        
        public static string SetFollowUpRequiredFlag {
            get {
                return ResourceManager.GetString("SetFollowUpRequiredFlag", resourceCulture);
            }
        }
        
        public static string SetFollowUpRescheduled {
            get {
                return ResourceManager.GetString("SetFollowUpRescheduled", resourceCulture);
            }
        }
        
        public static string SetPendingBiopsyResultFlag {
            get {
                return ResourceManager.GetString("SetPendingBiopsyResultFlag", resourceCulture);
            }
        }
        
        public static string SetPendingBiopsyResultFlag1 {
            get {
                return ResourceManager.GetString("SetPendingBiopsyResultFlag1", resourceCulture);
            }
        }
        
        public static string SetPrinterForRetry {
            get {
                return ResourceManager.GetString("SetPrinterForRetry", resourceCulture);
            }
        }
        
        public static string SetProblemFlag {
            get {
                return ResourceManager.GetString("SetProblemFlag", resourceCulture);
            }
        }
        
        public static string SetQAFlag {
            get {
                return ResourceManager.GetString("SetQAFlag", resourceCulture);
            }
        }
        
        public static string SetSTATRead {
            get {
                return ResourceManager.GetString("SetSTATRead", resourceCulture);
            }
        }
        
        public static string SetsTheBackgroundColorOfTheCurrentStudy {
            get {
                return ResourceManager.GetString("SetsTheBackgroundColorOfTheCurrentStudy", resourceCulture);
            }
        }
        
        public static string SetsTheBackgroundColorOfTheLoadedStudyInPACS {
            get {
                return ResourceManager.GetString("SetsTheBackgroundColorOfTheLoadedStudyInPACS", resourceCulture);
            }
        }
        
        public static string SetsTheColorOfTheBorderAroundCurrentStudyData {
            get {
                return ResourceManager.GetString("SetsTheColorOfTheBorderAroundCurrentStudyData", resourceCulture);
            }
        }
        
        public static string SetsTheColorOfTheBorderAroundThePriorStudyData {
            get {
                return ResourceManager.GetString("SetsTheColorOfTheBorderAroundThePriorStudyData", resourceCulture);
            }
        }
        
        public static string SetsTheThicknessOfTheBorderAroundPriorStudyData {
            get {
                return ResourceManager.GetString("SetsTheThicknessOfTheBorderAroundPriorStudyData", resourceCulture);
            }
        }
        
        public static string SetsTheThicknessOfTheBorderAroundTheCurrentStudyData {
            get {
                return ResourceManager.GetString("SetsTheThicknessOfTheBorderAroundTheCurrentStudyData", resourceCulture);
            }
        }
        
        public static string SetsTheValueTheAudioWillRewindAutomaticallyWhenIntiatingPlayback {
            get {
                return ResourceManager.GetString("SetsTheValueTheAudioWillRewindAutomaticallyWhenIntiatingPlayback", resourceCulture);
            }
        }
        
        public static string SetSuspendedFlag {
            get {
                return ResourceManager.GetString("SetSuspendedFlag", resourceCulture);
            }
        }
        
        public static string SetTheBackgroundColorOfTheSelectedStudy {
            get {
                return ResourceManager.GetString("SetTheBackgroundColorOfTheSelectedStudy", resourceCulture);
            }
        }
        
        public static string Severe {
            get {
                return ResourceManager.GetString("Severe", resourceCulture);
            }
        }
        
        public static string Severity {
            get {
                return ResourceManager.GetString("Severity", resourceCulture);
            }
        }
        
        public static string Sex {
            get {
                return ResourceManager.GetString("Sex", resourceCulture);
            }
        }
        
        public static string Sex1 {
            get {
                return ResourceManager.GetString("Sex1", resourceCulture);
            }
        }
        
        public static string SexualIdentityInRelationToTheGenderToWhichAPersonIsAttractedcolonBeingHeterosexualHomosexualOrBisexual {
            get {
                return ResourceManager.GetString("SexualIdentityInRelationToTheGenderToWhichAPersonIsAttractedcolonBeingHeterosexualHomosexu" +
                        "alOrBisexual", resourceCulture);
            }
        }
        
        public static string Shellfish {
            get {
                return ResourceManager.GetString("Shellfish", resourceCulture);
            }
        }
        
        public static string Shieldedpatient {
            get {
                return ResourceManager.GetString("Shieldedpatient", resourceCulture);
            }
        }
        
        public static string ShieldedPatient1 {
            get {
                return ResourceManager.GetString("ShieldedPatient1", resourceCulture);
            }
        }
        
        public static string ShortTermFollowUp {
            get {
                return ResourceManager.GetString("ShortTermFollowUp", resourceCulture);
            }
        }
        
        public static string ShowAddFilters {
            get {
                return ResourceManager.GetString("ShowAddFilters", resourceCulture);
            }
        }
        
        public static string ShowAdvancedSearch {
            get {
                return ResourceManager.GetString("ShowAdvancedSearch", resourceCulture);
            }
        }
        
        public static string ShowAll {
            get {
                return ResourceManager.GetString("ShowAll", resourceCulture);
            }
        }
        
        public static string ShowAll0 {
            get {
                return ResourceManager.GetString("ShowAll0", resourceCulture);
            }
        }
        
        public static string ShowAllDocumentsForPatient {
            get {
                return ResourceManager.GetString("ShowAllDocumentsForPatient", resourceCulture);
            }
        }

        
        public static string Showallowablesections {
            get {
                return ResourceManager.GetString("Showallowablesections", resourceCulture);
            }
        }
        
        public static string Showallversions {
            get {
                return ResourceManager.GetString("Showallversions", resourceCulture);
            }
        }
        
        public static string ShowAsOriginal {
            get {
                return ResourceManager.GetString("ShowAsOriginal", resourceCulture);
            }
        }
        
        public static string Showassignmentsbasedonselected {
            get {
                return ResourceManager.GetString("Showassignmentsbasedonselected", resourceCulture);
            }
        }
        
        public static string ShowCalendar {
            get {
                return ResourceManager.GetString("ShowCalendar", resourceCulture);
            }
        }
        
        public static string ShowCancelled {
            get {
                return ResourceManager.GetString("ShowCancelled", resourceCulture);
            }
        }
        
        public static string Showcolumnheaders {
            get {
                return ResourceManager.GetString("Showcolumnheaders", resourceCulture);
            }
        }
        
        public static string ShowCursorLocationWhenEditorIsNotInFocus {
            get {
                return ResourceManager.GetString("ShowCursorLocationWhenEditorIsNotInFocus", resourceCulture);
            }
        }
        
        public static string Showdetails {
            get {
                return ResourceManager.GetString("Showdetails", resourceCulture);
            }
        }
        
        public static string ShowDiscontinued {
            get {
                return ResourceManager.GetString("ShowDiscontinued", resourceCulture);
            }
        }
        
        public static string ShoweRADRIS {
            get {
                return ResourceManager.GetString("ShoweRADRIS", resourceCulture);
            }
        }
    }
}
