namespace Localization {
    public partial class Lang {
        
        public static string TheFollowingRequiredSectionWasFoundButDoesNotHaveAnyContentcolon {
            get {
                return ResourceManager.GetString("TheFollowingRequiredSectionWasFoundButDoesNotHaveAnyContentcolon", resourceCulture);
            }
        }

        public static string TheFollowingSectionHeaderAndAppropriateContentIsRequiredInYourReportcolon {
            get {
                return ResourceManager.GetString("TheFollowingSectionHeaderAndAppropriateContentIsRequiredInYourReportcolon", resourceCulture);
            }
        }

        public static string TheFollowingSectionHeadersAndAppropriateContentAreRequiredInYourReportcolon {
            get {
                return ResourceManager.GetString("TheFollowingSectionHeadersAndAppropriateContentAreRequiredInYourReportcolon", resourceCulture);
            }
        }

        public static string TheFollowingStudiesCouldNotBeFoundInThePACS {
            get {
                return ResourceManager.GetString("TheFollowingStudiesCouldNotBeFoundInThePACS", resourceCulture);
            }
        }

        public static string TheFollowingStudiesCouldNotBeFoundInThePACScolon0 {
            get {
                return ResourceManager.GetString("TheFollowingStudiesCouldNotBeFoundInThePACScolon0", resourceCulture);
            }
        }

        public static string TheFollowingStudiesDidNotLoadInPACSButWasFoundInArchivecolon0 {
            get {
                return ResourceManager.GetString("TheFollowingStudiesDidNotLoadInPACSButWasFoundInArchivecolon0", resourceCulture);
            }
        }

        public static string TheFollowingStudiesDidNotLoadInPACSButWasFoundInArchivecolon0NNtheFollowingPriorsDidNotLoadInPACSButWasFoundInArchivecolon1 {
            get {
                return ResourceManager.GetString("TheFollowingStudiesDidNotLoadInPACSButWasFoundInArchivecolon0NNtheFollowingPriorsDidNotL" +
                        "oadInPACSButWasFoundInArchivecolon1", resourceCulture);
            }
        }

        public static string TheFollowingStudiesDidNotLoadInPACScolon0 {
            get {
                return ResourceManager.GetString("TheFollowingStudiesDidNotLoadInPACScolon0", resourceCulture);
            }
        }

        public static string TheFollowingStudiesDidNotLoadInPACScolon0NNtheFollowingPriorsDidNotLoadInPACScolon1 {
            get {
                return ResourceManager.GetString("TheFollowingStudiesDidNotLoadInPACScolon0NNtheFollowingPriorsDidNotLoadInPACScolon1", resourceCulture);
            }
        }

        public static string TheFollowingStudiesDidNotLoadInThePACS {
            get {
                return ResourceManager.GetString("TheFollowingStudiesDidNotLoadInThePACS", resourceCulture);
            }
        }

        public static string TheFollowingStudiesDidNotLoadInThePACScolon0 {
            get {
                return ResourceManager.GetString("TheFollowingStudiesDidNotLoadInThePACScolon0", resourceCulture);
            }
        }

        public static string TheFollowingStudiesStillDidNotLoadInPACScolon0 {
            get {
                return ResourceManager.GetString("TheFollowingStudiesStillDidNotLoadInPACScolon0", resourceCulture);
            }
        }

        public static string TheFollowingStudiesWillAlsoBeMovedToMaintainTheSeriesTimeRules {
            get {
                return ResourceManager.GetString("TheFollowingStudiesWillAlsoBeMovedToMaintainTheSeriesTimeRules", resourceCulture);
            }
        }

        public static string TheFollowingStudiesWillAlsoBeMovedToMaintainTheSeriesTimeRulescolonN {
            get {
                return ResourceManager.GetString("TheFollowingStudiesWillAlsoBeMovedToMaintainTheSeriesTimeRulescolonN", resourceCulture);
            }
        }

        public static string TheFollowingStudyIesWillBeCancelledFor10 {
            get {
                return ResourceManager.GetString("TheFollowingStudyIesWillBeCancelledFor10", resourceCulture);
            }
        }

