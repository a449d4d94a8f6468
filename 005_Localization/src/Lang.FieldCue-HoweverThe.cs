namespace Localization {
    using System;
    
    
    public partial class Lang {
        
        public static string FieldCue0 {
            get {
                return ResourceManager.GetString("FieldCue0", resourceCulture);
            }
        }
        
        public static string FieldDoesNotExistInTheDocumentFieldListHasBeenRefreshed {
            get {
                return ResourceManager.GetString("FieldDoesNotExistInTheDocumentFieldListHasBeenRefreshed", resourceCulture);
            }
        }
        
        public static string FieldEditor {
            get {
                return ResourceManager.GetString("FieldEditor", resourceCulture);
            }
        }
        
        public static string FieldExplorer {
            get {
                return ResourceManager.GetString("FieldExplorer", resourceCulture);
            }
        }
        
        public static string FieldIsRequired {
            get {
                return ResourceManager.GetString("FieldIsRequired", resourceCulture);
            }
        }
        
        public static string FieldItemDoesNotExist {
            get {
                return ResourceManager.GetString("FieldItemDoesNotExist", resourceCulture);
            }
        }
        
        public static string FieldNameDoesNotSupportTheCharacter {
            get {
                return ResourceManager.GetString("FieldNameDoesNotSupportTheCharacter", resourceCulture);
            }
        }
        
        public static string FieldNotFound {
            get {
                return ResourceManager.GetString("FieldNotFound", resourceCulture);
            }
        }
        
        public static string Fields {
            get {
                return ResourceManager.GetString("Fields", resourceCulture);
            }
        }
        
        public static string File {
            get {
                return ResourceManager.GetString("File", resourceCulture);
            }
        }
        
        public static string Filelistener {
            get {
                return ResourceManager.GetString("Filelistener", resourceCulture);
            }
        }
        
        public static string Filenameandpath {
            get {
                return ResourceManager.GetString("Filenameandpath", resourceCulture);
            }
        }
        
        public static string FilesAlreadyExistIn0NNpleaseSelectADifferentLocation {
            get {
                return ResourceManager.GetString("FilesAlreadyExistIn0NNpleaseSelectADifferentLocation", resourceCulture);
            }
        }
        
        public static string Filesystem {
            get {
                return ResourceManager.GetString("Filesystem", resourceCulture);
            }
        }
        
        public static string FileSystem0 {
            get {
                return ResourceManager.GetString("FileSystem0", resourceCulture);
            }
        }
        
        public static string FillInTheDescriptionFirst {
            get {
                return ResourceManager.GetString("FillInTheDescriptionFirst", resourceCulture);
            }
        }
        
        public static string FillInTheNameFirst {
            get {
                return ResourceManager.GetString("FillInTheNameFirst", resourceCulture);
            }
        }
        
        public static string FilmRelease {
            get {
                return ResourceManager.GetString("FilmRelease", resourceCulture);
            }
        }
        
        public static string FilterBySpecificDatescolon {
            get {
                return ResourceManager.GetString("FilterBySpecificDatescolon", resourceCulture);
            }
        }
        
        public static string Filtercolon {
            get {
                return ResourceManager.GetString("Filtercolon", resourceCulture);
            }
        }
        
        public static string FilterDescription {
            get {
                return ResourceManager.GetString("FilterDescription", resourceCulture);
            }
        }
        
        public static string FilterError {
            get {
                return ResourceManager.GetString("FilterError", resourceCulture);
            }
        }
        
        public static string FilterExists {
            get {
                return ResourceManager.GetString("FilterExists", resourceCulture);
            }
        }
        
        public static string Filters {
            get {
                return ResourceManager.GetString("Filters", resourceCulture);
            }
        }
        
        public static string Filterscolon {
            get {
                return ResourceManager.GetString("Filterscolon", resourceCulture);
            }
        }
        
        public static string Final {
            get {
                return ResourceManager.GetString("Final", resourceCulture);
            }
        }
        
        public static string Finalized {
            get {
                return ResourceManager.GetString("Finalized", resourceCulture);
            }
        }
        
        public static string FinalizedDate {
            get {
                return ResourceManager.GetString("FinalizedDate", resourceCulture);
            }
        }
        
        public static string FinalizingMedia {
            get {
                return ResourceManager.GetString("FinalizingMedia", resourceCulture);
            }
        }
        
        public static string FindContact {
            get {
                return ResourceManager.GetString("FindContact", resourceCulture);
            }
        }
        
        public static string FindContacts {
            get {
                return ResourceManager.GetString("FindContacts", resourceCulture);
            }
        }
        
        public static string Finding {
            get {
                return ResourceManager.GetString("Finding", resourceCulture);
            }
        }
        
        public static string FindingFollowup {
            get {
                return ResourceManager.GetString("FindingFollowup", resourceCulture);
            }
        }
        
        public static string Findings {
            get {
                return ResourceManager.GetString("Findings", resourceCulture);
            }
        }
        
        public static string FindingsFollowup {
            get {
                return ResourceManager.GetString("FindingsFollowup", resourceCulture);
            }
        }
        
        public static string FindlparenCtrlplusFrparen {
            get {
                return ResourceManager.GetString("FindlparenCtrlplusFrparen", resourceCulture);
            }
        }
        
        public static string Finish {
            get {
                return ResourceManager.GetString("Finish", resourceCulture);
            }
        }
        
        public static string FinishedWritingToDiscProducer {
            get {
                return ResourceManager.GetString("FinishedWritingToDiscProducer", resourceCulture);
            }
        }
        
        public static string First {
            get {
                return ResourceManager.GetString("First", resourceCulture);
            }
        }
        
        public static string FirstAvailable {
            get {
                return ResourceManager.GetString("FirstAvailable", resourceCulture);
            }
        }
        
        public static string FirstName {
            get {
                return ResourceManager.GetString("FirstName", resourceCulture);
            }
        }
        
        public static string Firstname1 {
            get {
                return ResourceManager.GetString("Firstname1", resourceCulture);
            }
        }
        
        public static string FirstName2 {
            get {
                return ResourceManager.GetString("FirstName2", resourceCulture);
            }
        }
        
        public static string FirstName3 {
            get {
                return ResourceManager.GetString("FirstName3", resourceCulture);
            }
        }
        
        public static string FirstNamecolon {
            get {
                return ResourceManager.GetString("FirstNamecolon", resourceCulture);
            }
        }
        
        public static string FitColumns {
            get {
                return ResourceManager.GetString("FitColumns", resourceCulture);
            }
        }
        
        public static string FitToPage {
            get {
                return ResourceManager.GetString("FitToPage", resourceCulture);
            }
        }
        
        public static string FitToWidth {
            get {
                return ResourceManager.GetString("FitToWidth", resourceCulture);
            }
        }
        
        public static string FixField {
            get {
                return ResourceManager.GetString("FixField", resourceCulture);
            }
        }
        
        public static string Flags {
            get {
                return ResourceManager.GetString("Flags", resourceCulture);
            }
        }
        
        public static string Flip {
            get {
                return ResourceManager.GetString("Flip", resourceCulture);
            }
        }
        
        public static string FlipfwdslashRotate180 {
            get {
                return ResourceManager.GetString("FlipfwdslashRotate180", resourceCulture);
            }
        }
        
        public static string Floating {
            get {
                return ResourceManager.GetString("Floating", resourceCulture);
            }
        }
        
        public static string FlushQueues {
            get {
                return ResourceManager.GetString("FlushQueues", resourceCulture);
            }
        }
        
        public static string Folder {
            get {
                return ResourceManager.GetString("Folder", resourceCulture);
            }
        }
        
        public static string Foldercolon0 {
            get {
                return ResourceManager.GetString("Foldercolon0", resourceCulture);
            }
        }
        
        public static string Folders {
            get {
                return ResourceManager.GetString("Folders", resourceCulture);
            }
        }
        
        public static string Folders1 {
            get {
                return ResourceManager.GetString("Folders1", resourceCulture);
            }
        }
        
        public static string FollowUp {
            get {
                return ResourceManager.GetString("FollowUp", resourceCulture);
            }
        }
        
        public static string Followup1 {
            get {
                return ResourceManager.GetString("Followup1", resourceCulture);
            }
        }
        
        public static string Followupbyuser {
            get {
                return ResourceManager.GetString("Followupbyuser", resourceCulture);
            }
        }
        
        public static string FollowUpCreated {
            get {
                return ResourceManager.GetString("FollowUpCreated", resourceCulture);
            }
        }
        
        public static string Followupdate {
            get {
                return ResourceManager.GetString("Followupdate", resourceCulture);
            }
        }
        
        public static string FollowUpDate1 {
            get {
                return ResourceManager.GetString("FollowUpDate1", resourceCulture);
            }
        }
        
        public static string FollowUpOrder {
            get {
                return ResourceManager.GetString("FollowUpOrder", resourceCulture);
            }
        }
        
        public static string FollowUpRequired {
            get {
                return ResourceManager.GetString("FollowUpRequired", resourceCulture);
            }
        }
        
        public static string FollowUpResolvedReason {
            get {
                return ResourceManager.GetString("FollowUpResolvedReason", resourceCulture);
            }
        }
        
        public static string FollowUpStudyHasAlreadyBeenScheduled {
            get {
                return ResourceManager.GetString("FollowUpStudyHasAlreadyBeenScheduled", resourceCulture);
            }
        }
        
        public static string FollowUpType {
            get {
                return ResourceManager.GetString("FollowUpType", resourceCulture);
            }
        }
        
        public static string Fomatworklistrowcountlparen0rparen {
            get {
                return ResourceManager.GetString("Fomatworklistrowcountlparen0rparen", resourceCulture);
            }
        }
        
        public static string Font {
            get {
                return ResourceManager.GetString("Font", resourceCulture);
            }
        }
        
        public static string FontAppSizeLarge {
            get {
                return ResourceManager.GetString("FontAppSizeLarge", resourceCulture);
            }
        }
        
        public static string FontAppSizeMedium {
            get {
                return ResourceManager.GetString("FontAppSizeMedium", resourceCulture);
            }
        }
        
        public static string FontAppSizeSmall {
            get {
                return ResourceManager.GetString("FontAppSizeSmall", resourceCulture);
            }
        }
        
        public static string Fontcolor {
            get {
                return ResourceManager.GetString("Fontcolor", resourceCulture);
            }
        }
        
        public static string FontSize {
            get {
                return ResourceManager.GetString("FontSize", resourceCulture);
            }
        }
        
        public static string FontSize1 {
            get {
                return ResourceManager.GetString("FontSize1", resourceCulture);
            }
        }
        
        public static string FontSize2BContributedABycolonfwdslashB0BOnfwdslashB1fwdslashFontRN {
            get {
                return ResourceManager.GetString("FontSize2BContributedABycolonfwdslashB0BOnfwdslashB1fwdslashFontRN", resourceCulture);
            }
        }
        
        public static string FontSize2BContributedBBycolonfwdslashB0BOnfwdslashB1fwdslashFontRN {
            get {
                return ResourceManager.GetString("FontSize2BContributedBBycolonfwdslashB0BOnfwdslashB1fwdslashFontRN", resourceCulture);
            }
        }
        
        public static string FontSize2BDateOfServicecolonfwdslashB0fwdslashFont {
            get {
                return ResourceManager.GetString("FontSize2BDateOfServicecolonfwdslashB0fwdslashFont", resourceCulture);
            }
        }
        
        public static string FontSize2BSignedBycolonfwdslashB0BOnfwdslashB1fwdslashFontRN {
            get {
                return ResourceManager.GetString("FontSize2BSignedBycolonfwdslashB0BOnfwdslashB1fwdslashFontRN", resourceCulture);
            }
        }
        
        public static string FontSize2BUnsignedfwdslashBfwdslashFont {
            get {
                return ResourceManager.GetString("FontSize2BUnsignedfwdslashBfwdslashFont", resourceCulture);
            }
        }
        
        public static string FontSizeForRISApplicaiton {
            get {
                return ResourceManager.GetString("FontSizeForRISApplicaiton", resourceCulture);
            }
        }
        
        public static string FontWLSizeExtraLarge {
            get {
                return ResourceManager.GetString("FontWLSizeExtraLarge", resourceCulture);
            }
        }
        
        public static string FontWLSizeLarge {
            get {
                return ResourceManager.GetString("FontWLSizeLarge", resourceCulture);
            }
        }
        
        public static string FontWLSizeMedium {
            get {
                return ResourceManager.GetString("FontWLSizeMedium", resourceCulture);
            }
        }
        
        public static string FontWLSizeSmall {
            get {
                return ResourceManager.GetString("FontWLSizeSmall", resourceCulture);
            }
        }
        
        public static string FootPedalActions {
            get {
                return ResourceManager.GetString("FootPedalActions", resourceCulture);
            }
        }
        
        public static string For0 {
            get {
                return ResourceManager.GetString("For0", resourceCulture);
            }
        }
        
        public static string For01 {
            get {
                return ResourceManager.GetString("For01", resourceCulture);
            }
        }
        
        public static string ForADirectedRadiologistAuditItMayBeDesirableToExcludeTheReviewFromPeerReviewStatistics {
            get {
                return ResourceManager.GetString("ForADirectedRadiologistAuditItMayBeDesirableToExcludeTheReviewFromPeerReviewStatistics", resourceCulture);
            }
        }
        
        public static string ForADirectedRadiologistAuditItMayBeDesirableToExcludeTheReviewsFromPeerReviewStatistics {
            get {
                return ResourceManager.GetString("ForADirectedRadiologistAuditItMayBeDesirableToExcludeTheReviewsFromPeerReviewStatistics", resourceCulture);
            }
        }
        
        public static string ForcedToIVT {
            get {
                return ResourceManager.GetString("ForcedToIVT", resourceCulture);
            }
        }
        
        public static string ForcePolling {
            get {
                return ResourceManager.GetString("ForcePolling", resourceCulture);
            }
        }
        
        public static string Forever {
            get {
                return ResourceManager.GetString("Forever", resourceCulture);
            }
        }
        
        public static string ForgotYourPIN {
            get {
                return ResourceManager.GetString("ForgotYourPIN", resourceCulture);
            }
        }
        
        public static string Format {
            get {
                return ResourceManager.GetString("Format", resourceCulture);
            }
        }
        
        public static string FORMATname10 {
            get {
                return ResourceManager.GetString("FORMATname10", resourceCulture);
            }
        }
        
        public static string FormatOnlyCellsWith {
            get {
                return ResourceManager.GetString("FormatOnlyCellsWith", resourceCulture);
            }
        }
        
        public static string FORMATpatientname201 {
            get {
                return ResourceManager.GetString("FORMATpatientname201", resourceCulture);
            }
        }
        
        public static string FORMATpatientnamewithagegender20134 {
            get {
                return ResourceManager.GetString("FORMATpatientnamewithagegender20134", resourceCulture);
            }
        }
        
        public static string FORMATtabtitle0colon21pound3 {
            get {
                return ResourceManager.GetString("FORMATtabtitle0colon21pound3", resourceCulture);
            }
        }
        
        public static string Formattabtitlepatientfolder21pound3 {
            get {
                return ResourceManager.GetString("Formattabtitlepatientfolder21pound3", resourceCulture);
            }
        }
        
        public static string FormattingMedia {
            get {
                return ResourceManager.GetString("FormattingMedia", resourceCulture);
            }
        }
        
        public static string FormatWorklist {
            get {
                return ResourceManager.GetString("FormatWorklist", resourceCulture);
            }
        }
        
        public static string FORMATWorklistrowCount0 {
            get {
                return ResourceManager.GetString("FORMATWorklistrowCount0", resourceCulture);
            }
        }
        
        public static string FORMATWorklistrowCount0of1 {
            get {
                return ResourceManager.GetString("FORMATWorklistrowCount0of1", resourceCulture);
            }
        }
        
        public static string FormCategory {
            get {
                return ResourceManager.GetString("FormCategory", resourceCulture);
            }
        }
        
        public static string FormDescription {
            get {
                return ResourceManager.GetString("FormDescription", resourceCulture);
            }
        }
        
        public static string FormFillingEnabled {
            get {
                return ResourceManager.GetString("FormFillingEnabled", resourceCulture);
            }
        }
        
        public static string FormLocation {
            get {
                return ResourceManager.GetString("FormLocation", resourceCulture);
            }
        }
        
        public static string FormName {
            get {
                return ResourceManager.GetString("FormName", resourceCulture);
            }
        }
        
        public static string FormName1 {
            get {
                return ResourceManager.GetString("FormName1", resourceCulture);
            }
        }
        
        public static string FormNameWasNotSpecified {
            get {
                return ResourceManager.GetString("FormNameWasNotSpecified", resourceCulture);
            }
        }
        
        public static string FormPathWasNotSpecified {
            get {
                return ResourceManager.GetString("FormPathWasNotSpecified", resourceCulture);
            }
        }
        
        public static string FormsAndLabels {
            get {
                return ResourceManager.GetString("FormsAndLabels", resourceCulture);
            }
        }
        
        public static string ForPatient {
            get {
                return ResourceManager.GetString("ForPatient", resourceCulture);
            }
        }
        
        public static string Fortamet {
            get {
                return ResourceManager.GetString("Fortamet", resourceCulture);
            }
        }
        
        public static string ForTheseChangesToBeSavedYouNeedToUseTheAssignToButton {
            get {
                return ResourceManager.GetString("ForTheseChangesToBeSavedYouNeedToUseTheAssignToButton", resourceCulture);
            }
        }
        
        public static string Forward {
            get {
                return ResourceManager.GetString("Forward", resourceCulture);
            }
        }
        
        public static string Forward0Minutes {
            get {
                return ResourceManager.GetString("Forward0Minutes", resourceCulture);
            }
        }
        
        public static string FoundInRIS {
            get {
                return ResourceManager.GetString("FoundInRIS", resourceCulture);
            }
        }
        
        public static string FoundSomeIssuesWithControlsNotBeingDisposed {
            get {
                return ResourceManager.GetString("FoundSomeIssuesWithControlsNotBeingDisposed", resourceCulture);
            }
        }
        
        public static string FreeAndAutotext {
            get {
                return ResourceManager.GetString("FreeAndAutotext", resourceCulture);
            }
        }
        
        public static string Friday {
            get {
                return ResourceManager.GetString("Friday", resourceCulture);
            }
        }
        
        public static string From {
            get {
                return ResourceManager.GetString("From", resourceCulture);
            }
        }
        
        public static string From01rparenTo23NAreYouSureqmark {
            get {
                return ResourceManager.GetString("From01rparenTo23NAreYouSureqmark", resourceCulture);
            }
        }
        
        public static string Front {
            get {
                return ResourceManager.GetString("Front", resourceCulture);
            }
        }
        
        public static string FrontDeskPayment {
            get {
                return ResourceManager.GetString("FrontDeskPayment", resourceCulture);
            }
        }
        
        public static string Fruit {
            get {
                return ResourceManager.GetString("Fruit", resourceCulture);
            }
        }
        
        public static string FullDay {
            get {
                return ResourceManager.GetString("FullDay", resourceCulture);
            }
        }
        
        public static string FullRange {
            get {
                return ResourceManager.GetString("FullRange", resourceCulture);
            }
        }
        
        public static string FullViewer {
            get {
                return ResourceManager.GetString("FullViewer", resourceCulture);
            }
        }
        
        public static string Fullwitheditor {
            get {
                return ResourceManager.GetString("Fullwitheditor", resourceCulture);
            }
        }
        
        public static string FunctionalAndCognitiveStatus { 
            get {
                return ResourceManager.GetString("FunctionalAndCognitiveStatus", resourceCulture);
            }
        }
        
        public static string FunctionalAndCognitiveStatus1 {
            get {
                return ResourceManager.GetString("FunctionalAndCognitiveStatus1", resourceCulture);
            }
        }
        
        public static string FunctionalfwdslashCognitiveStatus { 
            get {
                return ResourceManager.GetString("FunctionalfwdslashCognitiveStatus", resourceCulture);
            }
        }
        
        public static string Functions {
            get {
                return ResourceManager.GetString("Functions", resourceCulture);
            }
        }
        
        public static string fwdslashDisplayConflicts {
            get {
                return ResourceManager.GetString("fwdslashDisplayConflicts", resourceCulture);
            }
        }
        
        public static string fwdslashMin {
            get {
                return ResourceManager.GetString("fwdslashMin", resourceCulture);
            }
        }
        
        public static string Gender {
            get {
                return ResourceManager.GetString("Gender", resourceCulture);
            }
        }
        
        public static string Gender_GTLT {
            get {
                return ResourceManager.GetString("Gender_GTLT", resourceCulture);
            }
        }
        
        public static string Gender1 {
            get {
                return ResourceManager.GetString("Gender1", resourceCulture);
            }
        }
        
        public static string Gender2 {
            get {
                return ResourceManager.GetString("Gender2", resourceCulture);
            }
        }
        
        public static string Genders {
            get {
                return ResourceManager.GetString("Genders", resourceCulture);
            }
        }
        
        public static string General {
            get {
                return ResourceManager.GetString("General", resourceCulture);
            }
        }
        
        public static string GeneralInformation {
            get {
                return ResourceManager.GetString("GeneralInformation", resourceCulture);
            }
        }
        
        public static string GeneralQueuePolling {
            get {
                return ResourceManager.GetString("GeneralQueuePolling", resourceCulture);
            }
        }
        
        public static string Generate {
            get {
                return ResourceManager.GetString("Generate", resourceCulture);
            }
        }
        
        public static string GetCdsAuthorProfileTook {
            get {
                return ResourceManager.GetString("GetCdsAuthorProfileTook", resourceCulture);
            }
        }
        
        public static string GetFromDevice {
            get {
                return ResourceManager.GetString("GetFromDevice", resourceCulture);
            }
        }
        
        public static string GetJob {
            get {
                return ResourceManager.GetString("GetJob", resourceCulture);
            }
        }
        
        public static string Glyburidemetformin {
            get {
                return ResourceManager.GetString("Glyburidemetformin", resourceCulture);
            }
        }
        
        public static string GMDN {
            get {
                return ResourceManager.GetString("GMDN", resourceCulture);
            }
        }
        
        public static string GmdnPTDefinitioncolon {
            get {
                return ResourceManager.GetString("GmdnPTDefinitioncolon", resourceCulture);
            }
        }
        
        public static string GmdnPTNamecolon {
            get {
                return ResourceManager.GetString("GmdnPTNamecolon", resourceCulture);
            }
        }
        
        public static string Goal {
            get {
                return ResourceManager.GetString("Goal", resourceCulture);
            }
        }
        
        public static string Goals {
            get {
                return ResourceManager.GetString("Goals", resourceCulture);
            }
        }
        
        public static string GoBackToEditing {
            get {
                return ResourceManager.GetString("GoBackToEditing", resourceCulture);
            }
        }
        
        public static string Goldcard {
            get {
                return ResourceManager.GetString("Goldcard", resourceCulture);
            }
        }
        
        public static string GoldCardPhysician {
            get {
                return ResourceManager.GetString("GoldCardPhysician", resourceCulture);
            }
        }
        
        public static string GoogleSearchAction {
            get {
                return ResourceManager.GetString("GoogleSearchAction", resourceCulture);
            }
        }
        
        public static string GoToBeginning {
            get {
                return ResourceManager.GetString("GoToBeginning", resourceCulture);
            }
        }
        
        public static string GoToEnd {
            get {
                return ResourceManager.GetString("GoToEnd", resourceCulture);
            }
        }
        
        public static string gotofieldcolonlc {
            get {
                return ResourceManager.GetString("gotofieldcolonlc", resourceCulture);
            }
        }
        
        public static string Gradient {
            get {
                return ResourceManager.GetString("Gradient", resourceCulture);
            }
        }
        
        public static string Grammarcolon {
            get {
                return ResourceManager.GetString("Grammarcolon", resourceCulture);
            }
        }
        
        public static string GrassPollen {
            get {
                return ResourceManager.GetString("GrassPollen", resourceCulture);
            }
        }
        
        public static string Greater {
            get {
                return ResourceManager.GetString("Greater", resourceCulture);
            }
        }
        
        public static string GreaterOrEqual {
            get {
                return ResourceManager.GetString("GreaterOrEqual", resourceCulture);
            }
        }
        
        public static string GreaterThan {
            get {
                return ResourceManager.GetString("GreaterThan", resourceCulture);
            }
        }
        
        public static string Greaterthan1 {
            get {
                return ResourceManager.GetString("Greaterthan1", resourceCulture);
            }
        }
        
        public static string Greaterthanorequals {
            get {
                return ResourceManager.GetString("Greaterthanorequals", resourceCulture);
            }
        }
        
        public static string GreaterThanOrEqualTo {
            get {
                return ResourceManager.GetString("GreaterThanOrEqualTo", resourceCulture);
            }
        }
        
        public static string Group {
            get {
                return ResourceManager.GetString("Group", resourceCulture);
            }
        }
        
        public static string Group0Colon1 {
            get {
                return ResourceManager.GetString("Group0Colon1", resourceCulture);
            }
        }
        
        public static string GroupBycolon {
            get {
                return ResourceManager.GetString("GroupBycolon", resourceCulture);
            }
        }
        
        public static string GroupByThisColumn {
            get {
                return ResourceManager.GetString("GroupByThisColumn", resourceCulture);
            }
        }
        
        public static string GroupName {
            get {
                return ResourceManager.GetString("GroupName", resourceCulture);
            }
        }
        
        public static string GroupNumber {
            get {
                return ResourceManager.GetString("GroupNumber", resourceCulture);
            }
        }
        
        public static string HardCopyPriors {
            get {
                return ResourceManager.GetString("HardCopyPriors", resourceCulture);
            }
        }
        
        public static string Hardcopypriors1 {
            get {
                return ResourceManager.GetString("Hardcopypriors1", resourceCulture);
            }
        }
        
        public static string HardshipExemption {
            get {
                return ResourceManager.GetString("HardshipExemption", resourceCulture);
            }
        }
        
        public static string Hash0 {
            get {
                return ResourceManager.GetString("Hash0", resourceCulture);
            }
        }
        
        public static string HasMultipleOrdersScheduledForToday {
            get {
                return ResourceManager.GetString("HasMultipleOrdersScheduledForToday", resourceCulture);
            }
        }
        
        public static string HasTheImageRequestOpen {
            get {
                return ResourceManager.GetString("HasTheImageRequestOpen", resourceCulture);
            }
        }
        
        public static string HdrMobilePhone {
            get {
                return ResourceManager.GetString("HdrMobilePhone", resourceCulture);
            }
        }
        
        public static string HeadOccipitalFrontalCircumferencePercentile {
            get {
                return ResourceManager.GetString("HeadOccipitalFrontalCircumferencePercentile", resourceCulture);
            }
        }
        
        public static string HealthConcerns {
            get {
                return ResourceManager.GetString("HealthConcerns", resourceCulture);
            }
        }
        
        public static string HealthConcerns1 {
            get {
                return ResourceManager.GetString("HealthConcerns1", resourceCulture);
            }
        }
        
        public static string HeartRate {
            get {
                return ResourceManager.GetString("HeartRate", resourceCulture);
            }
        }
        
        public static string HedChangePassword {
            get {
                return ResourceManager.GetString("HedChangePassword", resourceCulture);
            }
        }
        
        public static string HedError {
            get {
                return ResourceManager.GetString("HedError", resourceCulture);
            }
        }
        
        public static string Height {
            get {
                return ResourceManager.GetString("Height", resourceCulture);
            }
        }
        
        public static string Heightinches {
            get {
                return ResourceManager.GetString("Heightinches", resourceCulture);
            }
        }
        
        public static string HeightIsIncomplete {
            get {
                return ResourceManager.GetString("HeightIsIncomplete", resourceCulture);
            }
        }
        
        public static string Hidden {
            get {
                return ResourceManager.GetString("Hidden", resourceCulture);
            }
        }
        
        public static string HiddenText {
            get {
                return ResourceManager.GetString("HiddenText", resourceCulture);
            }
        }
        
        public static string Hide {
            get {
                return ResourceManager.GetString("Hide", resourceCulture);
            }
        }
        
        public static string HideAddFilter {
            get {
                return ResourceManager.GetString("HideAddFilter", resourceCulture);
            }
        }
        
        public static string HideAdvancedSearch {
            get {
                return ResourceManager.GetString("HideAdvancedSearch", resourceCulture);
            }
        }
        
        public static string HideCalendar {
            get {
                return ResourceManager.GetString("HideCalendar", resourceCulture);
            }
        }
        
        public static string HideColumn {
            get {
                return ResourceManager.GetString("HideColumn", resourceCulture);
            }
        }
        
        public static string HideGroup {
            get {
                return ResourceManager.GetString("HideGroup", resourceCulture);
            }
        }
        
        public static string HideTitlebar {
            get {
                return ResourceManager.GetString("HideTitlebar", resourceCulture);
            }
        }
        
        public static string Highlight {
            get {
                return ResourceManager.GetString("Highlight", resourceCulture);
            }
        }
        
        public static string HighlightPatientsFoundInRIS {
            get {
                return ResourceManager.GetString("HighlightPatientsFoundInRIS", resourceCulture);
            }
        }
        
        public static string HighRiskBenign {
            get {
                return ResourceManager.GetString("HighRiskBenign", resourceCulture);
            }
        }
        
        public static string HighRiskMalignant {
            get {
                return ResourceManager.GetString("HighRiskMalignant", resourceCulture);
            }
        }
        
        public static string HistoricalCarrierSelection {
            get {
                return ResourceManager.GetString("HistoricalCarrierSelection", resourceCulture);
            }
        }
        
        public static string History {
            get {
                return ResourceManager.GetString("History", resourceCulture);
            }
        }
        
        public static string HMO {
            get {
                return ResourceManager.GetString("HMO", resourceCulture);
            }
        }
        
        public static string HoldCodeCompleted {
            get {
                return ResourceManager.GetString("HoldCodeCompleted", resourceCulture);
            }
        }
        
        public static string HoldingDownCTRLWillApplyChangesToAllExams {
            get {
                return ResourceManager.GetString("HoldingDownCTRLWillApplyChangesToAllExams", resourceCulture);
            }
        }
        
        public static string Holdsigneddiagnosticreportsfor {
            get {
                return ResourceManager.GetString("Holdsigneddiagnosticreportsfor", resourceCulture);
            }
        }
        
        public static string Holiday {
            get {
                return ResourceManager.GetString("Holiday", resourceCulture);
            }
        }
        
        public static string Holiday1 {
            get {
                return ResourceManager.GetString("Holiday1", resourceCulture);
            }
        }
        
        public static string HolidayFor0 {
            get {
                return ResourceManager.GetString("HolidayFor0", resourceCulture);
            }
        }
        
        public static string HologicFailedToOpenImagesForUnspecifiedReason {
            get {
                return ResourceManager.GetString("HologicFailedToOpenImagesForUnspecifiedReason", resourceCulture);
            }
        }
        
        public static string HologicIntegrationDoesNotSupportRetrievalOfStateInformation {
            get {
                return ResourceManager.GetString("HologicIntegrationDoesNotSupportRetrievalOfStateInformation", resourceCulture);
            }
        }
        
        public static string Home {
            get {
                return ResourceManager.GetString("Home", resourceCulture);
            }
        }
        
        public static string HomePhone {
            get {
                return ResourceManager.GetString("HomePhone", resourceCulture);
            }
        }
        
        public static string Homephone1 {
            get {
                return ResourceManager.GetString("Homephone1", resourceCulture);
            }
        }
        
        public static string HomePhone2 {
            get {
                return ResourceManager.GetString("HomePhone2", resourceCulture);
            }
        }
        
        public static string HomePhone3 {
            get {
                return ResourceManager.GetString("HomePhone3", resourceCulture);
            }
        }
        
        public static string HomePhonecolon0 {
            get {
                return ResourceManager.GetString("HomePhonecolon0", resourceCulture);
            }
        }
        
        public static string HospitalDischarge {
            get {
                return ResourceManager.GetString("HospitalDischarge", resourceCulture);
            }
        }
        
        public static string Hour {
            get {
                return ResourceManager.GetString("Hour", resourceCulture);
            }
        }
        
        public static string Hours {
            get {
                return ResourceManager.GetString("Hours", resourceCulture);
            }
        }
        
        public static string HoweverTheFollowingStudiesOnThisOrderHaveNotBeenScheduledAndCanBeCancelledcolon {
            get {
                return ResourceManager.GetString("HoweverTheFollowingStudiesOnThisOrderHaveNotBeenScheduledAndCanBeCancelledcolon", resourceCulture);
            }
        }
        
        public static string HoweverTheFollowingStudyOnThisOrderHasNotBeenScheduledAndCanBeCancelledcolon {
            get {
                return ResourceManager.GetString("HoweverTheFollowingStudyOnThisOrderHasNotBeenScheduledAndCanBeCancelledcolon", resourceCulture);
            }
        }
    }
}
