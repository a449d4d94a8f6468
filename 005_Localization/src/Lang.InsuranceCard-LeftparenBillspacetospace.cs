/*
 * Exposes localized text as static read-only properties of the partial Lang class, one property
 * per resource entry. Each getter passes a fixed key string, spelled exactly as its property name,
 * together with the shared resourceCulture to ResourceManager.GetString, and returns the result
 * unchanged. No property stores its value, so every read performs a fresh lookup and reflects
 * whatever resourceCulture holds at that moment. The getters do not depend on one another and can
 * be read in any order. They only read ResourceManager and resourceCulture and never assign them.
 */
namespace Localization {
    public partial class Lang {
        
        /// <summary>
        /// Static with no setter, so callers read it as Lang.InsuranceCard without an instance. Its
        /// text can change only through the resource data or through resourceCulture.
        /// </summary>
        public static string InsuranceCard {
            get {
                // The key literal, not the property name, decides which entry is read. Renaming
                // the property keeps lookups working. Editing this string without adding a
                // matching resource entry leaves the getter with nothing to find, and GetString
                // then returns null.
                return ResourceManager.GetString("InsuranceCard", resourceCulture);
            }
        }
        
        /// <summary>
        /// Nothing is cached in a field. If resourceCulture changes between two reads of
        /// InsuranceCarrierNotes, the second read returns the entry for the new culture.
        /// </summary>
        public static string InsuranceCarrierNotes {
            get {
                return ResourceManager.GetString("InsuranceCarrierNotes", resourceCulture);
            }
        }
        
        public static string InsuranceCarriers {
            get {
                return ResourceManager.GetString("InsuranceCarriers", resourceCulture);
            }
        }
        
        public static string InsuranceCarrierTypes {
            get {
                return ResourceManager.GetString("InsuranceCarrierTypes", resourceCulture);
            }
        }
        
        /// <summary>
        /// The entry's text comes back exactly as stored, with no prefix, punctuation or formatting
        /// added. Any composition of a larger message happens at the call site.
        /// </summary>
        public static string InsuranceCheckFailed {
            get {
                return ResourceManager.GetString("InsuranceCheckFailed", resourceCulture);
            }
        }
        
        public static string InsuranceInformationWasNotProvided {
            get {
                return ResourceManager.GetString("InsuranceInformationWasNotProvided", resourceCulture);
            }
        }
        
        /// <summary>
        /// The property supplies only the message text. Nothing here checks a birthdate, so the
        /// condition named by the key is enforced, if anywhere, by whoever displays the text.
        /// </summary>
        public static string InsurancePolicyHolderBirthdateIsRequired {
            get {
                return ResourceManager.GetString("InsurancePolicyHolderBirthdateIsRequired", resourceCulture);
            }
        }
        
        public static string InsurancePriority {
            get {
                return ResourceManager.GetString("InsurancePriority", resourceCulture);
            }
        }
        
        public static string InsuranceRequired {
            get {
                return ResourceManager.GetString("InsuranceRequired", resourceCulture);
            }
        }
        
        /// <summary>
        /// Shares a long prefix with InsuranceSelectedButWasNotMostRecent, but the lookup matches
        /// the whole key, so each property returns its own entry.
        /// </summary>
        public static string InsuranceSelectedButMostRecentWasSelfPay {
            get {
                return ResourceManager.GetString("InsuranceSelectedButMostRecentWasSelfPay", resourceCulture);
            }
        }
        