        public static string TheFollowingStudylparenIesrparenWillBeCancelledFor01colon {
            get {
                return ResourceManager.GetString("TheFollowingStudylparenIesrparenWillBeCancelledFor01colon", resourceCulture);
            }
        }

        public static string TheFollowingSystemConfigValuesAreMissing {
            get {
                return ResourceManager.GetString("TheFollowingSystemConfigValuesAreMissing", resourceCulture);
            }
        }

        public static string TheFollowingUserGroupsArePrivilegedAndRequireAuthorizationBeforeBeingGranted {
            get {
                return ResourceManager.GetString("TheFollowingUserGroupsArePrivilegedAndRequireAuthorizationBeforeBeingGranted", resourceCulture);
            }
        }

        public static string TheFollowingUserGroupsArePrivilegedAndWillRequireElevatedPermissionsInOrderToAddToUserProfileColon {
            get {
                return ResourceManager.GetString("TheFollowingUserGroupsArePrivilegedAndWillRequireElevatedPermissionsInOrderToAddToUserProfileColon", resourceCulture);
            }
        }

        public static string TheFollowingWillBeUpdatedOnTheDestinationPatient {
            get {
                return ResourceManager.GetString("TheFollowingWillBeUpdatedOnTheDestinationPatient", resourceCulture);
            }
        }

        public static string TheGoalIsADuplicate {
            get {
                return ResourceManager.GetString("TheGoalIsADuplicate", resourceCulture);
            }
        }

        public static string TheImaginePaymentPortalSessionHasTimedOut {
            get {
                return ResourceManager.GetString("TheImaginePaymentPortalSessionHasTimedOut", resourceCulture);
            }
        }

        public static string TheInitialReportWasSignedIn0ThereforeThisAddendumMustAlsoBeSignedIn0 {
            get {
                return ResourceManager.GetString("TheInitialReportWasSignedIn0ThereforeThisAddendumMustAlsoBeSignedIn0", resourceCulture);
            }
        }

        public static string TheInitialReportWasSignedIn0ThereforeThisAddendumMustAlsoBeSignedIn1 {
            get {
                return ResourceManager.GetString("TheInitialReportWasSignedIn0ThereforeThisAddendumMustAlsoBeSignedIn1", resourceCulture);
            }
        }

        public static string TheInsuranceCarrier0HasBeenDeactivatedByTheAdministrator {
            get {
                return ResourceManager.GetString("TheInsuranceCarrier0HasBeenDeactivatedByTheAdministrator", resourceCulture);
            }
        }

        public static string TheInsuranceCarrierlparen0rparenHasBeenDeactivatedByTheAdministratorNtheRISWillNowAutomaticallyExpireThisInsurancePolicyForThisPatientPleaseChooseAnActiveInsuranceCarrier {
            get {
                return ResourceManager.GetString("TheInsuranceCarrierlparen0rparenHasBeenDeactivatedByTheAdministratorNtheRISWillNowAutom" +
                        "aticallyExpireThisInsurancePolicyForThisPatientPleaseChooseAnActiveInsuranceCar" +
                        "rier", resourceCulture);
            }
        }

        public static string TheInsuranceHasRecentlyBeenModifiedByAnotherUser {
            get {
                return ResourceManager.GetString("TheInsuranceHasRecentlyBeenModifiedByAnotherUser", resourceCulture);
            }
        }

        public static string TheInteractiveFeedbackPromptColorsCanBeSetInUserPreferencesOnTheReportingTab {
            get {
                return ResourceManager.GetString("TheInteractiveFeedbackPromptColorsCanBeSetInUserPreferencesOnTheReportingTab", resourceCulture);
            }
        }

        public static string TheLabTest0IsNotComplete {
            get {
                return ResourceManager.GetString("TheLabTest0IsNotComplete", resourceCulture);
            }
        }

        public static string TheLabTests0HaveNotBeenCompleted {
            get {
                return ResourceManager.GetString("TheLabTests0HaveNotBeenCompleted", resourceCulture);
            }
        }

        public static string TheLast {
            get {
                return ResourceManager.GetString("TheLast", resourceCulture);
            }
        }

