#pragma warning disable 1591

namespace Localization {
    
    
    public partial class Lang {
        
        public static string Mobilephone1 {
            get {
                return ResourceManager.GetString("Mobilephone1", resourceCulture);
            }
        }

        public static string MobilePhonecolon0 {
            get {
                return ResourceManager.GetString("MobilePhonecolon0", resourceCulture);
            }
        }

        public static string MobilePhoneNumberOrEmailAddressIsRequiredToRequestSecurepic {
            get {
                return ResourceManager.GetString("MobilePhoneNumberOrEmailAddressIsRequiredToRequestSecurepic", resourceCulture);
            }
        }

        public static string Mod {
            get {
                return ResourceManager.GetString("Mod", resourceCulture);
            }
        }

        public static string Modalities {
            get {
                return ResourceManager.GetString("Modalities", resourceCulture);
            }
        }

        public static string Modalities1 {
            get {
                return ResourceManager.GetString("Modalities1", resourceCulture);
            }
        }

        public static string Modality {
            get {
                return ResourceManager.GetString("Modality", resourceCulture);
            }
        }

        public static string Modality1 {
            get {
                return ResourceManager.GetString("Modality1", resourceCulture);
            }
        }

        public static string ModalityClosure {
            get {
                return ResourceManager.GetString("ModalityClosure", resourceCulture);
            }
        }

        public static string ModalityClosure1 {
            get {
                return ResourceManager.GetString("ModalityClosure1", resourceCulture);
            }
        }

        public static string ModalityLogo {
            get {
                return ResourceManager.GetString("ModalityLogo", resourceCulture);
            }
        }

        public static string ModalityLogoOverridesFor0 {
            get {
                return ResourceManager.GetString("ModalityLogoOverridesFor0", resourceCulture);
            }
        }

        public static string ModalityRestriction {
            get {
                return ResourceManager.GetString("ModalityRestriction", resourceCulture);
            }
        }

        public static string ModalityRestriction1 {
            get {
                return ResourceManager.GetString("ModalityRestriction1", resourceCulture);
            }
        }

        public static string ModalityType {
            get {
                return ResourceManager.GetString("ModalityType", resourceCulture);
            }
        }

        public static string Modalitytype1 {
            get {
                return ResourceManager.GetString("Modalitytype1", resourceCulture);
            }
        }

        public static string ModalityType2 {
            get {
                return ResourceManager.GetString("ModalityType2", resourceCulture);
            }
        }

        public static string Modalitytypes {
            get {
                return ResourceManager.GetString("Modalitytypes", resourceCulture);
            }
        }

        public static string ModalityTypes1 {
            get {
                return ResourceManager.GetString("ModalityTypes1", resourceCulture);
            }
        }

        public static string ModalityTypes2 {
            get {
                return ResourceManager.GetString("ModalityTypes2", resourceCulture);
            }
        }

        public static string ModalityTypes3 {
            get {
                return ResourceManager.GetString("ModalityTypes3", resourceCulture);
            }
        }

        public static string Model {
            get {
                return ResourceManager.GetString("Model", resourceCulture);
            }
        }

        public static string ModelNumber {
            get {
                return ResourceManager.GetString("ModelNumber", resourceCulture);
            }
        }

        public static string Moderate {
            get {
                return ResourceManager.GetString("Moderate", resourceCulture);
            }
        }

        public static string Moderatelydifferentiated {
            get {
                return ResourceManager.GetString("Moderatelydifferentiated", resourceCulture);
            }
        }

        public static string Modifications {
            get {
                return ResourceManager.GetString("Modifications", resourceCulture);
            }
        }

        public static string Modified {
            get {
                return ResourceManager.GetString("Modified", resourceCulture);
            }
        }

        public static string Modified1 {
            get {
                return ResourceManager.GetString("Modified1", resourceCulture);
            }
        }

        public static string ModifiedConfig {
            get {
                return ResourceManager.GetString("ModifiedConfig", resourceCulture);
            }
        }

        public static string ModifiedRows {
            get {
                return ResourceManager.GetString("ModifiedRows", resourceCulture);
            }
        }

