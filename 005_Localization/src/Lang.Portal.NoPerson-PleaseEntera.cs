namespace Localization
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Lang {

        /// <summary>
        ///   Looks up a localized string similar to No one is available to remove.
        /// </summary>
        public static string _Portal_NoPersonAvailableToRemoveFromApproval {
            get {
                return ResourceManager.GetString("_Portal_NoPersonAvailableToRemoveFromApproval", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No Practice Specified.
        /// </summary>
        public static string _Portal_NoPracticeSpecified {
            get {
                return ResourceManager.GetString("_Portal_NoPracticeSpecified", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No providers you are cc&apos;d on.
        /// </summary>
        public static string _Portal_NoProvidersWhereCCd {
            get {
                return ResourceManager.GetString("_Portal_NoProvidersWhereCCd", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No results.
        /// </summary>
        public static string _Portal_NoResults {
            get {
                return ResourceManager.GetString("_Portal_NoResults", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No outside scan documents.
        /// </summary>
        public static string _Portal_NoScanDocuments {
            get {
                return ResourceManager.GetString("_Portal_NoScanDocuments", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No site found matching your search.
        /// </summary>
        public static string _Portal_NoSiteFoundMatchingYourSearch {
            get {
                return ResourceManager.GetString("_Portal_NoSiteFoundMatchingYourSearch", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Note: Please do not enter any special characters in the above fields.
        /// </summary>
        public static string _Portal_NoSpecialCharacter {
            get {
                return ResourceManager.GetString("_Portal_NoSpecialCharacter", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No Staff Available.
        /// </summary>
        public static string _Portal_NoStaffAvailable {
            get {
                return ResourceManager.GetString("_Portal_NoStaffAvailable", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No Subject.
        /// </summary>
        public static string _Portal_NoSubject {
            get {
                return ResourceManager.GetString("_Portal_NoSubject", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Not Applicable.
        /// </summary>
        public static string _Portal_Not_Applicable {
            get {
                return ResourceManager.GetString("_Portal_Not_Applicable", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Not Applicable.
        /// </summary>
        public static string _Portal_NotApplicable {
            get {
                return ResourceManager.GetString("_Portal_NotApplicable", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Not a valid phone number.
        /// </summary>
        public static string _Portal_NotavalidPhonenumber {
            get {
                return ResourceManager.GetString("_Portal_NotavalidPhonenumber", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Note: Contact information will not be stored or shared for any purpose other than to notify you when this item is resolved.If resolution occurs after normal business hours you will still receive notifications.
        /// </summary>
        public static string _Portal_NoteContactInformationWillNotBeStoredOrSharedForAnyPurposeOtherThanToNotifyYouWhenThisItemIsResolvedIfResolutionOccursAfterNormalBusinessHoursYouWillStillReceiveNotifications {
            get {
                return ResourceManager.GetString("_Portal_NoteContactInformationWillNotBeStoredOrSharedForAnyPurposeOtherThanToNotifyYouWhenThisItemIsResolvedIfResolutionOccursAfterNormalBusinessHoursYouWillStillReceiveNotifications", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Note: For stat exams please call {0}.
        /// </summary>
        public static string _Portal_NoteForStatExamsPleaseCall0 {
            get {
                return ResourceManager.GetString("_Portal_NoteForStatExamsPleaseCall0", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Note: If this is a medica emergency call 911.
        /// </summary>
        public static string _Portal_NoteIfThisIsAMedicaEmergencyCall911 {
            get {
                return ResourceManager.GetString("_Portal_NoteIfThisIsAMedicaEmergencyCall911", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Notes.
        /// </summary>
        public static string _Portal_Notes {
            get {
                return ResourceManager.GetString("_Portal_Notes", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Note: You only have to follow these steps one time for each hub the images may be stored on.
        /// </summary>
        public static string _Portal_NoteYouOnlyHaveToFollowTheseStepsOneTimeForEachHubTheImagesMayBeStoredOn {
            get {
                return ResourceManager.GetString("_Portal_NoteYouOnlyHaveToFollowTheseStepsOneTimeForEachHubTheImagesMayBeStoredOn", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Note: You will be required to enter a password.  This password will be shared with you directly by the account holder..
        /// </summary>
        public static string _Portal_NoteYouWillBeRequiredToEnterAPasswordThisPasswordWillBeSharedWithYouDirectlyByTheAccountHolder {
            get {
                return ResourceManager.GetString("_Portal_NoteYouWillBeRequiredToEnterAPasswordThisPasswordWillBeSharedWithYouDirectlyByTheAccountHolder", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Notify Me.
        /// </summary>
        public static string _Portal_NotifyMe {
            get {
                return ResourceManager.GetString("_Portal_NotifyMe", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No Time Slots Available.
        /// </summary>
        public static string _Portal_NoTimeSlotsAvailable {
            get {
                return ResourceManager.GetString("_Portal_NoTimeSlotsAvailable", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Not Sure.
        /// </summary>
        public static string _Portal_NotSure {
            get {
                return ResourceManager.GetString("_Portal_NotSure", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Now 0, Showing 1 - Col.
        /// </summary>
        public static string _Portal_Now0Showing1Col {
            get {
                return ResourceManager.GetString("_Portal_Now0Showing1Col", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Now Showing - Col.
        /// </summary>
        public static string _Portal_NowShowingCol {
            get {
                return ResourceManager.GetString("_Portal_NowShowingCol", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Now Showing.
        /// </summary>
        public static string _Portal_NowShowingSentence {
            get {
                return ResourceManager.GetString("_Portal_NowShowingSentence", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to NPI.
        /// </summary>
        public static string _Portal_NPI {
            get {
                return ResourceManager.GetString("_Portal_NPI", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Number of Images:.
        /// </summary>
        public static string _Portal_NumberOfImagescolon {
            get {
                return ResourceManager.GetString("_Portal_NumberOfImagescolon", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Number of rows.
        /// </summary>
        public static string _Portal_Numberofrows {
            get {
                return ResourceManager.GetString("_Portal_Numberofrows", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Number of Series:.
        /// </summary>
        public static string _Portal_NumberOfSeriescolon {
            get {
                return ResourceManager.GetString("_Portal_NumberOfSeriescolon", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to of 0 rows.
        /// </summary>
        public static string _Portal_of0rows {
            get {
                return ResourceManager.GetString("_Portal_of0rows", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to of 0 total 1 rows.
        /// </summary>
        public static string _Portal_of0total1rows {
            get {
                return ResourceManager.GetString("_Portal_of0total1rows", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to OK.
        /// </summary>
        public static string _Portal_OK {
            get {
                return ResourceManager.GetString("_Portal_OK", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Open.
        /// </summary>
        public static string _Portal_Open {
            get {
                return ResourceManager.GetString("_Portal_Open", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Open the attachment below to add event to your calendar.
        /// </summary>
        public static string _Portal_OpenAttachmentToAddToYourCalendar {
            get {
                return ResourceManager.GetString("_Portal_OpenAttachmentToAddToYourCalendar", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Open image retrieval request.
        /// </summary>
        public static string _Portal_OpenImageRetrievalRequest {
            get {
                return ResourceManager.GetString("_Portal_OpenImageRetrievalRequest", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Open Messages.
        /// </summary>
        public static string _Portal_OpenMessages {
            get {
                return ResourceManager.GetString("_Portal_OpenMessages", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Order.
        /// </summary>
        public static string _Portal_Order {
            get {
                return ResourceManager.GetString("_Portal_Order", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Order cannot be cancelled at this time.
        /// </summary>
        public static string _Portal_OrderCannotBeCancelledAtThisTime {
            get {
                return ResourceManager.GetString("_Portal_OrderCannotBeCancelledAtThisTime", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Order Created.
        /// </summary>
        public static string _Portal_OrderCreated {
            get {
                return ResourceManager.GetString("_Portal_OrderCreated", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Order Date.
        /// </summary>
        public static string _Portal_OrderDateCol {
            get {
                return ResourceManager.GetString("_Portal_OrderDateCol", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Order Description.
        /// </summary>
        public static string _Portal_OrderDescription {
            get {
                return ResourceManager.GetString("_Portal_OrderDescription", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Ordered By.
        /// </summary>
        public static string _Portal_OrderedByCol {
            get {
                return ResourceManager.GetString("_Portal_OrderedByCol", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Ordered Date.
        /// </summary>
        public static string _Portal_OrderedDateCol0 {
            get {
                return ResourceManager.GetString("_Portal_OrderedDateCol0", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Ordering Ability.
        /// </summary>
        public static string _Portal_OrderingAbility {
            get {
                return ResourceManager.GetString("_Portal_OrderingAbility", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Ordering Practice.
        /// </summary>
        public static string _Portal_OrderingPractice {
            get {
                return ResourceManager.GetString("_Portal_OrderingPractice", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Ordering Practice Filter Criteria.
        /// </summary>
        public static string _Portal_OrderingPracticeFilterCriteria {
            get {
                return ResourceManager.GetString("_Portal_OrderingPracticeFilterCriteria", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Ordering Practices.
        /// </summary>
        public static string _Portal_OrderingPractices {
            get {
                return ResourceManager.GetString("_Portal_OrderingPractices", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Ordering Provider.
        /// </summary>
        public static string _Portal_OrderingProvider {
            get {
                return ResourceManager.GetString("_Portal_OrderingProvider", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Ordering Providers.
        /// </summary>
        public static string _Portal_OrderingProviders {
            get {
                return ResourceManager.GetString("_Portal_OrderingProviders", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Ordering Provider&apos;s Last Name.
        /// </summary>
        public static string _Portal_OrderingProvidersLastName {
            get {
                return ResourceManager.GetString("_Portal_OrderingProvidersLastName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Ordering Provider&apos;s Practice.
        /// </summary>
        public static string _Portal_OrderingProvidersPractice {
            get {
                return ResourceManager.GetString("_Portal_OrderingProvidersPractice", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Ordering Site.
        /// </summary>
        public static string _Portal_OrderingSite {
            get {
                return ResourceManager.GetString("_Portal_OrderingSite", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This order is being edited by someone else.
        /// </summary>
        public static string _Portal_OrderLockedByAnotherUser {
            get {
                return ResourceManager.GetString("_Portal_OrderLockedByAnotherUser", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Order Notes.
        /// </summary>
        public static string _Portal_OrderNotes {
            get {
                return ResourceManager.GetString("_Portal_OrderNotes", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Order # {0}.
        /// </summary>
        public static string _Portal_OrderNumber0 {
            get {
                return ResourceManager.GetString("_Portal_OrderNumber0", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Order Placed.
        /// </summary>
        public static string _Portal_OrderPlaced {
            get {
                return ResourceManager.GetString("_Portal_OrderPlaced", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Order Requested.
        /// </summary>
        public static string _Portal_OrderRequested {
            get {
                return ResourceManager.GetString("_Portal_OrderRequested", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Orders.
        /// </summary>
        public static string _Portal_Orders {
            get {
                return ResourceManager.GetString("_Portal_Orders", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Orders.
        /// </summary>
        public static string _Portal_OrdersButton {
            get {
                return ResourceManager.GetString("_Portal_OrdersButton", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Create and edit orders.
        /// </summary>
        public static string _Portal_OrdersDefaultPage {
            get {
                return ResourceManager.GetString("_Portal_OrdersDefaultPage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Orders for this patient can not be scheduled on the portal. Please contact the imaging centre for assistance..
        /// </summary>
        public static string _Portal_OrdersForThisPatientCanNotBeScheduledOnThePortalPleaseContactTheImagingCentreForAssistance {
            get {
                return ResourceManager.GetString("_Portal_OrdersForThisPatientCanNotBeScheduledOnThePortalPleaseContactTheImagingCentreF" +
                        "orAssistance", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Ionicons-ion-compose.
        /// </summary>
        public static string _Portal_OrdersIcon {
            get {
                return ResourceManager.GetString("_Portal_OrdersIcon", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Orders.
        /// </summary>
        public static string _Portal_OrdersPageTitle {
            get {
                return ResourceManager.GetString("_Portal_OrdersPageTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Order Status.
        /// </summary>
        public static string _Portal_OrderStatus {
            get {
                return ResourceManager.GetString("_Portal_OrderStatus", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Order Summary.
        /// </summary>
        public static string _Portal_OrderSummary {
            get {
                return ResourceManager.GetString("_Portal_OrderSummary", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Orginal Order Notes.
        /// </summary>
        public static string _Portal_OrginalOrderNotes {
            get {
                return ResourceManager.GetString("_Portal_OrginalOrderNotes", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Other.
        /// </summary>
        public static string _Portal_Other {
            get {
                return ResourceManager.GetString("_Portal_Other", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Overview.
        /// </summary>
        public static string _Portal_Overview {
            get {
                return ResourceManager.GetString("_Portal_Overview", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to PACS Account.
        /// </summary>
        public static string _Portal_PACSAccount {
            get {
                return ResourceManager.GetString("_Portal_PACSAccount", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to PACS Image.
        /// </summary>
        public static string _Portal_PACSImage {
            get {
                return ResourceManager.GetString("_Portal_PACSImage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to PACS Images.
        /// </summary>
        public static string _Portal_PACSImages {
            get {
                return ResourceManager.GetString("_Portal_PACSImages", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Part of this Procedure Plan has been altered. Please reload plan for updates..
        /// </summary>
        public static string _Portal_PartOfThisProcedurePlanHasBeenAltered {
            get {
                return ResourceManager.GetString("_Portal_PartOfThisProcedurePlanHasBeenAltered", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Password.
        /// </summary>
        public static string _Portal_Password {
            get {
                return ResourceManager.GetString("_Portal_Password", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Password info has been saved successfully.
        /// </summary>
        public static string _Portal_PasswordInfoHasBeenSaved {
            get {
                return ResourceManager.GetString("_Portal_PasswordInfoHasBeenSaved", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Password Must Be At Least {0} Characters Long.
        /// </summary>
        public static string _Portal_PasswordMustBeAtLeast0CharactersLong {
            get {
                return ResourceManager.GetString("_Portal_PasswordMustBeAtLeast0CharactersLong", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Password Must Be At Least 5 Characters.
        /// </summary>
        public static string _Portal_PasswordMustBeAtLeast5Characters {
            get {
                return ResourceManager.GetString("_Portal_PasswordMustBeAtLeast5Characters", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Password must contain a lowercase letter.
        /// </summary>
        public static string _Portal_PasswordMustContainaLowercaseLetter {
            get {
                return ResourceManager.GetString("_Portal_PasswordMustContainaLowercaseLetter", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Password must contain a number.
        /// </summary>
        public static string _Portal_PasswordMustContainaNumber {
            get {
                return ResourceManager.GetString("_Portal_PasswordMustContainaNumber", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Password Must Contain an uppercase letter.
        /// </summary>
        public static string _Portal_PasswordMustContainAnUppercaseLetter {
            get {
                return ResourceManager.GetString("_Portal_PasswordMustContainAnUppercaseLetter", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Password must contain a special character.
        /// </summary>
        public static string _Portal_PasswordMustContainaSpecialCharacter {
            get {
                return ResourceManager.GetString("_Portal_PasswordMustContainaSpecialCharacter", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Reset Password.
        /// </summary>
        public static string _Portal_PasswordPageTitle {
            get {
                return ResourceManager.GetString("_Portal_PasswordPageTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Password Reset.
        /// </summary>
        public static string _Portal_PasswordReset {
            get {
                return ResourceManager.GetString("_Portal_PasswordReset", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Passwords do not match.
        /// </summary>
        public static string _Portal_PasswordsDoNotMatch {
            get {
                return ResourceManager.GetString("_Portal_PasswordsDoNotMatch", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Passwords do not match, please try again.
        /// </summary>
        public static string _Portal_PasswordsDoNotMatchPleaseTryAgain {
            get {
                return ResourceManager.GetString("_Portal_PasswordsDoNotMatchPleaseTryAgain", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Medium.
        /// </summary>
        public static string _Portal_PasswordStrengthMedium {
            get {
                return ResourceManager.GetString("_Portal_PasswordStrengthMedium", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Normal.
        /// </summary>
        public static string _Portal_PasswordStrengthNormal {
            get {
                return ResourceManager.GetString("_Portal_PasswordStrengthNormal", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Strong.
        /// </summary>
        public static string _Portal_PasswordStrengthStrong {
            get {
                return ResourceManager.GetString("_Portal_PasswordStrengthStrong", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Very Strong.
        /// </summary>
        public static string _Portal_PasswordStrengthVeryStrong {
            get {
                return ResourceManager.GetString("_Portal_PasswordStrengthVeryStrong", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Weak.
        /// </summary>
        public static string _Portal_PasswordStrengthWeak {
            get {
                return ResourceManager.GetString("_Portal_PasswordStrengthWeak", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Password updated successfully.
        /// </summary>
        public static string _Portal_PasswordUpdatedSuccessfully {
            get {
                return ResourceManager.GetString("_Portal_PasswordUpdatedSuccessfully", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Password must contain a lowercase letter.
        /// </summary>
        public static string _Portal_PasswordwordContainLowercase {
            get {
                return ResourceManager.GetString("_Portal_PasswordwordContainLowercase", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Password must contain a number.
        /// </summary>
        public static string _Portal_PasswordwordContainNumber {
            get {
                return ResourceManager.GetString("_Portal_PasswordwordContainNumber", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Password must contain a special character (!, @, #, $, % etc.).
        /// </summary>
        public static string _Portal_PasswordwordContainSpecialCharacter {
            get {
                return ResourceManager.GetString("_Portal_PasswordwordContainSpecialCharacter", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Password must contain an uppercase letter.
        /// </summary>
        public static string _Portal_PasswordwordContainUppercase {
            get {
                return ResourceManager.GetString("_Portal_PasswordwordContainUppercase", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Password must be 8 or more characters in length.
        /// </summary>
        public static string _Portal_PasswordwordLength {
            get {
                return ResourceManager.GetString("_Portal_PasswordwordLength", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Password may not contain sequences of three or more characters in the email address..
        /// </summary>
        public static string _Portal_PasswordwordNotEmail {
            get {
                return ResourceManager.GetString("_Portal_PasswordwordNotEmail", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Password must not contain more than two consecutive instances of the same character.
        /// </summary>
        public static string _Portal_PasswordwordRepetitions {
            get {
                return ResourceManager.GetString("_Portal_PasswordwordRepetitions", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Password may not contain sequences of three or more characters.
        /// </summary>
        public static string _Portal_PasswordwordSequences {
            get {
                return ResourceManager.GetString("_Portal_PasswordwordSequences", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Password must not contain the Username.
        /// </summary>
        public static string _Portal_PasswordwordSimilarToUsername {
            get {
                return ResourceManager.GetString("_Portal_PasswordwordSimilarToUsername", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Password must contain characters from three of the following four categories: English uppercase characters (A - Z), English lowercase characters (a - z), Base 10 digits (0 - 9), Non-alphanumeric (For Example: !, $, #, %).
        /// </summary>
        public static string _Portal_PasswordwordTwoCharacterClasses {
            get {
                return ResourceManager.GetString("_Portal_PasswordwordTwoCharacterClasses", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Patient.
        /// </summary>
        public static string _Portal_Patient {
            get {
                return ResourceManager.GetString("_Portal_Patient", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Patient Admin.
        /// </summary>
        public static string _Portal_PatientAdmin {
            get {
                return ResourceManager.GetString("_Portal_PatientAdmin", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Patient Admin - Login.
        /// </summary>
        public static string _Portal_PatientAdminLoginPageTitle {
            get {
                return ResourceManager.GetString("_Portal_PatientAdminLoginPageTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Patient.
        /// </summary>
        public static string _Portal_PatientCol0 {
            get {
                return ResourceManager.GetString("_Portal_PatientCol0", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Patient Email Confirmation.
        /// </summary>
        public static string _Portal_PatientEmailConfirmation {
            get {
                return ResourceManager.GetString("_Portal_PatientEmailConfirmation", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Patient iCode Sent.
        /// </summary>
        public static string _Portal_PatientICodeSent {
            get {
                return ResourceManager.GetString("_Portal_PatientICodeSent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Patient ID.
        /// </summary>
        public static string _Portal_PatientID {
            get {
                return ResourceManager.GetString("_Portal_PatientID", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Patient Invalid Direct Message Request.
        /// </summary>
        public static string _Portal_PatientInvalidDirectMessageRequest {
            get {
                return ResourceManager.GetString("_Portal_PatientInvalidDirectMessageRequest", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Patient&apos;s Name.
        /// </summary>
        public static string _Portal_PatientName {
            get {
                return ResourceManager.GetString("_Portal_PatientName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Patient Portal.
        /// </summary>
        public static string _Portal_PatientPortal {
            get {
                return ResourceManager.GetString("_Portal_PatientPortal", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This is the sign in for the Patient Caring Portal that patients can access on their own. If you are here in error and don&apos;t have an account click the regular sign in button below..
        /// </summary>
        public static string _Portal_PatientPortalAdminLoginExtendedInformation {
            get {
                return ResourceManager.GetString("_Portal_PatientPortalAdminLoginExtendedInformation", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Patient Portal Appointment Confirmation email has been sent to.
        /// </summary>
        public static string _Portal_PatientPortalAppointmentConfirmationEmailSentTo {
            get {
                return ResourceManager.GetString("_Portal_PatientPortalAppointmentConfirmationEmailSentTo", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Patient Portal Appointment Confirmation text has been sent to.
        /// </summary>
        public static string _Portal_PatientPortalAppointmentConfirmationTextSentTo {
            get {
                return ResourceManager.GetString("_Portal_PatientPortalAppointmentConfirmationTextSentTo", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Patient Portal Appointment Summary email has been sent to.
        /// </summary>
        public static string _Portal_PatientPortalAppointmentSummaryEmailSentTo {
            get {
                return ResourceManager.GetString("_Portal_PatientPortalAppointmentSummaryEmailSentTo", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Patient Portal Appointment Summary text has been sent to.
        /// </summary>
        public static string _Portal_PatientPortalAppointmentSummaryTextSentTo {
            get {
                return ResourceManager.GetString("_Portal_PatientPortalAppointmentSummaryTextSentTo", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Patient Portal CCDA View Request.
        /// </summary>
        public static string _Portal_PatientPortalCCDAViewRequest {
            get {
                return ResourceManager.GetString("_Portal_PatientPortalCCDAViewRequest", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Patient Portal Direct Message sent CCDA Document To {0}.
        /// </summary>
        public static string _Portal_PatientPortalDirectMessageSentCCDADocumentTo0 {
            get {
                return ResourceManager.GetString("_Portal_PatientPortalDirectMessageSentCCDADocumentTo0", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Patient Portal Downloading CCDA Document.
        /// </summary>
        public static string _Portal_PatientPortalDownloadingCCDADocument {
            get {
                return ResourceManager.GetString("_Portal_PatientPortalDownloadingCCDADocument", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Patient Portal Downloading GFE Document.
        /// </summary>
        public static string _Portal_PatientPortalDownloadingGFEDocument {
            get {
                return ResourceManager.GetString("_Portal_PatientPortalDownloadingGFEDocument", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Patient Portal Downloading Lay Letter Document.
        /// </summary>
        public static string _Portal_PatientPortalDownloadingLayLetterDocument {
            get {
                return ResourceManager.GetString("_Portal_PatientPortalDownloadingLayLetterDocument", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Patient Portal Exam List.
        /// </summary>
        public static string _Portal_PatientPortalExamList {
            get {
                return ResourceManager.GetString("_Portal_PatientPortalExamList", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Patient Portal Failed to Send Direct Message to {0}.
        /// </summary>
        public static string _Portal_PatientPortalFailedToSendDirectMessageTo0 {
            get {
                return ResourceManager.GetString("_Portal_PatientPortalFailedToSendDirectMessageTo0", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Patient Portal Invalid Downloading CCDA Document.
        /// </summary>
        public static string _Portal_PatientPortalInvalidDownloadingCCDADocument {
            get {
                return ResourceManager.GetString("_Portal_PatientPortalInvalidDownloadingCCDADocument", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Patient Portal Message sent CCDA Document To {0}.
        /// </summary>
        public static string _Portal_PatientPortalMessageSentCCDADocumentTo0 {
            get {
                return ResourceManager.GetString("_Portal_PatientPortalMessageSentCCDADocumentTo0", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Patient Portal Viewing GFE Document.
        /// </summary>
        public static string _Portal_PatientPortalViewingGFEDocument {
            get {
                return ResourceManager.GetString("_Portal_PatientPortalViewingGFEDocument", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Patient Portal Viewing Lay Letter Document.
        /// </summary>
        public static string _Portal_PatientPortalViewingLayLetterDocument {
            get {
                return ResourceManager.GetString("_Portal_PatientPortalViewingLayLetterDocument", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Patient Birthdate.
        /// </summary>
        public static string _Portal_PatientsBirthDate {
            get {
                return ResourceManager.GetString("_Portal_PatientsBirthDate", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Patient Search.
        /// </summary>
        public static string _Portal_PatientSearch {
            get {
                return ResourceManager.GetString("_Portal_PatientSearch", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Patient&apos;s Email Address.
        /// </summary>
        public static string _Portal_PatientsEmailAddress {
            get {
                return ResourceManager.GetString("_Portal_PatientsEmailAddress", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Patient&apos;s First Name.
        /// </summary>
        public static string _Portal_PatientsFirstName {
            get {
                return ResourceManager.GetString("_Portal_PatientsFirstName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Patient&apos;s Last Name.
        /// </summary>
        public static string _Portal_PatientsLastName {
            get {
                return ResourceManager.GetString("_Portal_PatientsLastName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Patients With Completed Exams In The Previous {0} Days For {1} Provider(s).
        /// </summary>
        public static string _Portal_PatientsWithCompletedExamsInThePrevious0DaysFor1Providers {
            get {
                return ResourceManager.GetString("_Portal_PatientsWithCompletedExamsInThePrevious0DaysFor1Providers", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Patients With Completed Exams In The Previous 90 Days For All Providers.
        /// </summary>
        public static string _Portal_PatientsWithCompletedExamsInThePrevious90DaysForAllProviders {
            get {
                return ResourceManager.GetString("_Portal_PatientsWithCompletedExamsInThePrevious90DaysForAllProviders", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Patient Text Message Confirmation.
        /// </summary>
        public static string _Portal_PatientTextMessageConfirmation {
            get {
                return ResourceManager.GetString("_Portal_PatientTextMessageConfirmation", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Patient will pay directly for this exam.
        /// </summary>
        public static string _Portal_PatientWillPayForThisExam {
            get {
                return ResourceManager.GetString("_Portal_PatientWillPayForThisExam", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Pending Order Notification.
        /// </summary>
        public static string _Portal_PendingOrderNotification {
            get {
                return ResourceManager.GetString("_Portal_PendingOrderNotification", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Pending Order Notification Frequency.
        /// </summary>
        public static string _Portal_PendingOrderNotificationFrequency {
            get {
                return ResourceManager.GetString("_Portal_PendingOrderNotificationFrequency", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Pending Order Notification Type.
        /// </summary>
        public static string _Portal_PendingOrderNotificationType {
            get {
                return ResourceManager.GetString("_Portal_PendingOrderNotificationType", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Performed Date.
        /// </summary>
        public static string _Portal_PerformedDate {
            get {
                return ResourceManager.GetString("_Portal_PerformedDate", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Performing Practice.
        /// </summary>
        public static string _Portal_PerformingPractice {
            get {
                return ResourceManager.GetString("_Portal_PerformingPractice", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Personal Health Summary.
        /// </summary>
        public static string _Portal_PersonalHealthSummary {
            get {
                return ResourceManager.GetString("_Portal_PersonalHealthSummary", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Personal Health Summary.
        /// </summary>
        public static string _Portal_PersonalHealthSummaryTitle {
            get {
                return ResourceManager.GetString("_Portal_PersonalHealthSummaryTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Person Key.
        /// </summary>
        public static string _Portal_PersonKey {
            get {
                return ResourceManager.GetString("_Portal_PersonKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Person Name.
        /// </summary>
        public static string _Portal_PersonName {
            get {
                return ResourceManager.GetString("_Portal_PersonName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Phone.
        /// </summary>
        public static string _Portal_Phone {
            get {
                return ResourceManager.GetString("_Portal_Phone", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Phone:{0}.
        /// </summary>
        public static string _Portal_Phonecolon0 {
            get {
                return ResourceManager.GetString("_Portal_Phonecolon0", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Phone has a maximum length of {0}.
        /// </summary>
        public static string _Portal_PhoneHasaMaximumLengthOf0 {
            get {
                return ResourceManager.GetString("_Portal_PhoneHasaMaximumLengthOf0", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Phone #.
        /// </summary>
        public static string _Portal_PhoneHash {
            get {
                return ResourceManager.GetString("_Portal_PhoneHash", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Phone Number.
        /// </summary>
        public static string _Portal_PhoneNumber {
            get {
                return ResourceManager.GetString("_Portal_PhoneNumber", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to phone number {0}.
        /// </summary>
        public static string _Portal_PhoneNumber0 {
            get {
                return ResourceManager.GetString("_Portal_PhoneNumber0", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Phone Number.
        /// </summary>
        public static string _Portal_PhoneNumberCol01 {
            get {
                return ResourceManager.GetString("_Portal_PhoneNumberCol01", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Phone number is required.
        /// </summary>
        public static string _Portal_Phonenumberisrequired {
            get {
                return ResourceManager.GetString("_Portal_Phonenumberisrequired", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Phone Numbers.
        /// </summary>
        public static string _Portal_PhoneNumbers {
            get {
                return ResourceManager.GetString("_Portal_PhoneNumbers", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Phone Number.
        /// </summary>
        public static string _Portal_PhonePlaceHolder {
            get {
                return ResourceManager.GetString("_Portal_PhonePlaceHolder", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Place Of Birth.
        /// </summary>
        public static string _Portal_PlaceOfBirth {
            get {
                return ResourceManager.GetString("_Portal_PlaceOfBirth", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please answer a few questions about yourself. (All fields are required.).
        /// </summary>
        public static string _Portal_Pleaseanswerafewquestionsaboutyourself {
            get {
                return ResourceManager.GetString("_Portal_Pleaseanswerafewquestionsaboutyourself", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please answer a few questions about yourself. (All fields are required).
        /// </summary>
        public static string _Portal_PleaseAnsweraFewQuestionsAboutYourselfAllFieldsAreRequired {
            get {
                return ResourceManager.GetString("_Portal_PleaseAnsweraFewQuestionsAboutYourselfAllFieldsAreRequired", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please be prepared to pay for any insurance responsibility you may have such as co-insurance or other patient responsibility..
        /// </summary>
        public static string _Portal_Pleasebepreparedtopayforanyinsuranceresponsibilityyoumayhavesuch {
            get {
                return ResourceManager.GetString("_Portal_Pleasebepreparedtopayforanyinsuranceresponsibilityyoumayhavesuch", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please be prepared to pay the full amount for this exam at the time of your appointment..
        /// </summary>
        public static string _Portal_PleaseBePreparedToPayTheFullAmountForThisExamAtTheTimeOfYourAppointment {
            get {
                return ResourceManager.GetString("_Portal_PleaseBePreparedToPayTheFullAmountForThisExamAtTheTimeOfYourAppointment", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please bring your prescription with you to your appointment. Without a prescription, we will not be able to perform your scan..
        /// </summary>
        public static string _Portal_PleasebringyourprescriptionwithyoutoyourappointmentWithoutaprescription {
            get {
                return ResourceManager.GetString("_Portal_PleasebringyourprescriptionwithyoutoyourappointmentWithoutaprescription", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please call patient to schedule.
        /// </summary>
        public static string _Portal_PleaseCallPatientToSchedule {
            get {
                return ResourceManager.GetString("_Portal_PleaseCallPatientToSchedule", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please complete the request form below to email us. A representative will contact you as soon as possible. All fields are required except where noted..
        /// </summary>
        public static string _Portal_PleaseCompleteTheRequestFormBelowToEmailUsARepresentativeWillContactYouAsSoonAsPossibleAllFieldsAreRequiredExceptWhereNoted {
            get {
                return ResourceManager.GetString("_Portal_PleaseCompleteTheRequestFormBelowToEmailUsARepresentativeWillContactYouAsSoonAs" +
                        "PossibleAllFieldsAreRequiredExceptWhereNoted", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please Contact the Web Team for help accessing this {0} study in the imaging application (the links above stop working after 90 days). Also please let the web team know to whom the study is assigned..
        /// </summary>
        public static string _Portal_PleaseContactTheWebTeamForHelpAccessingThisEMRStudy {
            get {
                return ResourceManager.GetString("_Portal_PleaseContactTheWebTeamForHelpAccessingThisEMRStudy", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please Contact the Web Team Immediately.
        /// </summary>
        public static string _Portal_PleaseContacttheWebTeamImmediately {
            get {
                return ResourceManager.GetString("_Portal_PleaseContacttheWebTeamImmediately", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please Contact the Web Team to get help with this account..
        /// </summary>
        public static string _Portal_PleaseContactTheWebTeamToGetHelpWithThisAccount {
            get {
                return ResourceManager.GetString("_Portal_PleaseContactTheWebTeamToGetHelpWithThisAccount", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please Contact the Web Team to get help with this failed account migration process.
        /// </summary>
        public static string _Portal_PleaseContactTheWebTeamToGetHelpWithThisAccountMigrationProcess {
            get {
                return ResourceManager.GetString("_Portal_PleaseContactTheWebTeamToGetHelpWithThisAccountMigrationProcess", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please Contact Us.
        /// </summary>
        public static string _Portal_PleaseContactUs {
            get {
                return ResourceManager.GetString("_Portal_PleaseContactUs", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please contact us about scheduling your appointment..
        /// </summary>
        public static string _Portal_Pleasecontactusaboutschedulingyourappointment {
            get {
                return ResourceManager.GetString("_Portal_Pleasecontactusaboutschedulingyourappointment", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please Contact Us.
        /// </summary>
        public static string _Portal_PleaseContactUsDialogTitle {
            get {
                return ResourceManager.GetString("_Portal_PleaseContactUsDialogTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please do not reply to this email. You will not receive a response..
        /// </summary>
        public static string _Portal_PleaseDontReplyToThisEmailYouWillNotReceiveaResponse {
            get {
                return ResourceManager.GetString("_Portal_PleaseDontReplyToThisEmailYouWillNotReceiveaResponse", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please enter and confirm a password for your account.Password must be at least six characters.
        /// </summary>
        public static string _Portal_PleaseenterandconfirmapasswordforyouraccountPasswordmustbeatleastsixcharacters {
            get {
                return ResourceManager.GetString("_Portal_PleaseenterandconfirmapasswordforyouraccountPasswordmustbeatleastsixcharacters", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please enter at least {0} characters.
        /// </summary>
        public static string _Portal_PleaseEnterAtLeast0Characters {
            get {
                return ResourceManager.GetString("_Portal_PleaseEnterAtLeast0Characters", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please enter a valid date.
        /// </summary>
        public static string _Portal_PleaseEnteraValidDate {
            get {
                return ResourceManager.GetString("_Portal_PleaseEnteraValidDate", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please enter a valid email address.
        /// </summary>
        public static string _Portal_PleaseEnterAValidEmailAddress {
            get {
                return ResourceManager.GetString("_Portal_PleaseEnterAValidEmailAddress", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please enter a valid number.
        /// </summary>
        public static string _Portal_PleaseEnteraValidNumber {
            get {
                return ResourceManager.GetString("_Portal_PleaseEnteraValidNumber", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please enter a valid URL.
        /// </summary>
        public static string _Portal_PleaseEnteraValidURL {
            get {
                return ResourceManager.GetString("_Portal_PleaseEnteraValidURL", resourceCulture);
            }
        }
    }
}