        public static string TheLast4DigitsOfTheCreditCardNumberAreRequired {
            get {
                return ResourceManager.GetString("TheLast4DigitsOfTheCreditCardNumberAreRequired", resourceCulture);
            }
        }

        public static string TheLastParameterContrast_procedure_flagMustBeEitherYOrN {
            get {
                return ResourceManager.GetString("TheLastParameterContrast_procedure_flagMustBeEitherYOrN", resourceCulture);
            }
        }

        public static string Theme {
            get {
                return ResourceManager.GetString("Theme", resourceCulture);
            }
        }

        public static string TheMedicalGroup0HasAuthorizationRulesAppliedAndCannotBeDeletedRemoveAuthorizationRulesBeforeDeleting {
            get {
                return ResourceManager.GetString("TheMedicalGroup0HasAuthorizationRulesAppliedAndCannotBeDeletedRemoveAuthorizationRulesBe" +
                        "foreDeleting", resourceCulture);
            }
        }

        public static string TheMedicalGroup0HasAuthorizationRulesAppliedAndCannotBeDeletedRemoveAuthorizationRulesBeforeDeleting1 {
            get {
                return ResourceManager.GetString("TheMedicalGroup0HasAuthorizationRulesAppliedAndCannotBeDeletedRemoveAuthorizationRulesBe" +
                        "foreDeleting1", resourceCulture);
            }
        }

        public static string TheMergeButtonWasNotOfTheExpectedType {
            get {
                return ResourceManager.GetString("TheMergeButtonWasNotOfTheExpectedType", resourceCulture);
            }
        }

        public static string TheMergeRequestIsNoLongerValidWouldYouLikeToRemoveItFromTheWorklist {
            get {
                return ResourceManager.GetString("TheMergeRequestIsNoLongerValidWouldYouLikeToRemoveItFromTheWorklist", resourceCulture);
            }
        }

        public static string ThemigratedreportcannotbeopenedintheviewerperiodPleasecontactyouradministratorperiod {
            get {
                return ResourceManager.GetString("ThemigratedreportcannotbeopenedintheviewerperiodPleasecontactyouradministratorperiod", resourceCulture);
            }
        }

        public static string ThemigratedreportcannotbeprintedperiodPleasecontactyouradministratorperiod {
            get {
                return ResourceManager.GetString("ThemigratedreportcannotbeprintedperiodPleasecontactyouradministratorperiod", resourceCulture);
            }
        }

        public static string Themigratedreportiscurrentlynotavailableinthearchive {
            get {
                return ResourceManager.GetString("Themigratedreportiscurrentlynotavailableinthearchive", resourceCulture);
            }
        }

        public static string ThemingRIS {
            get {
                return ResourceManager.GetString("ThemingRIS", resourceCulture);
            }
        }

        public static string TheModality0IsCurrentlyBeReferencedAndCannotBeRemoved {
            get {
                return ResourceManager.GetString("TheModality0IsCurrentlyBeReferencedAndCannotBeRemoved", resourceCulture);
            }
        }

        public static string TheModality0IsCurrentlyBeReferencedAndCannotBeRemoved1 {
            get {
                return ResourceManager.GetString("TheModality0IsCurrentlyBeReferencedAndCannotBeRemoved1", resourceCulture);
            }
        }

        public static string TheMRNgridhaschangeswhichwillbelostifapatientismergedinperiodDoyouwishtocontinuequestionmark {
            get {
                return ResourceManager.GetString("TheMRNgridhaschangeswhichwillbelostifapatientismergedinperiodDoyouwishtocontinuequestio" +
                        "nmark", resourceCulture);
            }
        }

        public static string TheNewlyAddedProcedureMustBeScheduledSeparatelynDoYouStillWantToAddANewProcedure {
            get {
                return ResourceManager.GetString("TheNewlyAddedProcedureMustBeScheduledSeparatelynDoYouStillWantToAddANewProcedure", resourceCulture);
            }
        }

        public static string TheNextTimeYouScanADocumentYouWillBeAskedToSelectAScanner {
            get {
                return ResourceManager.GetString("TheNextTimeYouScanADocumentYouWillBeAskedToSelectAScanner", resourceCulture);
            }
        }