        public static string ModifiersFor0 {
            get {
                return ResourceManager.GetString("ModifiersFor0", resourceCulture);
            }
        }

        public static string Modify {
            get {
                return ResourceManager.GetString("Modify", resourceCulture);
            }
        }

        public static string ModifyPatientAlerts {
            get {
                return ResourceManager.GetString("ModifyPatientAlerts", resourceCulture);
            }
        }

        public static string Modulo {
            get {
                return ResourceManager.GetString("Modulo", resourceCulture);
            }
        }

        public static string Mold {
            get {
                return ResourceManager.GetString("Mold", resourceCulture);
            }
        }

        public static string Mole {
            get {
                return ResourceManager.GetString("Mole", resourceCulture);
            }
        }

        public static string Monday {
            get {
                return ResourceManager.GetString("Monday", resourceCulture);
            }
        }

        public static string Month {
            get {
                return ResourceManager.GetString("Month", resourceCulture);
            }
        }

        public static string Month1 {
            get {
                return ResourceManager.GetString("Month1", resourceCulture);
            }
        }

        public static string Months {
            get {
                return ResourceManager.GetString("Months", resourceCulture);
            }
        }

        public static string More {
            get {
                return ResourceManager.GetString("More", resourceCulture);
            }
        }

        public static string MoreResultsAreAvailableToSeeMoreResultsRefineYourSearchOptions {
            get {
                return ResourceManager.GetString("MoreResultsAreAvailableToSeeMoreResultsRefineYourSearchOptions", resourceCulture);
            }
        }

        public static string Morning {
            get {
                return ResourceManager.GetString("Morning", resourceCulture);
            }
        }

        public static string MorphinePump {
            get {
                return ResourceManager.GetString("MorphinePump", resourceCulture);
            }
        }

        public static string MostRecentInsuranceCard {
            get {
                return ResourceManager.GetString("MostRecentInsuranceCard", resourceCulture);
            }
        }

        public static string Move {
            get {
                return ResourceManager.GetString("Move", resourceCulture);
            }
        }

        public static string MoveDown {
            get {
                return ResourceManager.GetString("MoveDown", resourceCulture);
            }
        }

        public static string MoveNext {
            get {
                return ResourceManager.GetString("MoveNext", resourceCulture);
            }
        }

        public static string MovePrevious {
            get {
                return ResourceManager.GetString("MovePrevious", resourceCulture);
            }
        }

        public static string MoveStudylparenSrparen {
            get {
                return ResourceManager.GetString("MoveStudylparenSrparen", resourceCulture);
            }
        }

        public static string MoveToExamLevel {
            get {
                return ResourceManager.GetString("MoveToExamLevel", resourceCulture);
            }
        }

        public static string MoveToInbox {
            get {
                return ResourceManager.GetString("MoveToInbox", resourceCulture);
            }
        }

        public static string MoveToNextTabGroup {
            get {
                return ResourceManager.GetString("MoveToNextTabGroup", resourceCulture);
            }
        }

        public static string MoveToOrderLevel {
            get {
                return ResourceManager.GetString("MoveToOrderLevel", resourceCulture);
            }
        }

        public static string MoveToPatientLevel {
            get {
                return ResourceManager.GetString("MoveToPatientLevel", resourceCulture);
            }
        }

        public static string MoveToPreviousTabGroup {
            get {
                return ResourceManager.GetString("MoveToPreviousTabGroup", resourceCulture);
            }
        }

        public static string Movetostatus {
            get {
                return ResourceManager.GetString("Movetostatus", resourceCulture);
            }
        }

        public static string MoveUp {
            get {
                return ResourceManager.GetString("MoveUp", resourceCulture);
            }
        }

        public static string MRISafetyStatuscolon {
            get {
                return ResourceManager.GetString("MRISafetyStatuscolon", resourceCulture);
            }
        }

        public static string CALVERO {
            get {
                return ResourceManager.GetString("CALVERO", resourceCulture);
            }
        }

        public static string CALVERO0lparen12rparen {
            get {
                return ResourceManager.GetString("CALVERO0lparen12rparen", resourceCulture);
            }
        }

        public static string CALVERO1 {
            get {
                return ResourceManager.GetString("CALVERO1", resourceCulture);
            }
        }