        public static string InsuranceSelectedButWasNotMostRecent {
            get {
                return ResourceManager.GetString("InsuranceSelectedButWasNotMostRecent", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key repeats the property name character for character, including the lowercase run
        /// in the middle. With ResourceManager's default case-sensitive lookup, an entry that
        /// differs only by case is not found.
        /// </summary>
        public static string InsurancespacePolicies {
            get {
                return ResourceManager.GetString("InsurancespacePolicies", resourceCulture);
            }
        }
        
        public static string InsuranceVerificationPreCert {
            get {
                return ResourceManager.GetString("InsuranceVerificationPreCert", resourceCulture);
            }
        }
        
        public static string Insuranceverified {
            get {
                return ResourceManager.GetString("Insuranceverified", resourceCulture);
            }
        }
        
        public static string Integration {
            get {
                return ResourceManager.GetString("Integration", resourceCulture);
            }
        }
        
        public static string Interactive {
            get {
                return ResourceManager.GetString("Interactive", resourceCulture);
            }
        }
        
        /// <summary>
        /// Interactivecursorcolor, InteractiveDictation and Interactivedictionary differ in letter
        /// case as well as wording. Each key must keep its exact casing to reach its entry.
        /// </summary>
        public static string Interactivecursorcolor {
            get {
                return ResourceManager.GetString("Interactivecursorcolor", resourceCulture);
            }
        }
        
        public static string InteractiveDictation {
            get {
                return ResourceManager.GetString("InteractiveDictation", resourceCulture);
            }
        }
        
        /// <summary>
        /// Case matters in both places here. C# treats the identifier as distinct from any
        /// differently cased one, and the key string is matched as written.
        /// </summary>
        public static string Interactivedictionary {
            get {
                return ResourceManager.GetString("Interactivedictionary", resourceCulture);
            }
        }
        
        public static string InteractiveFeedbackPrompt {
            get {
                return ResourceManager.GetString("InteractiveFeedbackPrompt", resourceCulture);
            }
        }
        
        public static string InteractivePanel {
            get {
                return ResourceManager.GetString("InteractivePanel", resourceCulture);
            }
        }
        
        public static string InteractiveReport {
            get {
                return ResourceManager.GetString("InteractiveReport", resourceCulture);
            }
        }
        
        public static string InteractiveText {
            get {
                return ResourceManager.GetString("InteractiveText", resourceCulture);
            }
        }
        
        /// <summary>
        /// A one-word key like Internal is resolved like the longer ones. If the current culture
        /// lacks it, ResourceManager falls back through parent cultures to the neutral resources,
        /// and returns null only if none of them has it.
        /// </summary>
        public static string Internal {
            get {
                return ResourceManager.GetString("Internal", resourceCulture);
            }
        }
        
        public static string InternalFacility {
            get {
                return ResourceManager.GetString("InternalFacility", resourceCulture);
            }
        }
        
        public static string InternalInstructions {
            get {
                return ResourceManager.GetString("InternalInstructions", resourceCulture);
            }
        }
        
        /// <summary>
        /// Internalnotes and InternalNotes1 are two separate keys that differ by case and a
        /// trailing digit. Moving a caller from one to the other can change the text shown even if
        /// both entries currently read alike.
        /// </summary>
        public static string Internalnotes {
            get {
                return ResourceManager.GetString("Internalnotes", resourceCulture);
            }
        }
        
        public static string InternalNotes1 {
            get {
                return ResourceManager.GetString("InternalNotes1", resourceCulture);
            }
        }
        
        public static string InternalPerson {
            get {
                return ResourceManager.GetString("InternalPerson", resourceCulture);
            }
        }
        
        public static string InternalPersonSearch {
            get {
                return ResourceManager.GetString("InternalPersonSearch", resourceCulture);
            }
        }
        
        /// <summary>
        /// Interpretationkey and InterpretationKey1 follow the same pattern: a differently cased
        /// base name plus a digit suffix, each pointing at its own entry.
        /// </summary>
        public static string Interpretationkey {
            get {
                return ResourceManager.GetString("Interpretationkey", resourceCulture);
            }
        }
        
        public static string InterpretationKey1 {
            get {
                return ResourceManager.GetString("InterpretationKey1", resourceCulture);
            }
        }
        
        public static string InterpretationPeerReviewKey {
            get {
                return ResourceManager.GetString("InterpretationPeerReviewKey", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns only the message. Whether an interpretation is actually empty is decided by the
        /// code that chooses to show it.
        /// </summary>
        public static string InterpretationTextIsEmptyForThisVersion {
            get {
                return ResourceManager.GetString("InterpretationTextIsEmptyForThisVersion", resourceCulture);
            }
        }
        
        public static string InterpretationType {
            get {
                return ResourceManager.GetString("InterpretationType", resourceCulture);
            }
        }
        
        public static string Interval {
            get {
                return ResourceManager.GetString("Interval", resourceCulture);
            }
        }
        
        /// <summary>
        /// This property performs no date comparison. The rule its key describes is not applied by
        /// this getter.
        /// </summary>
        public static string InTheFutureIsNotAllowed {
            get {
                return ResourceManager.GetString("InTheFutureIsNotAllowed", resourceCulture);
            }
        }
        
        public static string InvalidAmountToCollect {
            get {
                return ResourceManager.GetString("InvalidAmountToCollect", resourceCulture);
            }
        }
        
        public static string InvalidBirthDate {
            get {
                return ResourceManager.GetString("InvalidBirthDate", resourceCulture);
            }
        }
        
        public static string InvalidBodyPart {
            get {
                return ResourceManager.GetString("InvalidBodyPart", resourceCulture);
            }
        }
        
        public static string InvalidBorder {
            get {
                return ResourceManager.GetString("InvalidBorder", resourceCulture);
            }
        }
        
        public static string InvalidCarrier {
            get {
                return ResourceManager.GetString("InvalidCarrier", resourceCulture);
            }
        }
        
        public static string InvalidCharactersInMessage {
            get {
                return ResourceManager.GetString("InvalidCharactersInMessage", resourceCulture);
            }
        }
        
        public static string InvalidCharactersInTheFollowingFields {
            get {
                return ResourceManager.GetString("InvalidCharactersInTheFollowingFields", resourceCulture);
            }
        }
        
        /// <summary>
        /// Any format items in this text are left untouched here. They are filled only if the
        /// caller passes the result through a formatting call with enough arguments.
        /// </summary>
        public static string InvalidCharactersInTheFollowingFieldscolonRN0 {
            get {
                return ResourceManager.GetString("InvalidCharactersInTheFollowingFieldscolonRN0", resourceCulture);
            }
        }
        
        public static string InvalidConfiguration {
            get {
                return ResourceManager.GetString("InvalidConfiguration", resourceCulture);
            }
        }
        
        public static string InvalidDate {
            get {
                return ResourceManager.GetString("InvalidDate", resourceCulture);
            }
        }
        
        /// <summary>
        /// A long key is still a plain lookup. A single changed character in the literal, or in the
        /// resource entry's name, makes the two stop matching.
        /// </summary>
        public static string InvalidDescriptionPleaseEnterADifferentWordOrPhrase {
            get {
                return ResourceManager.GetString("InvalidDescriptionPleaseEnterADifferentWordOrPhrase", resourceCulture);
            }
        }
        
        public static string InvalidDueToLocation {
            get {
                return ResourceManager.GetString("InvalidDueToLocation", resourceCulture);
            }
        }
        
        public static string InvalidEditorType {
            get {
                return ResourceManager.GetString("InvalidEditorType", resourceCulture);
            }
        }
        
        /// <summary>
        /// Nothing here enforces a length limit. The number in the key and any limit applied to
        /// group codes elsewhere are not linked by this code, so changing one does not update the
        /// other.
        /// </summary>
        public static string InvalidGroupCodeMaxLengthIs20Characters {
            get {
                return ResourceManager.GetString("InvalidGroupCodeMaxLengthIs20Characters", resourceCulture);
            }
        }
        
        public static string InvalidInformation {
            get {
                return ResourceManager.GetString("InvalidInformation", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like the other Invalid* accessors, this returns only the text. The validation that
        /// decides when to show it lives in the caller.
        /// </summary>
        public static string InvalidInsurancePriority {
            get {
                return ResourceManager.GetString("InvalidInsurancePriority", resourceCulture);
            }
        }
        
        public static string InvalidLayoutName {
            get {
                return ResourceManager.GetString("InvalidLayoutName", resourceCulture);
            }
        }
        
        public static string InvalidLogo {
            get {
                return ResourceManager.GetString("InvalidLogo", resourceCulture);
            }
        }
        
        public static string InvalidPassword {
            get {
                return ResourceManager.GetString("InvalidPassword", resourceCulture);
            }
        }
        
        public static string InvalidPasswordReset {
            get {
                return ResourceManager.GetString("InvalidPasswordReset", resourceCulture);
            }
        }
        
        public static string InvalidPaymentAmount {
            get {
                return ResourceManager.GetString("InvalidPaymentAmount", resourceCulture);
            }
        }
        
        /// <summary>
        /// If the stored text contains format items, for example {0} and {1}, then
        /// string.Format(Lang.InvalidPolicyNumber0Expected1, a, b) fills both. Passing only a
        /// throws FormatException, because the highest index used, 1, needs two arguments.
        /// </summary>
        public static string InvalidPolicyNumber0Expected1 {
            get {
                return ResourceManager.GetString("InvalidPolicyNumber0Expected1", resourceCulture);
            }
        }
        
        public static string InvalidProcedureCode {
            get {
                return ResourceManager.GetString("InvalidProcedureCode", resourceCulture);
            }
        }
        
        public static string InvalidProcedureMessage {
            get {
                return ResourceManager.GetString("InvalidProcedureMessage", resourceCulture);
            }
        }
        
        public static string InvalidRecordingDevice {
            get {
                return ResourceManager.GetString("InvalidRecordingDevice", resourceCulture);
            }
        }
        
        /// <summary>
        /// The identifier is long but behaves like any other property. The lookup depends only on
        /// the concatenated literal below, and the two must be kept identical if either is edited.
        /// </summary>
        public static string InvalidRuleFormatRulesShouldBeInTheFormatOfDatasetDatatableField_NamelsqbrktqmarkFilter_ColumnFiltervaluersqbrktExpectedvaluelsqbrktAdditionalrulesrsqbrkt {
            get {
                // The two literals are joined at compile time into one constant key that equals
                // the property name. Splitting the literal does not change the lookup, but an edit
                // to either half changes the key.
                return ResourceManager.GetString("InvalidRuleFormatRulesShouldBeInTheFormatOfDatasetDatatableField_NamelsqbrktqmarkFilter_Col" +
                        "umnFiltervaluersqbrktExpectedvaluelsqbrktAdditionalrulesrsqbrkt", resourceCulture);
            }
        }
        
        public static string InvalidSelection {
            get {
                return ResourceManager.GetString("InvalidSelection", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key and InvalidStateLicenseCodeShouldBe2DigitState differ only by extra segments in
        /// the name. They are separate entries, and each caller reaches only the one it names.
        /// </summary>
        public static string InvalidStateLicenseCodelparenShouldBe2DigitStaterparen {
            get {
                return ResourceManager.GetString("InvalidStateLicenseCodelparenShouldBe2DigitStaterparen", resourceCulture);
            }
        }
        
        public static string InvalidStateLicenseCodeShouldBe2DigitState {
            get {
                return ResourceManager.GetString("InvalidStateLicenseCodeShouldBe2DigitState", resourceCulture);
            }
        }
        
        public static string InvalidURL {
            get {
                return ResourceManager.GetString("InvalidURL", resourceCulture);
            }
        }
        
        public static string InvalidUsernameOrPassword {
            get {
                return ResourceManager.GetString("InvalidUsernameOrPassword", resourceCulture);
            }
        }
        
        /// <summary>
        /// The message text is fetched on each read. The condition it describes is not detected
        /// here.
        /// </summary>
        public static string InvalidUsernameOrPasswordOccurredDuringTheIdentitySwitchYourAccountMayBeLockedOut {
            get {
                return ResourceManager.GetString("InvalidUsernameOrPasswordOccurredDuringTheIdentitySwitchYourAccountMayBeLockedOut", resourceCulture);
            }
        }
        
        public static string InvalidVoidPaymentAmount {
            get {
                return ResourceManager.GetString("InvalidVoidPaymentAmount", resourceCulture);
            }
        }
        
        public static string InvertColors {
            get {
                return ResourceManager.GetString("InvertColors", resourceCulture);
            }
        }
        
        public static string InvisibleCancel {
            get {
                return ResourceManager.GetString("InvisibleCancel", resourceCulture);
            }
        }
        
        public static string InvlaidPasswordReset {
            get {
                return ResourceManager.GetString("InvlaidPasswordReset", resourceCulture);
            }
        }
        
        public static string Invokamet {
            get {
                return ResourceManager.GetString("Invokamet", resourceCulture);
            }
        }
        
        public static string Involved {
            get {
                return ResourceManager.GetString("Involved", resourceCulture);
            }
        }
        
        public static string IsADuplicate {
            get {
                return ResourceManager.GetString("IsADuplicate", resourceCulture);
            }
        }
        
        /// <summary>
        /// Pairs with IsNotBetweenlsqbrktValue1rsqbrktAndlsqbrktValue1rsqbrkt. Each is its own key,
        /// so changing one entry's text leaves the other as it was.
        /// </summary>
        public static string IsBetweenlsqbrktValue1rsqbrktAndlsqbrktValue2rsqbrkt {
            get {
                return ResourceManager.GetString("IsBetweenlsqbrktValue1rsqbrktAndlsqbrktValue2rsqbrkt", resourceCulture);
            }
        }
        
        public static string IsCurrentlyModifyingInsurancesForThisOrder {
            get {
                return ResourceManager.GetString("IsCurrentlyModifyingInsurancesForThisOrder", resourceCulture);
            }
        }
        
        /// <summary>
        /// IsEmpty and Isempty1 are separate entries. Which one a caller reads decides which text
        /// appears.
        /// </summary>
        public static string IsEmpty {
            get {
                return ResourceManager.GetString("IsEmpty", resourceCulture);
            }
        }
        
        public static string Isempty1 {
            get {
                return ResourceManager.GetString("Isempty1", resourceCulture);
            }
        }
        
        /// <summary>
        /// IsGreaterThan, IsGreaterThanlsqbrktValue1rsqbrkt,
        /// IsGreaterThanOrEquallsqbrktValue1rsqbrkt and IsGreaterThanOrEqualTo are four independent
        /// keys. Keeping their texts consistent is up to the resource data, not this code.
        /// </summary>
        public static string IsGreaterThan {
            get {
                return ResourceManager.GetString("IsGreaterThan", resourceCulture);
            }
        }
        
        public static string IsGreaterThanlsqbrktValue1rsqbrkt {
            get {
                return ResourceManager.GetString("IsGreaterThanlsqbrktValue1rsqbrkt", resourceCulture);
            }
        }
        
        public static string IsGreaterThanOrEquallsqbrktValue1rsqbrkt {
            get {
                return ResourceManager.GetString("IsGreaterThanOrEquallsqbrktValue1rsqbrkt", resourceCulture);
            }
        }
        
        public static string IsGreaterThanOrEqualTo {
            get {
                return ResourceManager.GetString("IsGreaterThanOrEqualTo", resourceCulture);
            }
        }
        
        /// <summary>
        /// Names that start with a lowercase letter are valid C# identifiers and work like the
        /// rest. The key keeps the same lowercase start and must match the entry exactly.
        /// </summary>
        public static string isinanoverbookedtimeslotlc {
            get {
                return ResourceManager.GetString("isinanoverbookedtimeslotlc", resourceCulture);
            }
        }
        
        /// <summary>
        /// Starts with the same letters as isinanoverbookedtimeslotlc, but the full key is longer,
        /// so the two never resolve to the same entry.
        /// </summary>
        public static string isinanoverbookedtimeslotperiodPleaseprovideanoverbookreason {
            get {
                return ResourceManager.GetString("isinanoverbookedtimeslotperiodPleaseprovideanoverbookreason", resourceCulture);
            }
        }
        
        /// <summary>
        /// The less-than family mirrors the greater-than one: four keys, each read on its own, with
        /// no shared text between them.
        /// </summary>
        public static string IsLessThan {
            get {
                return ResourceManager.GetString("IsLessThan", resourceCulture);
            }
        }
        
        public static string IsLessThanlsqbrktValue1rsqbrkt {
            get {
                return ResourceManager.GetString("IsLessThanlsqbrktValue1rsqbrkt", resourceCulture);
            }
        }
        
        public static string IsLessThanOrEqualTo {
            get {
                return ResourceManager.GetString("IsLessThanOrEqualTo", resourceCulture);
            }
        }
        
        public static string IsLessThanOrEqualTolsqbrktValue1rsqbrkt {
            get {
                return ResourceManager.GetString("IsLessThanOrEqualTolsqbrktValue1rsqbrkt", resourceCulture);
            }
        }
        
        public static string IsMe {
            get {
                return ResourceManager.GetString("IsMe", resourceCulture);
            }
        }
        
        public static string IsNotBetweenlsqbrktValue1rsqbrktAndlsqbrktValue1rsqbrkt {
            get {
                return ResourceManager.GetString("IsNotBetweenlsqbrktValue1rsqbrktAndlsqbrktValue1rsqbrkt", resourceCulture);
            }
        }
        
        public static string IsNotEmpty {
            get {
                return ResourceManager.GetString("IsNotEmpty", resourceCulture);
            }
        }
        
        public static string IsNotEqualTolsqbrktValue1rsqbrkt {
            get {
                return ResourceManager.GetString("IsNotEqualTolsqbrktValue1rsqbrkt", resourceCulture);
            }
        }
        
        public static string IsNotNull {
            get {
                return ResourceManager.GetString("IsNotNull", resourceCulture);
            }
        }
        
        /// <summary>
        /// IsNotValid0 and IsNotValidlparen0rparen are distinct keys. If either text holds a format
        /// item such as {0}, formatting it needs at least one argument.
        /// </summary>
        public static string IsNotValid0 {
            get {
                return ResourceManager.GetString("IsNotValid0", resourceCulture);
            }
        }
        
        public static string IsNotValidlparen0rparen {
            get {
                return ResourceManager.GetString("IsNotValidlparen0rparen", resourceCulture);
            }
        }
        
        /// <summary>
        /// IsNull and Isnull1 are separate lookups that differ only by case and a digit.
        /// </summary>
        public static string IsNull {
            get {
                return ResourceManager.GetString("IsNull", resourceCulture);
            }
        }
        
        public static string Isnull1 {
            get {
                return ResourceManager.GetString("Isnull1", resourceCulture);
            }
        }
        
        public static string Ispregnant {
            get {
                return ResourceManager.GetString("Ispregnant", resourceCulture);
            }
        }
        
        /// <summary>
        /// isrequired and IsRequired1 can both exist because C# identifiers are case-sensitive.
        /// Their keys are likewise distinct.
        /// </summary>
        public static string isrequired {
            get {
                return ResourceManager.GetString("isrequired", resourceCulture);
            }
        }
        
        public static string IsRequired1 {
            get {
                return ResourceManager.GetString("IsRequired1", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns only text. The preference check its key refers to is not performed in this
        /// getter.
        /// </summary>
        public static string IsRequiredDueToReferringSPreference {
            get {
                return ResourceManager.GetString("IsRequiredDueToReferringSPreference", resourceCulture);
            }
        }
        
        public static string isrequiredforContrast {
            get {
                return ResourceManager.GetString("isrequiredforContrast", resourceCulture);
            }
        }
        
        public static string isrequiredfororderinglc {
            get {
                return ResourceManager.GetString("isrequiredfororderinglc", resourceCulture);
            }
        }
        
        public static string Isstatcase {
            get {
                return ResourceManager.GetString("Isstatcase", resourceCulture);
            }
        }
        
        public static string Issuer {
            get {
                return ResourceManager.GetString("Issuer", resourceCulture);
            }
        }
        
        public static string IssuerOfExtOrder {
            get {
                return ResourceManager.GetString("IssuerOfExtOrder", resourceCulture);
            }
        }
        
        /// <summary>
        /// IssuerOfID and IssuerofID1 differ by the case of one letter and a suffix. Each resolves
        /// only to its own entry.
        /// </summary>
        public static string IssuerOfID {
            get {
                return ResourceManager.GetString("IssuerOfID", resourceCulture);
            }
        }
        
        public static string IssuerofID1 {
            get {
                return ResourceManager.GetString("IssuerofID1", resourceCulture);
            }
        }
        
        public static string IssuerType {
            get {
                return ResourceManager.GetString("IssuerType", resourceCulture);
            }
        }
        
        public static string IssuingAgencycolon {
            get {
                return ResourceManager.GetString("IssuingAgencycolon", resourceCulture);
            }
        }
        
        public static string IsThePatientPregnantqmark {
            get {
                return ResourceManager.GetString("IsThePatientPregnantqmark", resourceCulture);
            }
        }
        
        public static string ItaliclparenCtrlplusIrparen {
            get {
                return ResourceManager.GetString("ItaliclparenCtrlplusIrparen", resourceCulture);
            }
        }
        
        public static string ItemFound {
            get {
                return ResourceManager.GetString("ItemFound", resourceCulture);
            }
        }
        
        public static string ItemSelected {
            get {
                return ResourceManager.GetString("ItemSelected", resourceCulture);
            }
        }
        
        public static string ItemsFound {
            get {
                return ResourceManager.GetString("ItemsFound", resourceCulture);
            }
        }
        
        public static string ItemsSelected {
            get {
                return ResourceManager.GetString("ItemsSelected", resourceCulture);
            }
        }
        
        public static string Itemstocopy {
            get {
                return ResourceManager.GetString("Itemstocopy", resourceCulture);
            }
        }
        
        /// <summary>
        /// Long identifier whose key is split below. The lookup still uses the full joined name.
        /// </summary>
        public static string ItSeemsThatYourRISInstallationHasNotBeenConfiguredProperlyPleaseContactYourRISAdministrator {
            get {
                // The lone "r" is the final character of the key. Dropping it during an edit would
                // change the key and leave the entry unmatched.
                return ResourceManager.GetString("ItSeemsThatYourRISInstallationHasNotBeenConfiguredProperlyPleaseContactYourRISAdministrato" +
                        "r", resourceCulture);
            }
        }
        
        public static string IVRequired {
            get {
                return ResourceManager.GetString("IVRequired", resourceCulture);
            }
        }
        
        public static string IVStatus {
            get {
                return ResourceManager.GetString("IVStatus", resourceCulture);
            }
        }
        
        public static string IVT {
            get {
                return ResourceManager.GetString("IVT", resourceCulture);
            }
        }
        
        public static string IVTNotes {
            get {
                return ResourceManager.GetString("IVTNotes", resourceCulture);
            }
        }
        
        public static string IVTRequired {
            get {
                return ResourceManager.GetString("IVTRequired", resourceCulture);
            }
        }
        
        /// <summary>
        /// The text is returned whether or not the current visit actually needs it. Deciding that
        /// belongs to the caller.
        /// </summary>
        public static string IVTRequiredForThisVisit {
            get {
                return ResourceManager.GetString("IVTRequiredForThisVisit", resourceCulture);
            }
        }
        
        public static string IVTWL {
            get {
                return ResourceManager.GetString("IVTWL", resourceCulture);
            }
        }
        
        public static string IWFailedToOpenImages {
            get {
                return ResourceManager.GetString("IWFailedToOpenImages", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter only reads the message. No counting of instances happens here, so showing the
        /// text is entirely up to the code that detects the condition.
        /// </summary>
        public static string IWIntegrationManagerWasInstantiatedMoreThanOnce {
            get {
                return ResourceManager.GetString("IWIntegrationManagerWasInstantiatedMoreThanOnce", resourceCulture);
            }
        }
        
        public static string JAN122011 {
            get {
                return ResourceManager.GetString("JAN122011", resourceCulture);
            }
        }
        
        public static string Jentadueto {
            get {
                return ResourceManager.GetString("Jentadueto", resourceCulture);
            }
        }
        
        public static string JobFinalizing {
            get {
                return ResourceManager.GetString("JobFinalizing", resourceCulture);
            }
        }
        
        public static string JobMonitoring {
            get {
                return ResourceManager.GetString("JobMonitoring", resourceCulture);
            }
        }
        
        public static string JobScheduling {
            get {
                return ResourceManager.GetString("JobScheduling", resourceCulture);
            }
        }
        
        public static string JobSubmitting {
            get {
                return ResourceManager.GetString("JobSubmitting", resourceCulture);
            }
        }
        
        public static string JobType {
            get {
                return ResourceManager.GetString("JobType", resourceCulture);
            }
        }
        
        /// <summary>
        /// Only the stored string is returned. Whatever consumer parses it sees the exact
        /// characters in the resource entry, so edits to that text must keep the layout the
        /// consumer expects.
        /// </summary>
        public static string JpegFilesJpgJpgPNGFilesPngPngAllFiles {
            get {
                return ResourceManager.GetString("JpegFilesJpgJpgPNGFilesPngPngAllFiles", resourceCulture);
            }
        }
        
        public static string justmelc {
            get {
                return ResourceManager.GetString("justmelc", resourceCulture);
            }
        }
        
        public static string JustNow {
            get {
                return ResourceManager.GetString("JustNow", resourceCulture);
            }
        }
        
        public static string Kazano {
            get {
                return ResourceManager.GetString("Kazano", resourceCulture);
            }
        }
        
        public static string Keep {
            get {
                return ResourceManager.GetString("Keep", resourceCulture);
            }
        }
        
        public static string Keepcontrolontop {
            get {
                return ResourceManager.GetString("Keepcontrolontop", resourceCulture);
            }
        }
        
        public static string KeepScannerConnectionOpen {
            get {
                return ResourceManager.GetString("KeepScannerConnectionOpen", resourceCulture);
            }
        }
        
        public static string KeyboardKeyActions {
            get {
                return ResourceManager.GetString("KeyboardKeyActions", resourceCulture);
            }
        }
        
        public static string KeyImages {
            get {
                return ResourceManager.GetString("KeyImages", resourceCulture);
            }
        }
        
        public static string kglc {
            get {
                return ResourceManager.GetString("kglc", resourceCulture);
            }
        }
        
        public static string Kombiglyzexr {
            get {
                return ResourceManager.GetString("Kombiglyzexr", resourceCulture);
            }
        }
        
        /// <summary>
        /// A plain key like any other. It returns the entry's text for the current culture, or null
        /// if no culture, neutral included, defines it.
        /// </summary>
        public static string label1 {
            get {
                return ResourceManager.GetString("label1", resourceCulture);
            }
        }
        
        public static string LabeledContainsNRLcolon {
            get {
                return ResourceManager.GetString("LabeledContainsNRLcolon", resourceCulture);
            }
        }
        
        public static string LabeledNoNRLcolon {
            get {
                return ResourceManager.GetString("LabeledNoNRLcolon", resourceCulture);
            }
        }
        
        public static string Labnameaddress {
            get {
                return ResourceManager.GetString("Labnameaddress", resourceCulture);
            }
        }
        
        public static string LabNoteNarrative {
            get {
                return ResourceManager.GetString("LabNoteNarrative", resourceCulture);
            }
        }
        
        public static string LabOrders {
            get {
                return ResourceManager.GetString("LabOrders", resourceCulture);
            }
        }
        
        public static string Labordersplaced {
            get {
                return ResourceManager.GetString("Labordersplaced", resourceCulture);
            }
        }
        
        public static string Labordersreceived {
            get {
                return ResourceManager.GetString("Labordersreceived", resourceCulture);
            }
        }
        
        public static string LabResults {
            get {
                return ResourceManager.GetString("LabResults", resourceCulture);
            }
        }
        
        public static string Language {
            get {
                return ResourceManager.GetString("Language", resourceCulture);
            }
        }
        
        public static string Large {
            get {
                return ResourceManager.GetString("Large", resourceCulture);
            }
        }
        
        public static string Last {
            get {
                return ResourceManager.GetString("Last", resourceCulture);
            }
        }
        
        /// <summary>
        /// These accessors return captions only. None of them computes a date range, so the span a
        /// caption names must be produced elsewhere.
        /// </summary>
        public static string Last14Days {
            get {
                return ResourceManager.GetString("Last14Days", resourceCulture);
            }
        }
        
        public static string Last24Hours {
            get {
                return ResourceManager.GetString("Last24Hours", resourceCulture);
            }
        }
        
        public static string Last4digits {
            get {
                return ResourceManager.GetString("Last4digits", resourceCulture);
            }
        }
        
        public static string Last4DigitsOfCreditCardNumberAreRequired {
            get {
                return ResourceManager.GetString("Last4DigitsOfCreditCardNumberAreRequired", resourceCulture);
            }
        }
        
        public static string Last4digitsOfPhoneNumbreCol {
            get {
                return ResourceManager.GetString("Last4digitsOfPhoneNumbreCol", resourceCulture);
            }
        }
        
        public static string Last60Minutes {
            get {
                return ResourceManager.GetString("Last60Minutes", resourceCulture);
            }
        }
        
        public static string Last7Days {
            get {
                return ResourceManager.GetString("Last7Days", resourceCulture);
            }
        }
        
        /// <summary>
        /// Last7Days and Last7Days1 are two keys. Callers bound to one do not see edits made to the
        /// other.
        /// </summary>
        public static string Last7Days1 {
            get {
                return ResourceManager.GetString("Last7Days1", resourceCulture);
            }
        }
        
        public static string LastCancelDate {
            get {
                return ResourceManager.GetString("LastCancelDate", resourceCulture);
            }
        }
        
        public static string LastCancelReason {
            get {
                return ResourceManager.GetString("LastCancelReason", resourceCulture);
            }
        }
        
        public static string LastCoding {
            get {
                return ResourceManager.GetString("LastCoding", resourceCulture);
            }
        }
        
        public static string LastContact {
            get {
                return ResourceManager.GetString("LastContact", resourceCulture);
            }
        }
        
        public static string LastContactDate {
            get {
                return ResourceManager.GetString("LastContactDate", resourceCulture);
            }
        }
        
        public static string LastContactType {
            get {
                return ResourceManager.GetString("LastContactType", resourceCulture);
            }
        }
        
        public static string LastContactTypeCode {
            get {
                return ResourceManager.GetString("LastContactTypeCode", resourceCulture);
            }
        }
        
        /// <summary>
        /// If the text uses format items up to {2}, string.Format needs at least three arguments.
        /// With only two supplied, the call throws FormatException.
        /// </summary>
        public static string LastLogin01At2 {
            get {
                return ResourceManager.GetString("LastLogin01At2", resourceCulture);
            }
        }
        
        public static string Lastmenstrualperiod {
            get {
                return ResourceManager.GetString("Lastmenstrualperiod", resourceCulture);
            }
        }
        
        /// <summary>
        /// Provides the message only. The future-date rule it names is not checked in this
        /// property.
        /// </summary>
        public static string LastMenstrualPeriodCannotBeInTheFuture {
            get {
                return ResourceManager.GetString("LastMenstrualPeriodCannotBeInTheFuture", resourceCulture);
            }
        }
        
        public static string LastMenstrualPeriodMustBeEntered {
            get {
                return ResourceManager.GetString("LastMenstrualPeriodMustBeEntered", resourceCulture);
            }
        }
        
        public static string Lastmenstrualperiodmustbeentered1 {
            get {
                return ResourceManager.GetString("Lastmenstrualperiodmustbeentered1", resourceCulture);
            }
        }
        
        public static string LastMonth {
            get {
                return ResourceManager.GetString("LastMonth", resourceCulture);
            }
        }
        
        /// <summary>
        /// LastName, Lastname1, LastName2 and LastName3 are four entries. The suffix or casing a
        /// caller uses selects which text it gets, even where the texts happen to match.
        /// </summary>
        public static string LastName {
            get {
                return ResourceManager.GetString("LastName", resourceCulture);
            }
        }
        
        public static string Lastname1 {
            get {
                return ResourceManager.GetString("Lastname1", resourceCulture);
            }
        }
        
        public static string LastName2 {
            get {
                return ResourceManager.GetString("LastName2", resourceCulture);
            }
        }
        
        public static string LastName3 {
            get {
                return ResourceManager.GetString("LastName3", resourceCulture);
            }
        }
        
        /// <summary>
        /// Any colon in the text is part of the stored entry, not added by the getter, so the text
        /// appears exactly as stored.
        /// </summary>
        public static string LastNamecolon {
            get {
                return ResourceManager.GetString("LastNamecolon", resourceCulture);
            }
        }
        
        public static string LastPayment {
            get {
                return ResourceManager.GetString("LastPayment", resourceCulture);
            }
        }
        
        public static string LastUpdated {
            get {
                return ResourceManager.GetString("LastUpdated", resourceCulture);
            }
        }
        
        public static string Lastupdated1 {
            get {
                return ResourceManager.GetString("Lastupdated1", resourceCulture);
            }
        }
        
        public static string LastUpdated2 {
            get {
                return ResourceManager.GetString("LastUpdated2", resourceCulture);
            }
        }
        
        public static string Lastupdatedby {
            get {
                return ResourceManager.GetString("Lastupdatedby", resourceCulture);
            }
        }
        
        /// <summary>
        /// Any format item in this text, for example {0:T}, is left untouched here. The caller's
        /// formatting call supplies the value and applies any format specifier.
        /// </summary>
        public static string LastUpdatedcolonT0 {
            get {
                return ResourceManager.GetString("LastUpdatedcolonT0", resourceCulture);
            }
        }
        
        public static string LastWeek {
            get {
                return ResourceManager.GetString("LastWeek", resourceCulture);
            }
        }
        
        public static string Late {
            get {
                return ResourceManager.GetString("Late", resourceCulture);
            }
        }
        
        public static string Laterality {
            get {
                return ResourceManager.GetString("Laterality", resourceCulture);
            }
        }
        
        public static string Lateralitycheck {
            get {
                return ResourceManager.GetString("Lateralitycheck", resourceCulture);
            }
        }
        
        public static string Lateralitycolon {
            get {
                return ResourceManager.GetString("Lateralitycolon", resourceCulture);
            }
        }
        
        /// <summary>
        /// Differs from Lateralitycolon only by a trailing digit. Callers that format this text
        /// must supply the argument themselves.
        /// </summary>
        public static string Lateralitycolon0 {
            get {
                return ResourceManager.GetString("Lateralitycolon0", resourceCulture);
            }
        }
        
        public static string LateralityIsRequired {
            get {
                return ResourceManager.GetString("LateralityIsRequired", resourceCulture);
            }
        }
        
        public static string Latest {
            get {
                return ResourceManager.GetString("Latest", resourceCulture);
            }
        }
        
        public static string Latex {
            get {
                return ResourceManager.GetString("Latex", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Lbl accessors follow the same pattern. Each reads one key under resourceCulture and
        /// returns the raw text.
        /// </summary>
        public static string LblAccession {
            get {
                return ResourceManager.GetString("LblAccession", resourceCulture);
            }
        }
        
        public static string LblAccessionNo {
            get {
                return ResourceManager.GetString("LblAccessionNo", resourceCulture);
            }
        }
        
        public static string LblAssignedRad {
            get {
                return ResourceManager.GetString("LblAssignedRad", resourceCulture);
            }
        }
        
        public static string LblDictated {
            get {
                return ResourceManager.GetString("LblDictated", resourceCulture);
            }
        }
        
        public static string LblHomePhone {
            get {
                return ResourceManager.GetString("LblHomePhone", resourceCulture);
            }
        }
        
        public static string LblLastUpdated {
            get {
                return ResourceManager.GetString("LblLastUpdated", resourceCulture);
            }
        }
        
        public static string LblCALVERO {
            get {
                return ResourceManager.GetString("LblCALVERO", resourceCulture);
            }
        }
        
        public static string LblNotes {
            get {
                return ResourceManager.GetString("LblNotes", resourceCulture);
            }
        }
        
        public static string LblOrder {
            get {
                return ResourceManager.GetString("LblOrder", resourceCulture);
            }
        }
        
        public static string LblPatient {
            get {
                return ResourceManager.GetString("LblPatient", resourceCulture);
            }
        }
        
        public static string LblProcedure {
            get {
                return ResourceManager.GetString("LblProcedure", resourceCulture);
            }
        }
        
        public static string LblReferring {
            get {
                return ResourceManager.GetString("LblReferring", resourceCulture);
            }
        }
        
        public static string LblReportHistory {
            get {
                return ResourceManager.GetString("LblReportHistory", resourceCulture);
            }
        }
        
        public static string LblScheduledDate {
            get {
                return ResourceManager.GetString("LblScheduledDate", resourceCulture);
            }
        }
        
        public static string LblSigned {
            get {
                return ResourceManager.GetString("LblSigned", resourceCulture);
            }
        }
        
        public static string LblStatus {
            get {
                return ResourceManager.GetString("LblStatus", resourceCulture);
            }
        }
        
        public static string LblUser {
            get {
                return ResourceManager.GetString("LblUser", resourceCulture);
            }
        }
        
        /// <summary>
        /// Lowercase key. The lookup matches it only with this exact casing.
        /// </summary>
        public static string lbslc {
            get {
                return ResourceManager.GetString("lbslc", resourceCulture);
            }
        }
        
        public static string Left {
            get {
                return ResourceManager.GetString("Left", resourceCulture);
            }
        }
        
        /// <summary>
        /// Left and Left1 are separate entries. Picking one over the other changes which stored
        /// text appears.
        /// </summary>
        public static string Left1 {
            get {
                return ResourceManager.GetString("Left1", resourceCulture);
            }
        }
        
        /// <summary>
        /// If this text holds a format item such as {0}, a caller must format it with at least one
        /// argument. Reading the property alone leaves the braces in place.
        /// </summary>
        public static string leftcurly0rightcurlyisreadonlyperiod {
            get {
                return ResourceManager.GetString("leftcurly0rightcurlyisreadonlyperiod", resourceCulture);
            }
        }
        
        /// <summary>
        /// Two format indices may appear in this text. Formatting it then needs at least two
        /// arguments, because string.Format throws FormatException when an index exceeds the
        /// argument count.
        /// </summary>
        public static string leftcurly0rightcurlymaskhintcolonleftcurly1rightcurly {
            get {
                return ResourceManager.GetString("leftcurly0rightcurlymaskhintcolonleftcurly1rightcurly", resourceCulture);
            }
        }
        
        public static string leftcurly0rightcurlySearch {
            get {
                return ResourceManager.GetString("leftcurly0rightcurlySearch", resourceCulture);
            }
        }
        
        /// <summary>
        /// Last accessor here. Like the rest, it only reads ResourceManager and resourceCulture,
        /// changes neither, and returns null if the key is absent from every culture's resources.
        /// </summary>
        public static string leftparenBillspacetospaceInsurancerightparen {
            get {
                return ResourceManager.GetString("leftparenBillspacetospaceInsurancerightparen", resourceCulture);
            }
        }
    }
}