        public static string ThenReopenTheMacroLookupAndTryAgain {
            get {
                return ResourceManager.GetString("ThenReopenTheMacroLookupAndTryAgain", resourceCulture);
            }
        }

        public static string TheOrderYouAreAddingAnAdditionalProcedureToHasAProcedureIn0StatusPleaseNotifyTheAppropriatePersonToMakeAdjustmentsToTheAppointment {
            get {
                return ResourceManager.GetString("TheOrderYouAreAddingAnAdditionalProcedureToHasAProcedureIn0StatusPleaseNotifyTheAppropr" +
                        "iatePersonToMakeAdjustmentsToTheAppointment", resourceCulture);
            }
        }

        public static string ThePACSServerAETitleFor0MustBeConfigured {
            get {
                return ResourceManager.GetString("ThePACSServerAETitleFor0MustBeConfigured", resourceCulture);
            }
        }

        public static string ThePACSServerIsUnavailable {
            get {
                return ResourceManager.GetString("ThePACSServerIsUnavailable", resourceCulture);
            }
        }

        public static string ThePatientAndVisitInformationHasBeenUpdatedFromAnExternalSource {
            get {
                return ResourceManager.GetString("ThePatientAndVisitInformationHasBeenUpdatedFromAnExternalSource", resourceCulture);
            }
        }

        public static string Thepatientcan0todiscusspaymentplanoptions {
            get {
                return ResourceManager.GetString("Thepatientcan0todiscusspaymentplanoptions", resourceCulture);
            }
        }

        public static string ThePatientClassIsTechOnlyAndTheProcedureIsMarkedForExternalReportWorkflow {
            get {
                return ResourceManager.GetString("ThePatientClassIsTechOnlyAndTheProcedureIsMarkedForExternalReportWorkflow", resourceCulture);
            }
        }

        public static string ThePatientReportsTheirWeightToBe01WhichExceedsTheWeightLimitOf {
            get {
                return ResourceManager.GetString("ThePatientReportsTheirWeightToBe01WhichExceedsTheWeightLimitOf", resourceCulture);
            }
        }

        public static string Thepatientwillberesponsibletopaythefullamount {
            get {
                return ResourceManager.GetString("Thepatientwillberesponsibletopaythefullamount", resourceCulture);
            }
        }

        public static string ThePersonPickingUpTheMediaMustHaveTheirIdentificationVerified {
            get {
                return ResourceManager.GetString("ThePersonPickingUpTheMediaMustHaveTheirIdentificationVerified", resourceCulture);
            }
        }

        public static string ThePersonPickingUpTheMediaMustHaveTheirIdentificationVerifiedNNverifiedIdentificationIsRequired {
            get {
                return ResourceManager.GetString("ThePersonPickingUpTheMediaMustHaveTheirIdentificationVerifiedNNverifiedIdentificationIsRe" +
                        "quired", resourceCulture);
            }
        }

        public static string ThePreCertStatusCannotBeEditedWhen {
            get {
                return ResourceManager.GetString("ThePreCertStatusCannotBeEditedWhen", resourceCulture);
            }
        }

        public static string ThePrintingProcessIsTakingLongerThanExpected {
            get {
                return ResourceManager.GetString("ThePrintingProcessIsTakingLongerThanExpected", resourceCulture);
            }
        }

        public static string TheProcedurePickerGroup0CouldNotBeDeleted1 {
            get {
                return ResourceManager.GetString("TheProcedurePickerGroup0CouldNotBeDeleted1", resourceCulture);
            }
        }

        public static string TheProcedurePlan0HasAlreadyBeenUsedAndCannotBeDeletedWouldYouLikeItToBeDeactivated {
            get {
                return ResourceManager.GetString("TheProcedurePlan0HasAlreadyBeenUsedAndCannotBeDeletedWouldYouLikeItToBeDeactivated", resourceCulture);
            }
        }

        public static string TheProcedureWillBeSentToTheSchedulingDepartment {
            get {
                return ResourceManager.GetString("TheProcedureWillBeSentToTheSchedulingDepartment", resourceCulture);
            }
        }