        public static string CALVERO2 {
            get {
                return ResourceManager.GetString("CALVERO2", resourceCulture);
            }
        }

        public static string MRNcolon {
            get {
                return ResourceManager.GetString("MRNcolon", resourceCulture);
            }
        }

        public static string MRNcolon0 {
            get {
                return ResourceManager.GetString("MRNcolon0", resourceCulture);
            }
        }

        public static string MRNcolon0N {
            get {
                return ResourceManager.GetString("MRNcolon0N", resourceCulture);
            }
        }

        public static string MRNcolonT0 {
            get {
                return ResourceManager.GetString("MRNcolonT0", resourceCulture);
            }
        }

        public static string CALVEROOrIssuerOfIDNotSpecified {
            get {
                return ResourceManager.GetString("CALVEROOrIssuerOfIDNotSpecified", resourceCulture);
            }
        }

        public static string Mrns {
            get {
                return ResourceManager.GetString("Mrns", resourceCulture);
            }
        }

        public static string MsgNoAddressOnFile {
            get {
                return ResourceManager.GetString("MsgNoAddressOnFile", resourceCulture);
            }
        }

        public static string MU {
            get {
                return ResourceManager.GetString("MU", resourceCulture);
            }
        }

        public static string MulitplefilessharethesameoutputpathperiodEachfilemustwritetoauniqueoutputpathperiod {
            get {
                return ResourceManager.GetString("MulitplefilessharethesameoutputpathperiodEachfilemustwritetoauniqueoutputpathperiod", resourceCulture);
            }
        }

        public static string MultiplePatients {
            get {
                return ResourceManager.GetString("MultiplePatients", resourceCulture);
            }
        }

        public static string MultipleScheduledOrders {
            get {
                return ResourceManager.GetString("MultipleScheduledOrders", resourceCulture);
            }
        }

        public static string MultipleScheduledStudies {
            get {
                return ResourceManager.GetString("MultipleScheduledStudies", resourceCulture);
            }
        }

        public static string MultipleStudies {
            get {
                return ResourceManager.GetString("MultipleStudies", resourceCulture);
            }
        }

        public static string Multiply {
            get {
                return ResourceManager.GetString("Multiply", resourceCulture);
            }
        }

        public static string MultiStudy {
            get {
                return ResourceManager.GetString("MultiStudy", resourceCulture);
            }
        }

        public static string MultiStudyN {
            get {
                return ResourceManager.GetString("MultiStudyN", resourceCulture);
            }
        }

        public static string MUQuickAddEditDialog {
            get {
                return ResourceManager.GetString("MUQuickAddEditDialog", resourceCulture);
            }
        }

        public static string MURequired {
            get {
                return ResourceManager.GetString("MURequired", resourceCulture);
            }
        }

        public static string MustBeEnteredBeforeTheExamCanBeCompleted {
            get {
                return ResourceManager.GetString("MustBeEnteredBeforeTheExamCanBeCompleted", resourceCulture);
            }
        }

        public static string mustbeenteredbeforetheexamcanbecompletedlc {
            get {
                return ResourceManager.GetString("mustbeenteredbeforetheexamcanbecompletedlc", resourceCulture);
            }
        }

        public static string MustBeEnteredBeforeTheExamCanBeStarted {
            get {
                return ResourceManager.GetString("MustBeEnteredBeforeTheExamCanBeStarted", resourceCulture);
            }
        }

        public static string mustbeenteredbeforetheexamcanbestartedlc {
            get {
                return ResourceManager.GetString("mustbeenteredbeforetheexamcanbestartedlc", resourceCulture);
            }
        }

        public static string MustBeLessThan10000 {
            get {
                return ResourceManager.GetString("MustBeLessThan10000", resourceCulture);
            }
        }

        public static string MustSaveChanges {
            get {
                return ResourceManager.GetString("MustSaveChanges", resourceCulture);
            }
        }

        public static string MyFields {
            get {
                return ResourceManager.GetString("MyFields", resourceCulture);
            }
        }

        public static string mygrouplc {
            get {
                return ResourceManager.GetString("mygrouplc", resourceCulture);
            }
        }

