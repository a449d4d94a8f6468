namespace Localization {
    using System;
    
    
    /// <summary>
    ///   Resource lookup strongly typed class.
    /// </summary>
    public partial class Lang {

        /// <summary>
        ///   Looks up a localized string similar to (Linked: {0}).
        /// </summary>
        public static string leftparenLinkedleftcurly0rightcurlyrightparen {
            get {
                return ResourceManager.GetString("leftparenLinkedleftcurly0rightcurlyrightparen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to [primary]lc.
        /// </summary>
        public static string leftsqbracketprimaryrightsqbracketlc {
            get {
                return ResourceManager.GetString("leftsqbracketprimaryrightsqbracketlc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Legacy Report.
        /// </summary>
        public static string LegacyReport {
            get {
                return ResourceManager.GetString("LegacyReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Legacy Report.
        /// </summary>
        public static string LegacyReport1 {
            get {
                return ResourceManager.GetString("LegacyReport1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Legacy Report with Measurements ({0}){1}.
        /// </summary>
        public static string LegacyReportleftcurly0rightcurlyleftcurly1rightcurly {
            get {
                return ResourceManager.GetString("LegacyReportleftcurly0rightcurlyleftcurly1rightcurly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Legal authenticator.
        /// </summary>
        public static string Legalauthenticator {
            get {
                return ResourceManager.GetString("Legalauthenticator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Legal Authenticator(Not Specified).
        /// </summary>
        public static string LegalAuthenticatorNotSpecified {
            get {
                return ResourceManager.GetString("LegalAuthenticatorNotSpecified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Legal Authenticators have not been configured. Please see your RIS administrator..
        /// </summary>
        public static string LegalAuthenticatorsHaveNotBeenConfiguredPleaseSeeYourRISAdministrator {
            get {
                return ResourceManager.GetString("LegalAuthenticatorsHaveNotBeenConfiguredPleaseSeeYourRISAdministrator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Legal Documents.
        /// </summary>
        public static string LegalDocuments {
            get {
                return ResourceManager.GetString("LegalDocuments", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Legend.
        /// </summary>
        public static string Legend {
            get {
                return ResourceManager.GetString("Legend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lesion Classification.
        /// </summary>
        public static string LesionClassification {
            get {
                return ResourceManager.GetString("LesionClassification", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lesion classification.
        /// </summary>
        public static string Lesionclassification1 {
            get {
                return ResourceManager.GetString("Lesionclassification1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Less.
        /// </summary>
        public static string Less {
            get {
                return ResourceManager.GetString("Less", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;=.
        /// </summary>
        public static string LessOrEqual {
            get {
                return ResourceManager.GetString("LessOrEqual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;.
        /// </summary>
        public static string LessThan {
            get {
                return ResourceManager.GetString("LessThan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Less than.
        /// </summary>
        public static string Lessthan1 {
            get {
                return ResourceManager.GetString("Lessthan1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Less than or equals.
        /// </summary>
        public static string Lessthanorequals {
            get {
                return ResourceManager.GetString("Lessthanorequals", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Less Than or Equal To.
        /// </summary>
        public static string LessThanOrEqualTo {
            get {
                return ResourceManager.GetString("LessThanOrEqualTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Letter Of Intent.
        /// </summary>
        public static string LetterOfIntent {
            get {
                return ResourceManager.GetString("LetterOfIntent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Level.
        /// </summary>
        public static string Level {
            get {
                return ResourceManager.GetString("Level", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to License.
        /// </summary>
        public static string License {
            get {
                return ResourceManager.GetString("License", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to License.
        /// </summary>
        public static string LIcense1 {
            get {
                return ResourceManager.GetString("LIcense1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lidocaine/Novocaine.
        /// </summary>
        public static string LidocaineNovocaine {
            get {
                return ResourceManager.GetString("LidocaineNovocaine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to like.
        /// </summary>
        public static string Like {
            get {
                return ResourceManager.GetString("Like", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Likely to be clinically significant.
        /// </summary>
        public static string Likelytobeclinicallysignificant {
            get {
                return ResourceManager.GetString("Likelytobeclinicallysignificant", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Likely To Be Significant.
        /// </summary>
        public static string LikelyToBeSignificant {
            get {
                return ResourceManager.GetString("LikelyToBeSignificant", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Linked.
        /// </summary>
        public static string Linked {
            get {
                return ResourceManager.GetString("Linked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Linked Contacts.
        /// </summary>
        public static string LinkedContacts {
            get {
                return ResourceManager.GetString("LinkedContacts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Linked  ID.
        /// </summary>
        public static string LinkedID {
            get {
                return ResourceManager.GetString("LinkedID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Linked Studies.
        /// </summary>
        public static string LinkedStudies {
            get {
                return ResourceManager.GetString("LinkedStudies", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Linked Study.
        /// </summary>
        public static string LinkedStudy {
            get {
                return ResourceManager.GetString("LinkedStudy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Linked study:.
        /// </summary>
        public static string Linkedstudycolon {
            get {
                return ResourceManager.GetString("Linkedstudycolon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Link Studies.
        /// </summary>
        public static string LinkStudies {
            get {
                return ResourceManager.GetString("LinkStudies", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Link To Patient.
        /// </summary>
        public static string LinkToPatient {
            get {
                return ResourceManager.GetString("LinkToPatient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to List (Ctrl+L).
        /// </summary>
        public static string ListlparenCtrlplusLrparen {
            get {
                return ResourceManager.GetString("ListlparenCtrlplusLrparen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to List of Site Overrides for Form Min/Max Wait Time.
        /// </summary>
        public static string Listofsiteoverridesforminmaxwaittime {
            get {
                return ResourceManager.GetString("Listofsiteoverridesforminmaxwaittime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to List Settings.
        /// </summary>
        public static string ListSettings {
            get {
                return ResourceManager.GetString("ListSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to List value cannot be changed until errors are corrected in the data grid..
        /// </summary>
        public static string ListValueCannotBeChangedUntilErrorsAreCorrectedInDataGrid {
            get {
                return ResourceManager.GetString("ListValueCannotBeChangedUntilErrorsAreCorrectedInDataGrid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load All Carriers.
        /// </summary>
        public static string LoadAllCarriers {
            get {
                return ResourceManager.GetString("LoadAllCarriers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load Audio.
        /// </summary>
        public static string LoadAudio {
            get {
                return ResourceManager.GetString("LoadAudio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load this document model value.
        /// </summary>
        public static string LoadDocumentModelValue {
            get {
                return ResourceManager.GetString("LoadDocumentModelValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loaded in PACS background.
        /// </summary>
        public static string LoadedinPACSbackground {
            get {
                return ResourceManager.GetString("LoadedinPACSbackground", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load images.
        /// </summary>
        public static string LoadImages {
            get {
                return ResourceManager.GetString("LoadImages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading.
        /// </summary>
        public static string Loading {
            get {
                return ResourceManager.GetString("Loading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading Audio.
        /// </summary>
        public static string LoadingAudio {
            get {
                return ResourceManager.GetString("LoadingAudio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading From CD {0} Of {1}.
        /// </summary>
        public static string LoadingFromCD0Of1 {
            get {
                return ResourceManager.GetString("LoadingFromCD0Of1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading Images.
        /// </summary>
        public static string LoadingImages {
            get {
                return ResourceManager.GetString("LoadingImages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading Mmodal.
        /// </summary>
        public static string LoadingMmodal {
            get {
                return ResourceManager.GetString("LoadingMmodal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading Peer Review QA.
        /// </summary>
        public static string LoadingPeerReviewQA {
            get {
                return ResourceManager.GetString("LoadingPeerReviewQA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading, Please Wait...
        /// </summary>
        public static string LoadingPleaseWait {
            get {
                return ResourceManager.GetString("LoadingPleaseWait", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading The Attachments Screen.
        /// </summary>
        public static string LoadingTheAttachmentsScreen {
            get {
                return ResourceManager.GetString("LoadingTheAttachmentsScreen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading The Editor Screen.
        /// </summary>
        public static string LoadingTheEditorScreen {
            get {
                return ResourceManager.GetString("LoadingTheEditorScreen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading The New Order Screen.
        /// </summary>
        public static string LoadingTheNewOrderScreen {
            get {
                return ResourceManager.GetString("LoadingTheNewOrderScreen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading The New Patient Screen.
        /// </summary>
        public static string LoadingTheNewPatientScreen {
            get {
                return ResourceManager.GetString("LoadingTheNewPatientScreen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading The Radiologist Screen.
        /// </summary>
        public static string LoadingTheRadiologistScreen {
            get {
                return ResourceManager.GetString("LoadingTheRadiologistScreen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading worklist.
        /// </summary>
        public static string LoadingWorklist {
            get {
                return ResourceManager.GetString("LoadingWorklist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load Shapes.
        /// </summary>
        public static string LoadShapes {
            get {
                return ResourceManager.GetString("LoadShapes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load XML.
        /// </summary>
        public static string LoadXML {
            get {
                return ResourceManager.GetString("LoadXML", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loc.
        /// </summary>
        public static string Loc {
            get {
                return ResourceManager.GetString("Loc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Location.
        /// </summary>
        public static string Location {
            get {
                return ResourceManager.GetString("Location", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Location.
        /// </summary>
        public static string Location1 {
            get {
                return ResourceManager.GetString("Location1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Location:.
        /// </summary>
        public static string LocationcolonT0 {
            get {
                return ResourceManager.GetString("LocationcolonT0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Locations Near: .
        /// </summary>
        public static string LocationsNear0 {
            get {
                return ResourceManager.GetString("LocationsNear0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Locations Near: {0} ({1}).
        /// </summary>
        public static string LocationsNear0lparen1rparen {
            get {
                return ResourceManager.GetString("LocationsNear0lparen1rparen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Locked By.
        /// </summary>
        public static string LockedBy {
            get {
                return ResourceManager.GetString("LockedBy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Locked By ({0}).
        /// </summary>
        public static string LockedByName {
            get {
                return ResourceManager.GetString("LockedByName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lock JalrevelRIS After.
        /// </summary>
        public static string LockJalrevelRISAfter {
            get {
                return ResourceManager.GetString("LockJalrevelRISAfter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lock is required to update this order.
        /// </summary>
        public static string LockIsRequiredToUpdateThisOrder {
            get {
                return ResourceManager.GetString("LockIsRequiredToUpdateThisOrder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Locks.
        /// </summary>
        public static string Locks {
            get {
                return ResourceManager.GetString("Locks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lock Times.
        /// </summary>
        public static string LockTimes {
            get {
                return ResourceManager.GetString("LockTimes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Log.
        /// </summary>
        public static string Log {
            get {
                return ResourceManager.GetString("Log", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Log control codes: {0}.
        /// </summary>
        public static string Logcontrolcodecolon0 {
            get {
                return ResourceManager.GetString("Logcontrolcodecolon0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Logical.
        /// </summary>
        public static string Logical {
            get {
                return ResourceManager.GetString("Logical", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Logical AND.
        /// </summary>
        public static string LogicalAND {
            get {
                return ResourceManager.GetString("LogicalAND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Logical NOT.
        /// </summary>
        public static string LogicalNOT {
            get {
                return ResourceManager.GetString("LogicalNOT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Logical OR.
        /// </summary>
        public static string LogicalOR {
            get {
                return ResourceManager.GetString("LogicalOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Login Completed.
        /// </summary>
        public static string LoginCompleted {
            get {
                return ResourceManager.GetString("LoginCompleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Login Failed.
        /// </summary>
        public static string LoginFailed {
            get {
                return ResourceManager.GetString("LoginFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Login Failed For Unspecified Reason.
        /// </summary>
        public static string LoginFailedForUnspecifiedReason {
            get {
                return ResourceManager.GetString("LoginFailedForUnspecifiedReason", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Log In nudge.
        /// </summary>
        public static string LogInRADARNudge {
            get {
                return ResourceManager.GetString("LogInRADARNudge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Log In ping.
        /// </summary>
        public static string LogInRADARPing {
            get {
                return ResourceManager.GetString("LogInRADARPing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Login Successful.
        /// </summary>
        public static string LoginSuccessful {
            get {
                return ResourceManager.GetString("LoginSuccessful", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Logo.
        /// </summary>
        public static string Logo {
            get {
                return ResourceManager.GetString("Logo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Logo Override.
        /// </summary>
        public static string LogoOverride {
            get {
                return ResourceManager.GetString("LogoOverride", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lookup [0].
        /// </summary>
        public static string Lookup0 {
            get {
                return ResourceManager.GetString("Lookup0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lookup Tables.
        /// </summary>
        public static string LookupTables {
            get {
                return ResourceManager.GetString("LookupTables", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lot.
        /// </summary>
        public static string Lot {
            get {
                return ResourceManager.GetString("Lot", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lot:.
        /// </summary>
        public static string Lotcolon {
            get {
                return ResourceManager.GetString("Lotcolon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (AUC Review).
        /// </summary>
        public static string lparenAUCReviewrparen {
            get {
                return ResourceManager.GetString("lparenAUCReviewrparen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (Critical Result).
        /// </summary>
        public static string lparenCriticalResultrparen {
            get {
                return ResourceManager.GetString("lparenCriticalResultrparen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (Custom).
        /// </summary>
        public static string lparenCustomrparen {
            get {
                return ResourceManager.GetString("lparenCustomrparen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (Delta).
        /// </summary>
        public static string lparenDeltarparen {
            get {
                return ResourceManager.GetString("lparenDeltarparen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (Gold Card).
        /// </summary>
        public static string lparenGoldCardrparen {
            get {
                return ResourceManager.GetString("lparenGoldCardrparen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (No Indications).
        /// </summary>
        public static string lparenNoIndicationsrparen {
            get {
                return ResourceManager.GetString("lparenNoIndicationsrparen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (Pre-Auth/Gold Card).
        /// </summary>
        public static string lparenPreAuthfwdslashGoldCardrparen {
            get {
                return ResourceManager.GetString("lparenPreAuthfwdslashGoldCardrparen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (Previous notes are not shown when multiple worklist rows are selected).
        /// </summary>
        public static string lparenPreviousNotesAreNotShownWhenMultipleWorklistRowsAreSelectedrparen {
            get {
                return ResourceManager.GetString("lparenPreviousNotesAreNotShownWhenMultipleWorklistRowsAreSelectedrparen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (Protocol Review).
        /// </summary>
        public static string lparenProtocolReviewrparen {
            get {
                return ResourceManager.GetString("lparenProtocolReviewrparen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (Review Only).
        /// </summary>
        public static string lparenReviewOnlyrparen {
            get {
                return ResourceManager.GetString("lparenReviewOnlyrparen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (Unknown).
        /// </summary>
        public static string lparenUnknownrparen {
            get {
                return ResourceManager.GetString("lparenUnknownrparen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (Unknown).
        /// </summary>
        public static string lparenUnknownrparen1 {
            get {
                return ResourceManager.GetString("lparenUnknownrparen1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (Unpopulated).
        /// </summary>
        public static string lparenUnpopulatedrparen {
            get {
                return ResourceManager.GetString("lparenUnpopulatedrparen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (Utilization Review).
        /// </summary>
        public static string lparenUtilizationReviewrparen {
            get {
                return ResourceManager.GetString("lparenUtilizationReviewrparen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to [Choose One].
        /// </summary>
        public static string lsqbrktChooseOnersqbrkt {
            get {
                return ResourceManager.GetString("lsqbrktChooseOnersqbrkt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to [Ext:{0}].
        /// </summary>
        public static string lsqbrktExtcolon0rsqbrkt {
            get {
                return ResourceManager.GetString("lsqbrktExtcolon0rsqbrkt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Macro.
        /// </summary>
        public static string Macro {
            get {
                return ResourceManager.GetString("Macro", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Macro.
        /// </summary>
        public static string Macro1 {
            get {
                return ResourceManager.GetString("Macro1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Macro Editor.
        /// </summary>
        public static string MacroEditor {
            get {
                return ResourceManager.GetString("MacroEditor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Macro Fields.
        /// </summary>
        public static string MacroFields {
            get {
                return ResourceManager.GetString("MacroFields", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Macro is not found, do you want to continue to create macro report..
        /// </summary>
        public static string MacroNotFound {
            get {
                return ResourceManager.GetString("MacroNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Macro Preview Report.
        /// </summary>
        public static string MacroPreviewReport {
            get {
                return ResourceManager.GetString("MacroPreviewReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Macro Maintenance.
        /// </summary>
        public static string Macros {
            get {
                return ResourceManager.GetString("Macros", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Macros.
        /// </summary>
        public static string Macros1 {
            get {
                return ResourceManager.GetString("Macros1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Macro Text.
        /// </summary>
        public static string MacroText {
            get {
                return ResourceManager.GetString("MacroText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Macro type.
        /// </summary>
        public static string Macrotype {
            get {
                return ResourceManager.GetString("Macrotype", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Main.
        /// </summary>
        public static string Main {
            get {
                return ResourceManager.GetString("Main", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Main Contact.
        /// </summary>
        public static string MainContact {
            get {
                return ResourceManager.GetString("MainContact", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maintain field brackets when typing.
        /// </summary>
        public static string Maintainfieldbrackets {
            get {
                return ResourceManager.GetString("Maintainfieldbrackets", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Make Known.
        /// </summary>
        public static string MakeKnown {
            get {
                return ResourceManager.GetString("MakeKnown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Make sure to submit the following source code data file!.
        /// </summary>
        public static string MakeSureToSubmitTheFollowingSourceCodeDataFile {
            get {
                return ResourceManager.GetString("MakeSureToSubmitTheFollowingSourceCodeDataFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Male.
        /// </summary>
        public static string Male {
            get {
                return ResourceManager.GetString("Male", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Malignant.
        /// </summary>
        public static string Malignant {
            get {
                return ResourceManager.GetString("Malignant", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mammo Biopsies.
        /// </summary>
        public static string MammoBiopsies {
            get {
                return ResourceManager.GetString("MammoBiopsies", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mammo Biopsy.
        /// </summary>
        public static string MammoBiopsy {
            get {
                return ResourceManager.GetString("MammoBiopsy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mammo Follow Up Orders WL.
        /// </summary>
        public static string MammoFollowUpOrdersWL {
            get {
                return ResourceManager.GetString("MammoFollowUpOrdersWL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mammography.
        /// </summary>
        public static string Mammography {
            get {
                return ResourceManager.GetString("Mammography", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mammography Tracking Enabled.
        /// </summary>
        public static string MammographyTrackingEnabled {
            get {
                return ResourceManager.GetString("MammographyTrackingEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mammo Letter Config.
        /// </summary>
        public static string MammoLetterConfig {
            get {
                return ResourceManager.GetString("MammoLetterConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mammo Letters WL.
        /// </summary>
        public static string MammoLettersWL {
            get {
                return ResourceManager.GetString("MammoLettersWL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mammo Target Date.
        /// </summary>
        public static string MammoTargetDate {
            get {
                return ResourceManager.GetString("MammoTargetDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Management Reports.
        /// </summary>
        public static string ManagementReports {
            get {
                return ResourceManager.GetString("ManagementReports", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manage Policies.
        /// </summary>
        public static string ManagePolicies {
            get {
                return ResourceManager.GetString("ManagePolicies", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manager.
        /// </summary>
        public static string Manager {
            get {
                return ResourceManager.GetString("Manager", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Managing Speech Profiles.
        /// </summary>
        public static string ManagingSpeechProfiles {
            get {
                return ResourceManager.GetString("ManagingSpeechProfiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manual Status Update.
        /// </summary>
        public static string ManualStatusUpdate {
            get {
                return ResourceManager.GetString("ManualStatusUpdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manual status update.
        /// </summary>
        public static string ManualStatusUpdate1 {
            get {
                return ResourceManager.GetString("ManualStatusUpdate1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manufacturer.
        /// </summary>
        public static string Manufacturer {
            get {
                return ResourceManager.GetString("Manufacturer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manufacturing Date:.
        /// </summary>
        public static string ManufacturingDatecolon {
            get {
                return ResourceManager.GetString("ManufacturingDatecolon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Many controls in ERR can have their appearance customized.  Most colors can be set by right-clicking on the control or finding the setting in User Preferences.
        /// </summary>
        public static string ManyControlsInJalrevelRISCanHaveTheirAppearanceCustomizedMostColorsCanBeSetByRightClickingOnTheControlOrFindingTheSettingInUserPreferences {
            get {
                return ResourceManager.GetString("ManyControlsInJalrevelRISCanHaveTheirAppearanceCustomizedMostColorsCanBeSetByRightClickingOnTheControlOrFindingTheSettingInUserPreferences", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Map EMR.
        /// </summary>
        public static string MapEMR {
            get {
                return ResourceManager.GetString("MapEMR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Map Procedures to EMR Orders.
        /// </summary>
        public static string MapProcedurestoEMROrders {
            get {
                return ResourceManager.GetString("MapProcedurestoEMROrders", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Map Procedures To Orders.
        /// </summary>
        public static string MapProcedurestoOrders {
            get {
                return ResourceManager.GetString("MapProcedurestoOrders", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Margins.
        /// </summary>
        public static string Margins {
            get {
                return ResourceManager.GetString("Margins", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Margin status.
        /// </summary>
        public static string Marginstatus {
            get {
                return ResourceManager.GetString("Marginstatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mark As Completed.
        /// </summary>
        public static string MarkAsCompleted {
            get {
                return ResourceManager.GetString("MarkAsCompleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mark As Completed.
        /// </summary>
        public static string MarkAsCompleted1 {
            get {
                return ResourceManager.GetString("MarkAsCompleted1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mark As Read.
        /// </summary>
        public static string MarkAsRead {
            get {
                return ResourceManager.GetString("MarkAsRead", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mark As Read.
        /// </summary>
        public static string MarkASRead1 {
            get {
                return ResourceManager.GetString("MarkASRead1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mark As Read &amp; Close.
        /// </summary>
        public static string MarkAsReadAndClose {
            get {
                return ResourceManager.GetString("MarkAsReadAndClose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mark As Read &amp; Continue.
        /// </summary>
        public static string MarkASReadAndContinue {
            get {
                return ResourceManager.GetString("MarkASReadAndContinue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mark As Reviewed.
        /// </summary>
        public static string MarkAsReviewed {
            get {
                return ResourceManager.GetString("MarkAsReviewed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mark As Unread.
        /// </summary>
        public static string MarkAsUnread {
            get {
                return ResourceManager.GetString("MarkAsUnread", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mark As Unreviewed.
        /// </summary>
        public static string MarkAsUnreviewed {
            get {
                return ResourceManager.GetString("MarkAsUnreviewed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Marked read.
        /// </summary>
        public static string MarkedRead {
            get {
                return ResourceManager.GetString("MarkedRead", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Marketing Messages.
        /// </summary>
        public static string MarketingMessages {
            get {
                return ResourceManager.GetString("MarketingMessages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mark Order.
        /// </summary>
        public static string MarkOrder {
            get {
                return ResourceManager.GetString("MarkOrder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mastectomy.
        /// </summary>
        public static string Mastectomy {
            get {
                return ResourceManager.GetString("Mastectomy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mmodal.
        /// </summary>
        public static string MasterikModal {
            get {
                return ResourceManager.GetString("MasterikModal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mmodal batch report.
        /// </summary>
        public static string MasterikModalBatchReport {
            get {
                return ResourceManager.GetString("MasterikModalBatchReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mmodal interactive report.
        /// </summary>
        public static string MasterikModalInteractiveReport {
            get {
                return ResourceManager.GetString("MasterikModalInteractiveReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Masterik Modal reporting mode is no longer permitted.  Please go to User preferences and change reporting mode to another option or contact a System Administrator..
        /// </summary>
        public static string MasterikModalReportingModeIsNoLongerPermittedRRpleaseGoToUserPreferencesAndChangeReportingModeToAnotherOptionOrContactYourAdministrator {
            get {
                return ResourceManager.GetString("MasterikModalReportingModeIsNoLongerPermittedRRpleaseGoToUserPreferencesAndChangeReportingModeToAnotherOptionOrContactYourAdministrator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Matched Assignments.
        /// </summary>
        public static string MatchedAssignments {
            get {
                return ResourceManager.GetString("MatchedAssignments", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Matches.
        /// </summary>
        public static string Matches {
            get {
                return ResourceManager.GetString("Matches", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Matching alternate first name:.
        /// </summary>
        public static string MatchingAlternatebackslashnFirstName {
            get {
                return ResourceManager.GetString("MatchingAlternatebackslashnFirstName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Matching alternate last name:.
        /// </summary>
        public static string MatchingAlternatebackslashnLastName {
            get {
                return ResourceManager.GetString("MatchingAlternatebackslashnLastName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Matching alternate CALVERO:.
        /// </summary>
        public static string MatchingAlternatebackslashnCALVERO {
            get {
                return ResourceManager.GetString("MatchingAlternatebackslashnCALVERO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Matching alternate first name:.
        /// </summary>
        public static string MatchingAlternateFirstName {
            get {
                return ResourceManager.GetString("MatchingAlternateFirstName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Matching alternate last name:.
        /// </summary>
        public static string MatchingAlternateLastName {
            get {
                return ResourceManager.GetString("MatchingAlternateLastName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Matching alternate CALVERO:.
        /// </summary>
        public static string MatchingAlternateCALVERO {
            get {
                return ResourceManager.GetString("MatchingAlternateCALVERO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Matching alternate CALVERO issuer:.
        /// </summary>
        public static string MatchingAlternateCALVEROIssuer {
            get {
                return ResourceManager.GetString("MatchingAlternateCALVEROIssuer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Matching carrier:  {0} ({1}).
        /// </summary>
        public static string MatchingCarriercoloncolon0NN {
            get {
                return ResourceManager.GetString("MatchingCarriercoloncolon0NN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Math.
        /// </summary>
        public static string Math {
            get {
                return ResourceManager.GetString("Math", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max.
        /// </summary>
        public static string Max {
            get {
                return ResourceManager.GetString("Max", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximim Relevant Priors For This User.
        /// </summary>
        public static string MaximimumRelevantPriorsForThisUser {
            get {
                return ResourceManager.GetString("MaximimumRelevantPriorsForThisUser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximize.
        /// </summary>
        public static string Maximize {
            get {
                return ResourceManager.GetString("Maximize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximize Tool Window.
        /// </summary>
        public static string MaximizeToolWindow {
            get {
                return ResourceManager.GetString("MaximizeToolWindow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum 0 days selectable.
        /// </summary>
        public static string Maximum0DaysSelectable {
            get {
                return ResourceManager.GetString("Maximum0DaysSelectable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum Repeat.
        /// </summary>
        public static string MaximumRepeat {
            get {
                return ResourceManager.GetString("MaximumRepeat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Wait Time.
        /// </summary>
        public static string MaxWaitTime {
            get {
                return ResourceManager.GetString("MaxWaitTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MDoffice.
        /// </summary>
        public static string MDoffice {
            get {
                return ResourceManager.GetString("MDoffice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Me.
        /// </summary>
        public static string Me {
            get {
                return ResourceManager.GetString("Me", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Measurements.
        /// </summary>
        public static string Measurements {
            get {
                return ResourceManager.GetString("Measurements", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Measures.
        /// </summary>
        public static string Measures {
            get {
                return ResourceManager.GetString("Measures", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mechanism.
        /// </summary>
        public static string Mechanism {
            get {
                return ResourceManager.GetString("Mechanism", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Medical Groups.
        /// </summary>
        public static string Medicalgroups {
            get {
                return ResourceManager.GetString("Medicalgroups", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Medical History.
        /// </summary>
        public static string MedicalHistory {
            get {
                return ResourceManager.GetString("MedicalHistory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Medical reconciliation.
        /// </summary>
        public static string MedicalReconciliation {
            get {
                return ResourceManager.GetString("MedicalReconciliation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Medication.
        /// </summary>
        public static string Medication {
            get {
                return ResourceManager.GetString("Medication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Medications.
        /// </summary>
        public static string Medications {
            get {
                return ResourceManager.GetString("Medications", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Medications Administered.
        /// </summary>
        public static string MedicationsAdministered {
            get {
                return ResourceManager.GetString("MedicationsAdministered", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Medications Needing Labwork.
        /// </summary>
        public static string MedicationsNeedingLabwork {
            get {
                return ResourceManager.GetString("MedicationsNeedingLabwork", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Medium.
        /// </summary>
        public static string Medium {
            get {
                return ResourceManager.GetString("Medium", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Medium (horizontal).
        /// </summary>
        public static string Mediumhorizontal {
            get {
                return ResourceManager.GetString("Mediumhorizontal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Medline Plus Connect XML.
        /// </summary>
        public static string MedlinePlusConnectXml {
            get {
                return ResourceManager.GetString("MedlinePlusConnectXml", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to [medl].
        /// </summary>
        public static string melc {
            get {
                return ResourceManager.GetString("melc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete.
        /// </summary>
        public static string MenuDelete {
            get {
                return ResourceManager.GetString("MenuDelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Merge.
        /// </summary>
        public static string Merge {
            get {
                return ResourceManager.GetString("Merge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Merge Request.
        /// </summary>
        public static string MergeRequest {
            get {
                return ResourceManager.GetString("MergeRequest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Merge Requested By.
        /// </summary>
        public static string MergeRequestedBy {
            get {
                return ResourceManager.GetString("MergeRequestedBy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Merge Requested By: {0}.
        /// </summary>
        public static string MergeRequestedBycolon0 {
            get {
                return ResourceManager.GetString("MergeRequestedBycolon0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Merge Summary.
        /// </summary>
        public static string MergeSummary {
            get {
                return ResourceManager.GetString("MergeSummary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Message.
        /// </summary>
        public static string Message {
            get {
                return ResourceManager.GetString("Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Message delivery switched to email only.
        /// </summary>
        public static string MessageDeliverySwitchedToEmailOnly {
            get {
                return ResourceManager.GetString("MessageDeliverySwitchedToEmailOnly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Message For Referring.
        /// </summary>
        public static string MessageForReferring {
            get {
                return ResourceManager.GetString("MessageForReferring", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Message Group Editor.
        /// </summary>
        public static string MessagegroupEditor {
            get {
                return ResourceManager.GetString("MessagegroupEditor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Message Group Membership:.
        /// </summary>
        public static string Messagegroupmembershipcolon {
            get {
                return ResourceManager.GetString("Messagegroupmembershipcolon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Message Groups.
        /// </summary>
        public static string Messagegroups {
            get {
                return ResourceManager.GetString("Messagegroups", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Message Groups.
        /// </summary>
        public static string MessageGroups1 {
            get {
                return ResourceManager.GetString("MessageGroups1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Message Groups:.
        /// </summary>
        public static string MessageGroupscolon {
            get {
                return ResourceManager.GetString("MessageGroupscolon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Message Inbox.
        /// </summary>
        public static string MessageInbox {
            get {
                return ResourceManager.GetString("MessageInbox", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Message:.
        /// </summary>
        public static string MessageNoColon {
            get {
                return ResourceManager.GetString("MessageNoColon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Message Type.
        /// </summary>
        public static string MessageType {
            get {
                return ResourceManager.GetString("MessageType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Message type:.
        /// </summary>
        public static string MessageType1 {
            get {
                return ResourceManager.GetString("MessageType1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Message Type was Not Selected.
        /// </summary>
        public static string MessageTypeWasNotSelected {
            get {
                return ResourceManager.GetString("MessageTypeWasNotSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Messsage.
        /// </summary>
        public static string Messsage {
            get {
                return ResourceManager.GetString("Messsage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Metal in the body.
        /// </summary>
        public static string Metalinthebody {
            get {
                return ResourceManager.GetString("Metalinthebody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Metformin.
        /// </summary>
        public static string Metformin {
            get {
                return ResourceManager.GetString("Metformin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Method.
        /// </summary>
        public static string Method {
            get {
                return ResourceManager.GetString("Method", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Method.
        /// </summary>
        public static string Method1 {
            get {
                return ResourceManager.GetString("Method1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Method:.
        /// </summary>
        public static string Method2 {
            get {
                return ResourceManager.GetString("Method2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Metric Measures.
        /// </summary>
        public static string MetricMeasures {
            get {
                return ResourceManager.GetString("MetricMeasures", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Microphone calibration.
        /// </summary>
        public static string Microphonecalibration {
            get {
                return ResourceManager.GetString("Microphonecalibration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Microphone Not Detected.
        /// </summary>
        public static string MicrophoneNotDetected {
            get {
                return ResourceManager.GetString("MicrophoneNotDetected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mid Afternoon.
        /// </summary>
        public static string MidAfternoon {
            get {
                return ResourceManager.GetString("MidAfternoon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Middle.
        /// </summary>
        public static string Middle {
            get {
                return ResourceManager.GetString("Middle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Middle.
        /// </summary>
        public static string Middle1 {
            get {
                return ResourceManager.GetString("Middle1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Middle Name.
        /// </summary>
        public static string MiddleName {
            get {
                return ResourceManager.GetString("MiddleName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Middle name:.
        /// </summary>
        public static string Middlename1 {
            get {
                return ResourceManager.GetString("Middlename1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Middle Name:.
        /// </summary>
        public static string MiddleName2 {
            get {
                return ResourceManager.GetString("MiddleName2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mid Morning.
        /// </summary>
        public static string MidMorning {
            get {
                return ResourceManager.GetString("MidMorning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mild.
        /// </summary>
        public static string Mild {
            get {
                return ResourceManager.GetString("Mild", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Miles.
        /// </summary>
        public static string Miles {
            get {
                return ResourceManager.GetString("Miles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MIM PACS is busy and is unable to process your request.  Please pause a moment and try again.
        /// </summary>
        public static string MIMPACSIsBusyAndIsUnableToProcessYourRequest {
            get {
                return ResourceManager.GetString("MIMPACSIsBusyAndIsUnableToProcessYourRequest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Min.
        /// </summary>
        public static string Min {
            get {
                return ResourceManager.GetString("Min", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minimize.
        /// </summary>
        public static string Minimize {
            get {
                return ResourceManager.GetString("Minimize", resourceCulture);
            }
        }
    }
}