        public static string TheProcedureYouAreDeletingIsCurrentlyIn0StatusPleaseNotifyTheAppropriatePersonToMakeAdjustmentsToTheAppointment {
            get {
                return ResourceManager.GetString("TheProcedureYouAreDeletingIsCurrentlyIn0StatusPleaseNotifyTheAppropriatePersonToMakeAdju" +
                        "stmentsToTheAppointment", resourceCulture);
            }
        }

        public static string TheProcedureYouAreEditingIsCurrentlyIn0StatusPleaseNotifyTheAppropriatePersonToMakeAdjustmentsToTheAppointment {
            get {
                return ResourceManager.GetString("TheProcedureYouAreEditingIsCurrentlyIn0StatusPleaseNotifyTheAppropriatePersonToMakeAdjus" +
                        "tmentsToTheAppointment", resourceCulture);
            }
        }

        public static string TheProcedureYouAreRecommendingAnAlternativeToIsCurrentlyIn0StatusPleaseNotifyTheAppropriatePersonToMakeAdjustmentsToTheAppointment {
            get {
                return ResourceManager.GetString("TheProcedureYouAreRecommendingAnAlternativeToIsCurrentlyIn0StatusPleaseNotifyTheAppropri" +
                        "atePersonToMakeAdjustmentsToTheAppointment", resourceCulture);
            }
        }

        public static string TheProvidedCredentialsAreInvalidForTheJalrevelRISClient {
            get {
                return ResourceManager.GetString("TheProvidedCredentialsAreInvalidForTheJalrevelRISClient", resourceCulture);
            }
        }

        public static string TheQuantityCannotBeANegativeNumber {
            get {
                return ResourceManager.GetString("TheQuantityCannotBeANegativeNumber", resourceCulture);
            }
        }

        public static string TheQuantityCannotBeGreaterThan99999 {
            get {
                return ResourceManager.GetString("TheQuantityCannotBeGreaterThan99999", resourceCulture);
            }
        }

        public static string TheQuestionnaireInformationCannotBeSavedBecauseTheRequiredServerIsNotAvailable {
            get {
                return ResourceManager.GetString("TheQuestionnaireInformationCannotBeSavedBecauseTheRequiredServerIsNotAvailable", resourceCulture);
            }
        }

        public static string TheRaceCodeIsADuplicate {
            get {
                return ResourceManager.GetString("TheRaceCodeIsADuplicate", resourceCulture);
            }
        }

        public static string ThereAppearToBeSpellingMistakesInTheReport {
            get {
                return ResourceManager.GetString("ThereAppearToBeSpellingMistakesInTheReport", resourceCulture);
            }
        }

        public static string ThereAppearToBeSpellingMistakesInTheReportRNdoYouWantToRunSpellCheckqmark {
            get {
                return ResourceManager.GetString("ThereAppearToBeSpellingMistakesInTheReportRNdoYouWantToRunSpellCheckqmark", resourceCulture);
            }
        }

        public static string ThereAre0Errors {
            get {
                return ResourceManager.GetString("ThereAre0Errors", resourceCulture);
            }
        }

        public static string ThereAre0Errors1 {
            get {
                return ResourceManager.GetString("ThereAre0Errors1", resourceCulture);
            }
        }

        public static string ThereAreMoreResultsThanCanBeDisplayed {
            get {
                return ResourceManager.GetString("ThereAreMoreResultsThanCanBeDisplayed", resourceCulture);
            }
        }

        public static string ThereAreNoAvailableItems {
            get {
                return ResourceManager.GetString("ThereAreNoAvailableItems", resourceCulture);
            }
        }

        public static string ThereAreNoBillingCPTCodesMappedToThisProcedure {
            get {
                return ResourceManager.GetString("ThereAreNoBillingCPTCodesMappedToThisProcedure", resourceCulture);
            }
        }

        public static string ThereAreNoBillinglparenCPTrparenCodesMappedForTheFollowingProcedurescolon {
            get {
                return ResourceManager.GetString("ThereAreNoBillinglparenCPTrparenCodesMappedForTheFollowingProcedurescolon", resourceCulture);
            }
        }