        public static string MyMacros {
            get {
                return ResourceManager.GetString("MyMacros", resourceCulture);
            }
        }

        public static string MyName {
            get {
                return ResourceManager.GetString("MyName", resourceCulture);
            }
        }

        public static string MyNormalTemplate {
            get {
                return ResourceManager.GetString("MyNormalTemplate", resourceCulture);
            }
        }

        public static string Mypeerreviewofthisreportis {
            get {
                return ResourceManager.GetString("Mypeerreviewofthisreportis", resourceCulture);
            }
        }

        public static string MySavedItems {
            get {
                return ResourceManager.GetString("MySavedItems", resourceCulture);
            }
        }

        public static string MyTemplates {
            get {
                return ResourceManager.GetString("MyTemplates", resourceCulture);
            }
        }

        public static string MyTitle {
            get {
                return ResourceManager.GetString("MyTitle", resourceCulture);
            }
        }

        public static string NA {
            get {
                return ResourceManager.GetString("NA", resourceCulture);
            }
        }

        public static string NA1 {
            get {
                return ResourceManager.GetString("NA1", resourceCulture);
            }
        }

        public static string NAcolonImagesImportedFromCD {
            get {
                return ResourceManager.GetString("NAcolonImagesImportedFromCD", resourceCulture);
            }
        }

        public static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }

        public static string Name0CALVEROAccession {
            get {
                return ResourceManager.GetString("Name0CALVEROAccession", resourceCulture);
            }
        }

        public static string Name0CALVEROAccession1 {
            get {
                return ResourceManager.GetString("Name0CALVEROAccession1", resourceCulture);
            }
        }

        public static string Name0CALVEROAccessionasterikConfirmationnumberdollarAuthnumber {
            get {
                return ResourceManager.GetString("Name0CALVEROAccessionasterikConfirmationnumberdollarAuthnumber", resourceCulture);
            }
        }

        public static string Name0CALVEROAccessionasterikConfirmationnumbertildeBISN {
            get {
                return ResourceManager.GetString("Name0CALVEROAccessionasterikConfirmationnumbertildeBISN", resourceCulture);
            }
        }

        public static string Name0CALVEROAccessionasterikConfirmationnumbertildeBISNdollarAuthnumber {
            get {
                return ResourceManager.GetString("Name0CALVEROAccessionasterikConfirmationnumbertildeBISNdollarAuthnumber", resourceCulture);
            }
        }

        public static string Name1 {
            get {
                return ResourceManager.GetString("Name1", resourceCulture);
            }
        }

        public static string Name2 {
            get {
                return ResourceManager.GetString("Name2", resourceCulture);
            }
        }

        public static string Name3 {
            get {
                return ResourceManager.GetString("Name3", resourceCulture);
            }
        }

        public static string NameDOBMRN {
            get {
                return ResourceManager.GetString("NameDOBMRN", resourceCulture);
            }
        }

        public static string NameIsRequired {
            get {
                return ResourceManager.GetString("NameIsRequired", resourceCulture);
            }
        }

        public static string NameonCard {
            get {
                return ResourceManager.GetString("NameonCard", resourceCulture);
            }
        }

        public static string NamePhoneCityState {
            get {
                return ResourceManager.GetString("NamePhoneCityState", resourceCulture);
            }
        }

        public static string NamePhonecolonUserID {
            get {
                return ResourceManager.GetString("NamePhonecolonUserID", resourceCulture);
            }
        }

        public static string NatureOfInjury {
            get {
                return ResourceManager.GetString("NatureOfInjury", resourceCulture);
            }
        }

        public static string NatureOfInjurycolon {
            get {
                return ResourceManager.GetString("NatureOfInjurycolon", resourceCulture);
            }
        }

        public static string Navigation {
            get {
                return ResourceManager.GetString("Navigation", resourceCulture);
            }
        }

        public static string NDC {
            get {
                return ResourceManager.GetString("NDC", resourceCulture);
            }
        }

        public static string NeedARadarAccount {
            get {
                return ResourceManager.GetString("NeedARadarAccount", resourceCulture);
            }
        }