        public static string ThereAreNoImagesForThisStudyInThePACS {
            get {
                return ResourceManager.GetString("ThereAreNoImagesForThisStudyInThePACS", resourceCulture);
            }
        }

        public static string ThereAreNoModifications {
            get {
                return ResourceManager.GetString("ThereAreNoModifications", resourceCulture);
            }
        }

        public static string ThereAreNoMoreAvailableItems {
            get {
                return ResourceManager.GetString("ThereAreNoMoreAvailableItems", resourceCulture);
            }
        }

        public static string ThereAreNoRoomsToDisplayBasedOnYourSitePracticeSiteSelection {
            get {
                return ResourceManager.GetString("ThereAreNoRoomsToDisplayBasedOnYourSitePracticeSiteSelection", resourceCulture);
            }
        }

        public static string ThereAreStillActiveStudiesThatWouldNeedToBeCancelledOrMovedBeforeThisOrderCanBeCancelled {
            get {
                return ResourceManager.GetString("ThereAreStillActiveStudiesThatWouldNeedToBeCancelledOrMovedBeforeThisOrderCanBeCancelled", resourceCulture);
            }
        }

        public static string ThereAreTooManyStudiesToFitOnACDWouldYouLikeToBurnTheseStudiesToADVDqmark {
            get {
                return ResourceManager.GetString("ThereAreTooManyStudiesToFitOnACDWouldYouLikeToBurnTheseStudiesToADVDqmark", resourceCulture);
            }
        }

        public static string TheReasonForTheRestrictionIscolon0 {
            get {
                return ResourceManager.GetString("TheReasonForTheRestrictionIscolon0", resourceCulture);
            }
        }

        public static string ThereCanOnlyBeOne0Filter {
            get {
                return ResourceManager.GetString("ThereCanOnlyBeOne0Filter", resourceCulture);
            }
        }

        public static string Therecanonlybeoneprimarystudyinaprocedureplanperiod {
            get {
                return ResourceManager.GetString("Therecanonlybeoneprimarystudyinaprocedureplanperiod", resourceCulture);
            }
        }

        public static string ThereIsAConfigurationProblemWithACRSelect {
            get {
                return ResourceManager.GetString("ThereIsAConfigurationProblemWithACRSelect", resourceCulture);
            }
        }

        public static string ThereIsAlreadyADateRangeThatFallsWithinThisSameTimeFrame {
            get {
                return ResourceManager.GetString("ThereIsAlreadyADateRangeThatFallsWithinThisSameTimeFrame", resourceCulture);
            }
        }

        public static string ThereIsAlreadyAProcedurePickerGroupWithTheSameName {
            get {
                return ResourceManager.GetString("ThereIsAlreadyAProcedurePickerGroupWithTheSameName", resourceCulture);
            }
        }

        public static string ThereIsAlreadyAScheduleGroupWithTheSameName {
            get {
                return ResourceManager.GetString("ThereIsAlreadyAScheduleGroupWithTheSameName", resourceCulture);
            }
        }

        public static string ThereIsAPregnancyStatusConflictWithTheDataEnteredOnTheClinicalTab {
            get {
                return ResourceManager.GetString("ThereIsAPregnancyStatusConflictWithTheDataEnteredOnTheClinicalTab", resourceCulture);
            }
        }

        public static string ThereIsAProblemWithYourInstallationNpleaseRunTheLatestCoreInstallToCorrectThis {
            get {
                return ResourceManager.GetString("ThereIsAProblemWithYourInstallationNpleaseRunTheLatestCoreInstallToCorrectThis", resourceCulture);
            }
        }

        public static string ThereIsAResourceSchedulingConflictForTheSelectedTimeSlot {
            get {
                return ResourceManager.GetString("ThereIsAResourceSchedulingConflictForTheSelectedTimeSlot", resourceCulture);
            }
        }

        public static string ThereIsARestrictionBetween0And1ForTheRoom2 {
            get {
                return ResourceManager.GetString("ThereIsARestrictionBetween0And1ForTheRoom2", resourceCulture);
            }
        }

        public static string ThereIsNoAudioFileAvailableForThisStudy {
            get {
                return ResourceManager.GetString("ThereIsNoAudioFileAvailableForThisStudy", resourceCulture);
            }
        }