        public static string needstobeverifiedwhendocumentsarepickeduplc {
            get {
                return ResourceManager.GetString("needstobeverifiedwhendocumentsarepickeduplc", resourceCulture);
            }
        }

        public static string NeitherATechnologistNorARadiologistHasBeenAssignedToThisRoomPleaseNoteThatAdjustmentsMayBeRequiredBasedOnResourceAvailability {
            get {
                return ResourceManager.GetString("NeitherATechnologistNorARadiologistHasBeenAssignedToThisRoomPleaseNoteThatAdjustmentsMayBeRequiredBasedOnResourceAvailability", resourceCulture);
            }
        }

        public static string NetworkPrinterCode {
            get {
                return ResourceManager.GetString("NetworkPrinterCode", resourceCulture);
            }
        }

        public static string New {
            get {
                return ResourceManager.GetString("New", resourceCulture);
            }
        }

        public static string New1 {
            get {
                return ResourceManager.GetString("New1", resourceCulture);
            }
        }

        public static string NewAppointment {
            get {
                return ResourceManager.GetString("NewAppointment", resourceCulture);
            }
        }

        public static string NewAttachments {
            get {
                return ResourceManager.GetString("NewAttachments", resourceCulture);
            }
        }

        public static string NewAttachmentsHaveBeenReceived {
            get {
                return ResourceManager.GetString("NewAttachmentsHaveBeenReceived", resourceCulture);
            }
        }

        public static string NewCondition {
            get {
                return ResourceManager.GetString("NewCondition", resourceCulture);
            }
        }

        public static string NewConsult {
            get {
                return ResourceManager.GetString("NewConsult", resourceCulture);
            }
        }

        public static string NewDocument {
            get {
                return ResourceManager.GetString("NewDocument", resourceCulture);
            }
        }

        public static string NewerVersionExists {
            get {
                return ResourceManager.GetString("NewerVersionExists", resourceCulture);
            }
        }

        public static string NewField {
            get {
                return ResourceManager.GetString("NewField", resourceCulture);
            }
        }

        public static string NewFieldperiodperiodperiod {
            get {
                return ResourceManager.GetString("NewFieldperiodperiodperiod", resourceCulture);
            }
        }

        public static string NewFolder {
            get {
                return ResourceManager.GetString("NewFolder", resourceCulture);
            }
        }

        public static string NewHorizontalTabGroup {
            get {
                return ResourceManager.GetString("NewHorizontalTabGroup", resourceCulture);
            }
        }

        public static string NewLayout {
            get {
                return ResourceManager.GetString("NewLayout", resourceCulture);
            }
        }

        public static string NewMessage {
            get {
                return ResourceManager.GetString("NewMessage", resourceCulture);
            }
        }

        public static string NewOption {
            get {
                return ResourceManager.GetString("NewOption", resourceCulture);
            }
        }

        public static string NewOrder {
            get {
                return ResourceManager.GetString("NewOrder", resourceCulture);
            }
        }

        public static string Newpassword {
            get {
                return ResourceManager.GetString("Newpassword", resourceCulture);
            }
        }

        public static string NewPasswordAcceptable {
            get {
                return ResourceManager.GetString("NewPasswordAcceptable", resourceCulture);
            }
        }

        public static string NewPasswordAndRepeatNewPasswordDoNotMatch {
            get {
                return ResourceManager.GetString("NewPasswordAndRepeatNewPasswordDoNotMatch", resourceCulture);
            }
        }

        public static string NewPasswordMustBeAtLeast6CharactersLong {
            get {
                return ResourceManager.GetString("NewPasswordMustBeAtLeast6CharactersLong", resourceCulture);
            }
        }

        public static string NewPatient {
            get {
                return ResourceManager.GetString("NewPatient", resourceCulture);
            }
        }

        public static string NewPatientfwdslashNewAppointment {
            get {
                return ResourceManager.GetString("NewPatientfwdslashNewAppointment", resourceCulture);
            }
        }

        public static string NewPatientNewAppointment {
            get {
                return ResourceManager.GetString("NewPatientNewAppointment", resourceCulture);
            }
        }