        public static string ThereIsNoAvailableContrast {
            get {
                return ResourceManager.GetString("ThereIsNoAvailableContrast", resourceCulture);
            }
        }

        public static string ThereIsNoAvailableSedative {
            get {
                return ResourceManager.GetString("ThereIsNoAvailableSedative", resourceCulture);
            }
        }

        public static string ThereIsNoDataForThisWorklist {
            get {
                return ResourceManager.GetString("ThereIsNoDataForThisWorklist", resourceCulture);
            }
        }

        public static string ThereIsNoDictationOrReportAssociatedWithThisStudyContactYourRISAdministrator {
            get {
                return ResourceManager.GetString("ThereIsNoDictationOrReportAssociatedWithThisStudyContactYourRISAdministrator", resourceCulture);
            }
        }

        public static string ThereIsNoPatientToView {
            get {
                return ResourceManager.GetString("ThereIsNoPatientToView", resourceCulture);
            }
        }

        public static string ThereIsNoTextToSavePleaseEnterTextIntoTheEditorAndTryAgain {
            get {
                return ResourceManager.GetString("ThereIsNoTextToSavePleaseEnterTextIntoTheEditorAndTryAgain", resourceCulture);
            }
        }

        public static string Theremustbeoneleftparenandonlyonerightparenprimarystudyinalinkedprocedureplanperiod {
            get {
                return ResourceManager.GetString("Theremustbeoneleftparenandonlyonerightparenprimarystudyinalinkedprocedureplanperiod", resourceCulture);
            }
        }

        public static string ThereNeedsToBeAProcedureAssignedToTheStudy {
            get {
                return ResourceManager.GetString("ThereNeedsToBeAProcedureAssignedToTheStudy", resourceCulture);
            }
        }

        public static string TheReportContainsHiddenTextWhichIsNotPermittedWhenEditing {
            get {
                return ResourceManager.GetString("TheReportContainsHiddenTextWhichIsNotPermittedWhenEditing", resourceCulture);
            }
        }

        public static string TheReportContainsHiddenTextWhichIsNotPermittedWhenSigning {
            get {
                return ResourceManager.GetString("TheReportContainsHiddenTextWhichIsNotPermittedWhenSigning", resourceCulture);
            }
        }

        public static string TheReportContainsOneOrMoreEmptyFieldslsqbrktrsqbrktPleaseRemoveThemFromTheReport {
            get {
                return ResourceManager.GetString("TheReportContainsOneOrMoreEmptyFieldslsqbrktrsqbrktPleaseRemoveThemFromTheReport", resourceCulture);
            }
        }

        public static string TheReportEditorColorsCanBeAdjustedByRightClickingOnTheReportEditorInTheDictateScreenAndSelectingEditorAppearance {
            get {
                return ResourceManager.GetString("TheReportEditorColorsCanBeAdjustedByRightClickingOnTheReportEditorInTheDictateScreenAndS" +
                        "electingEditorAppearance", resourceCulture);
            }
        }

        public static string TheReportingScreenCaptionColorsFontAndDetailsCanBeSetByRightClickingOnTheCaptionAndSelectingWindowCaption {
            get {
                return ResourceManager.GetString("TheReportingScreenCaptionColorsFontAndDetailsCanBeSetByRightClickingOnTheCaptionAndSelec" +
                        "tingWindowCaption", resourceCulture);
            }
        }

        public static string TheRequestedLabHasAResultConsiderChangingTheLabStatusToCompleted {
            get {
                return ResourceManager.GetString("TheRequestedLabHasAResultConsiderChangingTheLabStatusToCompleted", resourceCulture);
            }
        }

        public static string TheRequestedLabHasAResultConsiderChangingTheLabStatusToCompletedNNAreYouSureYouWantToContinueqmark {
            get {
                return ResourceManager.GetString("TheRequestedLabHasAResultConsiderChangingTheLabStatusToCompletedNNAreYouSureYouWantToCont" +
                        "inueqmark", resourceCulture);
            }
        }