        public static string NewPolicySubscriberN0N12 {
            get {
                return ResourceManager.GetString("NewPolicySubscriberN0N12", resourceCulture);
            }
        }

        public static string NewPtplusApt {
            get {
                return ResourceManager.GetString("NewPtplusApt", resourceCulture);
            }
        }

        public static string NewReadingGroup {
            get {
                return ResourceManager.GetString("NewReadingGroup", resourceCulture);
            }
        }

        public static string NewRelatedLabOrder {
            get {
                return ResourceManager.GetString("NewRelatedLabOrder", resourceCulture);
            }
        }

        public static string NewRelatedObservation {
            get {
                return ResourceManager.GetString("NewRelatedObservation", resourceCulture);
            }
        }

        public static string NewSchedule {
            get {
                return ResourceManager.GetString("NewSchedule", resourceCulture);
            }
        }

        public static string NewSecureMessage {
            get {
                return ResourceManager.GetString("NewSecureMessage", resourceCulture);
            }
        }

        public static string NewStatus {
            get {
                return ResourceManager.GetString("NewStatus", resourceCulture);
            }
        }

        public static string NewVerticalTabGroup {
            get {
                return ResourceManager.GetString("NewVerticalTabGroup", resourceCulture);
            }
        }

        public static string NewWalkIn {
            get {
                return ResourceManager.GetString("NewWalkIn", resourceCulture);
            }
        }

        public static string Next {
            get {
                return ResourceManager.GetString("Next", resourceCulture);
            }
        }

        public static string Next14Days {
            get {
                return ResourceManager.GetString("Next14Days", resourceCulture);
            }
        }

        public static string Next24Hours {
            get {
                return ResourceManager.GetString("Next24Hours", resourceCulture);
            }
        }

        public static string Next60Minutes {
            get {
                return ResourceManager.GetString("Next60Minutes", resourceCulture);
            }
        }

        public static string Next7Days {
            get {
                return ResourceManager.GetString("Next7Days", resourceCulture);
            }
        }

        public static string Next7Days1 {
            get {
                return ResourceManager.GetString("Next7Days1", resourceCulture);
            }
        }

        public static string NextDay {
            get {
                return ResourceManager.GetString("NextDay", resourceCulture);
            }
        }

        public static string NextDays {
            get {
                return ResourceManager.GetString("NextDays", resourceCulture);
            }
        }

        public static string nextfieldcolonlc {
            get {
                return ResourceManager.GetString("nextfieldcolonlc", resourceCulture);
            }
        }

        public static string NextFieldlparenCtrlplusrsqbrktrparen {
            get {
                return ResourceManager.GetString("NextFieldlparenCtrlplusrsqbrktrparen", resourceCulture);
            }
        }

        public static string NextFollowUp {
            get {
                return ResourceManager.GetString("NextFollowUp", resourceCulture);
            }
        }

        public static string NextFollowUp1 {
            get {
                return ResourceManager.GetString("NextFollowUp1", resourceCulture);
            }
        }

        public static string NextFollowUpType {
            get {
                return ResourceManager.GetString("NextFollowUpType", resourceCulture);
            }
        }

        public static string NextFollowUpType1 {
            get {
                return ResourceManager.GetString("NextFollowUpType1", resourceCulture);
            }
        }

        public static string NextFollowUpTypeCode {
            get {
                return ResourceManager.GetString("NextFollowUpTypeCode", resourceCulture);
            }
        }

        public static string NextIn0 {
            get {
                return ResourceManager.GetString("NextIn0", resourceCulture);
            }
        }

        public static string NextLetter {
            get {
                return ResourceManager.GetString("NextLetter", resourceCulture);
            }
        }

        public static string NextMonth {
            get {
                return ResourceManager.GetString("NextMonth", resourceCulture);
            }
        }

        public static string NextPage {
            get {
                return ResourceManager.GetString("NextPage", resourceCulture);
            }
        }

        public static string NextPage1 {
            get {
                return ResourceManager.GetString("NextPage1", resourceCulture);
            }
        }

        public static string nextsectioncolonlc {
            get {
                return ResourceManager.GetString("nextsectioncolonlc", resourceCulture);
            }
        }

        public static string NextSectionlparenCtrlplusrparen {
            get {
                return ResourceManager.GetString("NextSectionlparenCtrlplusrparen", resourceCulture);
            }
        }

        public static string NextWeek {
            get {
                return ResourceManager.GetString("NextWeek", resourceCulture);
            }
        }

        public static string Nippleinvolved {
            get {
                return ResourceManager.GetString("Nippleinvolved", resourceCulture);
            }
        }

        public static string No {
            get {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }

        public static string NoAddressOnFile {
            get {
                return ResourceManager.GetString("NoAddressOnFile", resourceCulture);
            }
        }

        public static string NoAddressOnFileBracket {
            get {
                return ResourceManager.GetString("NoAddressOnFileBracket", resourceCulture);
            }
        }

        public static string NoAlternate {
            get {
                return ResourceManager.GetString("NoAlternate", resourceCulture);
            }
        }

        public static string Noalternatephone {
            get {
                return ResourceManager.GetString("Noalternatephone", resourceCulture);
            }
        }

        public static string NoAUCAssessmentsAvailable {
            get {
                return ResourceManager.GetString("NoAUCAssessmentsAvailable", resourceCulture);
            }
        }

        public static string NoAudioAvailable {
            get {
                return ResourceManager.GetString("NoAudioAvailable", resourceCulture);
            }
        }

        public static string NoAudioDevices {
            get {
                return ResourceManager.GetString("NoAudioDevices", resourceCulture);
            }
        }

        public static string Nochange {
            get {
                return ResourceManager.GetString("Nochange", resourceCulture);
            }
        }

        public static string NoContent {
            get {
                return ResourceManager.GetString("NoContent", resourceCulture);
            }
        }

        public static string NoContentAvailable {
            get {
                return ResourceManager.GetString("NoContentAvailable", resourceCulture);
            }
        }

        public static string NoContentExistsForThisModel {
            get {
                return ResourceManager.GetString("NoContentExistsForThisModel", resourceCulture);
            }
        }

        public static string NoCopyOptionsWereSelectedSoThereAreNoValuesToCopy {
            get {
                return ResourceManager.GetString("NoCopyOptionsWereSelectedSoThereAreNoValuesToCopy", resourceCulture);
            }
        }

        public static string NoCreditCard {
            get {
                return ResourceManager.GetString("NoCreditCard", resourceCulture);
            }
        }

        public static string NoDataToDisplay {
            get {
                return ResourceManager.GetString("NoDataToDisplay", resourceCulture);
            }
        }

        public static string NoDeliveryAddressOnFileNoAppointmentSummaryInvitationWillBeSend {
            get {
                return ResourceManager.GetString("NoDeliveryAddressOnFileNoAppointmentSummaryInvitationWillBeSend", resourceCulture);
            }
        }

        public static string Nodespositive {
            get {
                return ResourceManager.GetString("Nodespositive", resourceCulture);
            }
        }

        public static string Nodesremoved {
            get {
                return ResourceManager.GetString("Nodesremoved", resourceCulture);
            }
        }

        public static string NoDocumentModelsAvailableToBeLoadedLoadedABlankDocument {
            get {
                return ResourceManager.GetString("NoDocumentModelsAvailableToBeLoadedLoadedABlankDocument", resourceCulture);
            }
        }

        public static string NoExtraDataIsAvailableForDisplay {
            get {
                return ResourceManager.GetString("NoExtraDataIsAvailableForDisplay", resourceCulture);
            }
        }

        public static string NoFilter {
            get {
                return ResourceManager.GetString("NoFilter", resourceCulture);
            }
        }

        public static string Nofiltersapplied {
            get {
                return ResourceManager.GetString("Nofiltersapplied", resourceCulture);
            }
        }

        public static string NoImageRequestsToDisplay {
            get {
                return ResourceManager.GetString("NoImageRequestsToDisplay", resourceCulture);
            }
        }

        public static string NoImagesWereImported {
            get {
                return ResourceManager.GetString("NoImagesWereImported", resourceCulture);
            }
        }

        public static string NoImpressionToDisplay {
            get {
                return ResourceManager.GetString("NoImpressionToDisplay", resourceCulture);
            }
        }

        public static string Nolongermenstruating {
            get {
                return ResourceManager.GetString("Nolongermenstruating", resourceCulture);
            }
        }

        public static string NoManualStatusChangesArePossibleForExamsInThisStatus {
            get {
                return ResourceManager.GetString("NoManualStatusChangesArePossibleForExamsInThisStatus", resourceCulture);
            }
        }

        public static string Nomaskforleftcurly0rightcurly {
            get {
                return ResourceManager.GetString("Nomaskforleftcurly0rightcurly", resourceCulture);
            }
        }

        public static string NoMatchesFound {
            get {
                return ResourceManager.GetString("NoMatchesFound", resourceCulture);
            }
        }

        public static string NoMessageSelectedToSend {
            get {
                return ResourceManager.GetString("NoMessageSelectedToSend", resourceCulture);
            }
        }

        public static string None {
            get {
                return ResourceManager.GetString("None", resourceCulture);
            }
        }

        public static string NoneOfYourSitesHaveBeenConfiguredForImportingImages {
            get {
                return ResourceManager.GetString("NoneOfYourSitesHaveBeenConfiguredForImportingImages", resourceCulture);
            }
        }

        public static string NonMetricMeasures {
            get {
                return ResourceManager.GetString("NonMetricMeasures", resourceCulture);
            }
        }

        public static string NoPaper {
            get {
                return ResourceManager.GetString("NoPaper", resourceCulture);
            }
        }

        public static string NoPatientFoundMatchingYourSearch {
            get {
                return ResourceManager.GetString("NoPatientFoundMatchingYourSearch", resourceCulture);
            }
        }

        public static string NoPatientSelected {
            get {
                return ResourceManager.GetString("NoPatientSelected", resourceCulture);
            }
        }

        public static string NoPatientWasFoundInTheExternalSystemBasedOnThePatientIDInRISNwouldYouLikeToSearchBasedOnOtherPatientInformationqmark {
            get {
                return ResourceManager.GetString("NoPatientWasFoundInTheExternalSystemBasedOnThePatientIDInRISNwouldYouLikeToSearchBased" +
                        "OnOtherPatientInformationqmark", resourceCulture);
            }
        }

        public static string NoPersonFoundMatchingYourSearch {
            get {
                return ResourceManager.GetString("NoPersonFoundMatchingYourSearch", resourceCulture);
            }
        }

        public static string NoPlaybackDevices {
            get {
                return ResourceManager.GetString("NoPlaybackDevices", resourceCulture);
            }
        }

        public static string NoPortalsAreAvailableForThisItem {
            get {
                return ResourceManager.GetString("NoPortalsAreAvailableForThisItem", resourceCulture);
            }
        }

        public static string NoPracticeSpecified {
            get {
                return ResourceManager.GetString("NoPracticeSpecified", resourceCulture);
            }
        }

        public static string NoProcedureCodesAssigned {
            get {
                return ResourceManager.GetString("NoProcedureCodesAssigned", resourceCulture);
            }
        }

        public static string NoProcedureSpecified {
            get {
                return ResourceManager.GetString("NoProcedureSpecified", resourceCulture);
            }
        }

        public static string NoRadAssignedToRoom {
            get {
                return ResourceManager.GetString("NoRadAssignedToRoom", resourceCulture);
            }
        }

        public static string NoRecommendationSelected {
            get {
                return ResourceManager.GetString("NoRecommendationSelected", resourceCulture);
            }
        }

        public static string NoRecordingDevices {
            get {
                return ResourceManager.GetString("NoRecordingDevices", resourceCulture);
            }
        }

        public static string NoReport {
            get {
                return ResourceManager.GetString("NoReport", resourceCulture);
            }
        }

        public static string NoReportPermissionsHaveBeenAssignedPleaseSeeYourRISAdministrator {
            get {
                return ResourceManager.GetString("NoReportPermissionsHaveBeenAssignedPleaseSeeYourRISAdministrator", resourceCulture);
            }
        }

        public static string NoReportsFoundMatchingTheFolderFilter {
            get {
                return ResourceManager.GetString("NoReportsFoundMatchingTheFolderFilter", resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591