        public static string TherewasanerrorpopulatingoneormoreautomacrofieldsinthereportperiodThefieldsmaynothavepopulatedcorrectlyandthefieldfunctionalitymaynotworkasexpectedperiod {
            get {
                return ResourceManager.GetString("TherewasanerrorpopulatingoneormoreautomacrofieldsinthereportperiodThefieldsmaynothavepopulatedcorrectlyandthefieldfunctionalitymaynotworkasexpectedperiod", resourceCulture);
            }
        }

        public static string ThereWasAnIssueConvertingTheProvidedAdditionalConfigurationsValuesToJSON {
            get {
                return ResourceManager.GetString("ThereWasAnIssueConvertingTheProvidedAdditionalConfigurationsValuesToJSON", resourceCulture);
            }
        }

        public static string TheRISAdministratorGroupCannotBeRenamed {
            get {
                return ResourceManager.GetString("TheRISAdministratorGroupCannotBeRenamed", resourceCulture);
            }
        }

        public static string TheRISWillNowAutomaticallyExpireThisInsurancePolicyForThisPatientPleaseChooseAnActiveInsuranceCarrier {
            get {
                return ResourceManager.GetString("TheRISWillNowAutomaticallyExpireThisInsurancePolicyForThisPatientPleaseChooseAnActiveIns" +
                        "uranceCarrier", resourceCulture);
            }
        }

        public static string TheScheduleGroup0CouldNotBeDeleted {
            get {
                return ResourceManager.GetString("TheScheduleGroup0CouldNotBeDeleted", resourceCulture);
            }
        }

        public static string TheScheduleGroup0CouldNotBeDeleted1 {
            get {
                return ResourceManager.GetString("TheScheduleGroup0CouldNotBeDeleted1", resourceCulture);
            }
        }

        public static string TheseJobs {
            get {
                return ResourceManager.GetString("TheseJobs", resourceCulture);
            }
        }

        public static string TheSelectedExamHasBeenSequestered {
            get {
                return ResourceManager.GetString("TheSelectedExamHasBeenSequestered", resourceCulture);
            }
        }

        public static string TheSelectedExamIsNoLongerInCheckingInOrArrivedStatus {
            get {
                return ResourceManager.GetString("TheSelectedExamIsNoLongerInCheckingInOrArrivedStatus", resourceCulture);
            }
        }

        public static string TheSelectedFieldIsCorruptedItMustBeFixedOrDeleted {
            get {
                return ResourceManager.GetString("TheSelectedFieldIsCorruptedItMustBeFixedOrDeleted", resourceCulture);
            }
        }

        public static string TheSelectedImageFileMustBeLessThan0colonN0Bytes {
            get {
                return ResourceManager.GetString("TheSelectedImageFileMustBeLessThan0colonN0Bytes", resourceCulture);
            }
        }

        public static string TheSelectedImageIsCorruptOrNotOfTheExpectedType {
            get {
                return ResourceManager.GetString("TheSelectedImageIsCorruptOrNotOfTheExpectedType", resourceCulture);
            }
        }

        public static string TheSelectedImageSHeightMustBeLessThan0Pixels {
            get {
                return ResourceManager.GetString("TheSelectedImageSHeightMustBeLessThan0Pixels", resourceCulture);
            }
        }

        public static string TheSelectedImageSWidthMustBeLessThan0Pixels {
            get {
                return ResourceManager.GetString("TheSelectedImageSWidthMustBeLessThan0Pixels", resourceCulture);
            }
        }

        public static string TheSelectedItemIsReferencedAndCannotBeRemoved {
            get {
                return ResourceManager.GetString("TheSelectedItemIsReferencedAndCannotBeRemoved", resourceCulture);
            }
        }

        public static string TheSelectedItemIsReferencedAndCannotBeRemovedTrySavingTheChangesYouVeMadeThenTryAgain {
            get {
                return ResourceManager.GetString("TheSelectedItemIsReferencedAndCannotBeRemovedTrySavingTheChangesYouVeMadeThenTryAgain", resourceCulture);
            }
        }

        public static string TheSelectedPersonHasBeenDeleted {
            get {
                return ResourceManager.GetString("TheSelectedPersonHasBeenDeleted", resourceCulture);
            }
        }
    }
}
