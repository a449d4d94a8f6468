/*
 * Defines portal wording settings, one AConfigSettingString subclass per text. Each class
 * overrides Description and DefaultValue with expression-bodied literals, so every read returns
 * the same constant and no class holds state. The PP texts mostly address the patient as "you".
 * Where an RP text mentions the patient, it does so in the third person, and the UM texts state
 * review status. Several pairs share a default word for word, but they are separate types, so
 * editing one leaves the other as it is.
 */
namespace CommonLib.Configuration.ParagraphSettings
{
    public class PPAdditionalAptSummaryNotes : AConfigSettingString
    {
        public override string Description => "Additional notes shown on the patient portal appointment summary.";
        /// <summary>
        /// One of two settings here whose default is the empty string; the other is
        /// PPGoodFaithEstimateExtraInfo.
        /// </summary>
        public override string DefaultValue => "";
    }

    public class PPAdherence : AConfigSettingString
    {
        public override string Description => "The patient portal text shown when the order adheres to the appropriate use criteria.";
        /// <summary>
        /// Same sense as PortalAUCAdherence, but a full sentence with a period where that one is a
        /// short phrase; as separate settings, editing one leaves the other unchanged.
        /// </summary>
        public override string DefaultValue => "The order adheres to the appropriate use criteria.";
    }

    public class PPAppointmentSummaryClosingMsg : AConfigSettingString
    {
        public override string Description => "The closing message of the patient portal appointment summary.";
        /// <summary>
        /// Default equals that of PPEmailingAppointmentSummaryClosingMsg; the two are independent,
        /// so changing one does not change the other.
        /// </summary>
        public override string DefaultValue => "We look forward to seeing you.";
    }

    public class PPArriveEarlyPaperWork : AConfigSettingString
    {
        public override string Description => "The patient portal text asking the patient to arrive early for paperwork.";
        /// <summary>
        /// The 15 minutes is part of the literal text, not a parameter, so a different arrival time
        /// means replacing the whole string.
        /// </summary>
        public override string DefaultValue => "Please arrive 15 minutes early to complete your paperwork.";
    }

    public class PPBringPrescriptionFromProvider : AConfigSettingString
    {
        public override string Description => "The patient portal text asking the patient to bring the prescription.";
        /// <summary>
        /// Plain sentence with no placeholder; it names no provider, so no provider detail appears
        /// inside this text.
        /// </summary>
        public override string DefaultValue => "Please bring the prescription from your provider.";
    }

    public class PPCDSOrderingProviderConsultAUC : AConfigSettingString
    {
        public override string Description => "The patient portal text asking whether the ordering provider consulted the appropriate use criteria.";
        /// <summary>
        /// Worded as a question to the patient, whereas PPCheckBoxHaveAUCConsultationInfo is a
        /// first-person statement.
        /// </summary>
        public override string DefaultValue => "Did your ordering provider consult the appropriate use criteria?";
    }

    public class PPCPTCodeText : AConfigSettingString
    {
        public override string Description => "The patient portal label of the CPT code.";
        /// <summary>
        /// Bare label with no period or colon, in the style of PortalCPTCodeScore and
        /// PortalZipCodeFieldText.
        /// </summary>
        public override string DefaultValue => "CPT Code";
    }

    public class PPCheckBoxHaveAUCConsultationInfo : AConfigSettingString
    {
        public override string Description => "The patient portal check box text for having the AUC consultation information.";
        /// <summary>
        /// Written in the first person and without a period, like
        /// RPAUCAonsultedAppropriateUseCriteria.
        /// </summary>
        public override string DefaultValue => "I have the appropriate use criteria consultation information";
    }

    public class PPConfirmAppointmentDetails : AConfigSettingString
    {
        public override string Description => "The patient portal text asking the patient to confirm the appointment details.";
        /// <summary>
        /// Differs from RPConfirmAppointmentDetails only in "your" where that one says "the".
        /// </summary>
        public override string DefaultValue => "Please confirm your appointment details.";
    }

    public class PPEmailingAppointmentSummaryClosingMsg : AConfigSettingString
    {
        public override string Description => "The closing message of the emailed patient portal appointment summary.";
        /// <summary>
        /// Separate type from PPAppointmentSummaryClosingMsg despite the matching default, so
        /// e-mailed and shown summaries can be configured to close differently.
        /// </summary>
        public override string DefaultValue => "We look forward to seeing you.";
    }

    public class PPErrorOccurred : AConfigSettingString
    {
        public override string Description => "The patient portal text shown when an error occurs.";
        /// <summary>
        /// Identical default to RPErrorOccurred, word for word.
        /// </summary>
        public override string DefaultValue => "An error occurred. Please try again or call us for assistance.";
    }

    public class PPExamAuthorization : AConfigSettingString
    {
        public override string Description => "The patient portal text about the exam authorization.";
        /// <summary>
        /// Says "your insurance" where RPExamAuthorization says "the patient's insurance";
        /// otherwise the two defaults match.
        /// </summary>
        public override string DefaultValue => "This exam may require an authorization from your insurance.";
    }

    public class PPExistingExamContinueMakeAppointment : AConfigSettingString
    {
        public override string Description => "The patient portal text shown when the exam exists already, before the appointment is made.";
        /// <summary>
        /// Ends in a question; PPSelectedExamContinueMakeAppointment shares its closing clause.
        /// </summary>
        public override string DefaultValue => "This exam is already scheduled. Do you want to continue and make an appointment?";
    }

    public class PPExtrnlAptSummaryMessageContainsPHI : AConfigSettingString
    {
        public override string Description => "The patient portal external appointment summary notice that the message contains PHI.";
        /// <summary>
        /// First of five PPExtrnlAptSummary settings; each is its own type, so each can be edited
        /// alone.
        /// </summary>
        public override string DefaultValue => "This message contains protected health information.";
    }

    public class PPExtrnlAptSummaryMessageDOB : AConfigSettingString
    {
        public override string Description => "The patient portal external appointment summary text asking for the date of birth.";
        /// <summary>
        /// Asks for the date of birth like PPiCodeAuthorizeMessageDOB, but names viewing the
        /// summary as the purpose rather than authorizing.
        /// </summary>
        public override string DefaultValue => "Please enter your date of birth to view your appointment summary.";
    }

    public class PPExtrnlAptSummaryMessageEmail : AConfigSettingString
    {
        public override string Description => "The patient portal external appointment summary email text.";
        /// <summary>
        /// Refers to a link in the e-mail, yet the text holds no placeholder, so the link itself is
        /// not part of this string.
        /// </summary>
        public override string DefaultValue => "Your appointment summary is ready. Please use the link in this email to view it.";
    }

    public class PPExtrnlAptSummaryMessageSecureSite : AConfigSettingString
    {
        public override string Description => "The patient portal external appointment summary text about the secure site.";
        /// <summary>
        /// Names no site address; like the e-mail text, it carries no placeholder.
        /// </summary>
        public override string DefaultValue => "Your appointment summary is available on our secure site.";
    }

    public class PPExtrnlAptSummaryNoLongerAvailable : AConfigSettingString
    {
        public override string Description => "The patient portal text shown when the external appointment summary is no longer available.";
        /// <summary>
        /// Plain statement with no date or reason placeholder, so it reads the same for every
        /// summary.
        /// </summary>
        public override string DefaultValue => "This appointment summary is no longer available.";
    }

    public class PPFullPaymentResponsible : AConfigSettingString
    {
        public override string Description => "The patient portal text that the patient is responsible for the full payment.";
        /// <summary>
        /// Second-person form of RPFullPaymentResponsible, which speaks of the patient in the third
        /// person.
        /// </summary>
        public override string DefaultValue => "You are responsible for the full payment of this exam.";
    }

    public class PPGoodFaithEstimateExtraInfo : AConfigSettingString
    {
        public override string Description => "Extra information shown with the patient portal good faith estimate.";
        /// <summary>
        /// Second of the two empty defaults in this file.
        /// </summary>
        public override string DefaultValue => "";
    }

    public class PPPaymentPlanDiscussion : AConfigSettingString
    {
        public override string Description => "The patient portal text offering a payment plan discussion.";
        /// <summary>
        /// Asks the patient to call, where RPPaymentPlanDiscussion says the patient may call.
        /// </summary>
        public override string DefaultValue => "Please call us to discuss a payment plan.";
    }

    public class PPPrepInstruction : AConfigSettingString
    {
        public override string Description => "The patient portal label of the preparation instructions.";
        /// <summary>
        /// Label without punctuation, unlike the two PPPrepInstructions sentences after it.
        /// </summary>
        public override string DefaultValue => "Preparation Instructions";
    }

    public class PPPrepInstructionsComePrepared : AConfigSettingString
    {
        public override string Description => "The patient portal text asking the patient to come prepared.";
        public override string DefaultValue => "Please read the preparation instructions and come prepared.";
    }

    public class PPPrepInstructionsNotAvailable : AConfigSettingString
    {
        public override string Description => "The patient portal text shown when no preparation instructions are available.";
        /// <summary>
        /// Fixed wording that names no exam, so the text reads the same for every exam.
        /// </summary>
        public override string DefaultValue => "No preparation instructions are available for this exam.";
    }

    public class PPReviewModifyApnt : AConfigSettingString
    {
        public override string Description => "The patient portal text to review or modify the appointment.";
        /// <summary>
        /// PPReviewModifyApntfor extends this text with "for"; neither default has a placeholder.
        /// </summary>
        public override string DefaultValue => "Review or modify your appointment";
    }

    public class PPReviewModifyApntfor : AConfigSettingString
    {
        public override string Description => "The patient portal text to review or modify the appointment for a patient.";
        /// <summary>
        /// Ends in "for" with no placeholder and no trailing space, so the name it leads into must
        /// be appended after this text, together with any separating space.
        /// </summary>
        public override string DefaultValue => "Review or modify the appointment for";
    }

    public class PPScheduleExamOpenTimeSlot : AConfigSettingString
    {
        public override string Description => "The patient portal text asking the patient to schedule the exam in an open time slot.";
        /// <summary>
        /// Differs from RPScheduleExamOpenTimeSlot only in "your exam" versus "the exam".
        /// </summary>
        public override string DefaultValue => "Please select an open time slot to schedule your exam.";
    }

    public class PPSelectedExamContinueMakeAppointment : AConfigSettingString
    {
        public override string Description => "The patient portal text asking whether to continue making the appointment for the selected exam.";
        /// <summary>
        /// Question form; it repeats the closing clause of PPExistingExamContinueMakeAppointment
        /// and adds "for the selected exam".
        /// </summary>
        public override string DefaultValue => "Do you want to continue and make an appointment for the selected exam?";
    }

    public class PPSimilarExamExistsSystem : AConfigSettingString
    {
        public override string Description => "The patient portal text shown when a similar exam exists in the system.";
        /// <summary>
        /// A statement with no question, unlike PPExistingExamContinueMakeAppointment.
        /// </summary>
        public override string DefaultValue => "A similar exam already exists in our system.";
    }

    public class PPThanksForChoosing0ThisIsASummaryOfYourUpcomingAppointments : AConfigSettingString
    {
        public override string Description => "The patient portal appointment summary opening; {0} is the practice name.";
        /// <summary>
        /// Holds the composite-format placeholder {0}, the only one in this file. If the text is
        /// filled by string.Format with practice name P, the default becomes "Thanks for choosing
        /// P. This is a summary of your upcoming appointments." A configured value without {0}
        /// loses the name, and a stray single brace makes string.Format throw FormatException.
        /// </summary>
        public override string DefaultValue => "Thanks for choosing {0}. This is a summary of your upcoming appointments.";
    }

    public class PPThanksForScheduledExams : AConfigSettingString
    {
        public override string Description => "The patient portal text thanking the patient for the scheduled exams.";
        /// <summary>
        /// Plural "exams" with no count placeholder, so one text serves one or many exams.
        /// </summary>
        public override string DefaultValue => "Thank you for scheduling your exams.";
    }

    public class PPiCodeAuthorizeMessageDOB : AConfigSettingString
    {
        public override string Description => "The patient portal authorization text asking for the date of birth.";
        public override string DefaultValue => "Please enter your date of birth to authorize.";
    }

    public class PPiCodeAuthorizeMessageForyou : AConfigSettingString
    {
        public override string Description => "The patient portal authorization text for the patient.";
        /// <summary>
        /// Short statement with no name placeholder, so it reads the same for every patient.
        /// </summary>
        public override string DefaultValue => "This authorization is for you.";
    }

    public class PortalAUCAdherence : AConfigSettingString
    {
        public override string Description => "The portal text shown when the order adheres to the appropriate use criteria.";
        /// <summary>
        /// First of three AUC result phrases (adheres, not applicable, does not adhere); none of
        /// the three ends with a period.
        /// </summary>
        public override string DefaultValue => "Adheres to the appropriate use criteria";
    }

    public class PortalAUCAdherenceNotApplicable : AConfigSettingString
    {
        public override string Description => "The portal text shown when no appropriate use criteria apply.";
        public override string DefaultValue => "No appropriate use criteria apply";
    }

    public class PortalAUCDoesNotAdherence : AConfigSettingString
    {
        public override string Description => "The portal text shown when the order does not adhere to the appropriate use criteria.";
        /// <summary>
        /// Negative of PortalAUCAdherence, built on the same phrase pattern.
        /// </summary>
        public override string DefaultValue => "Does not adhere to the appropriate use criteria";
    }

    public class PortalAUCPleaseselectReasonForExemption : AConfigSettingString
    {
        public override string Description => "The portal text asking for the reason for exemption.";
        /// <summary>
        /// Prompt sentence with a period, in contrast to the short AUC result phrases above it.
        /// </summary>
        public override string DefaultValue => "Please select the reason for exemption.";
    }

    public class PortalAttachmentInvalidUserAccessMessage : AConfigSettingString
    {
        public override string Description => "The portal text shown when the user may not open an attachment.";
        /// <summary>
        /// Names no attachment, so the same text serves any refused attachment.
        /// </summary>
        public override string DefaultValue => "You do not have access to this attachment.";
    }

    public class PortalCDSAlreadyHaveDecisionNumber : AConfigSettingString
    {
        public override string Description => "The portal text asking whether a CDS decision number exists already.";
        /// <summary>
        /// Yes/no question; the number itself is not part of this text.
        /// </summary>
        public override string DefaultValue => "Do you already have a decision support number?";
    }

    public class PortalCPTCodeScore : AConfigSettingString
    {
        public override string Description => "The portal label of the CPT code score.";
        public override string DefaultValue => "CPT Code Score";
    }

    public class PortalCallCenterInfowithID : AConfigSettingString
    {
        public override string Description => "The portal call center text with the reference ID.";
        /// <summary>
        /// The default ends in a colon with no placeholder, so any ID shown must follow this text
        /// rather than sit inside it.
        /// </summary>
        public override string DefaultValue => "Please call our call center for assistance and give your ID:";
    }

    public class PortalDoYouHaveInsuranceAuthorization : AConfigSettingString
    {
        public override string Description => "The portal text asking whether the patient has an insurance authorization.";
        /// <summary>
        /// Worded as a yes/no question, like the other "Do you have" portal texts.
        /// </summary>
        public override string DefaultValue => "Do you have an insurance authorization?";
    }

    public class PortalEarliestDateAdviceBasedOnPolicy : AConfigSettingString
    {
        public override string Description => "The portal text about the earliest date allowed by policy.";
        /// <summary>
        /// Refers to "the earliest date shown" but holds no date placeholder, so the date is
        /// displayed apart from this string.
        /// </summary>
        public override string DefaultValue => "Based on our policy this exam cannot be scheduled before the earliest date shown.";
    }

    public class PortalEarliestScheduleDateScheduleTab : AConfigSettingString
    {
        public override string Description => "The portal schedule tab text about the earliest schedule date.";
        /// <summary>
        /// Like PortalEarliestDateAdviceBasedOnPolicy, it points to a date that it does not
        /// contain.
        /// </summary>
        public override string DefaultValue => "The earliest date this exam can be scheduled is shown below.";
    }

    public class PortalInsuranceAuthNoCannotBeScheduled : AConfigSettingString
    {
        public override string Description => "The portal text shown when the exam cannot be scheduled without an insurance authorization.";
        /// <summary>
        /// Opposite outcome to PortalInsuranceAuthNoMayBeScheduled; the two defaults differ only in
        /// "cannot be" versus "may be".
        /// </summary>
        public override string DefaultValue => "This exam cannot be scheduled without an insurance authorization.";
    }

    public class PortalInsuranceAuthNoClinicalDocsProvided : AConfigSettingString
    {
        public override string Description => "The portal text shown when no clinical documents are provided for the insurance authorization.";
        /// <summary>
        /// Statement form; PortalInsuranceAuthNoDoYouClinicalDoc asks the matching question.
        /// </summary>
        public override string DefaultValue => "No clinical documents were provided for the insurance authorization.";
    }

    public class PortalInsuranceAuthNoDoYouClinicalDoc : AConfigSettingString
    {
        public override string Description => "The portal text asking whether clinical documents are available for the insurance authorization.";
        public override string DefaultValue => "Do you have clinical documents for the insurance authorization?";
    }

    public class PortalInsuranceAuthNoDoYouHaveReferenceNumber : AConfigSettingString
    {
        public override string Description => "The portal text asking for the insurance authorization reference number.";
        /// <summary>
        /// Asks about a reference number but holds no field for it.
        /// </summary>
        public override string DefaultValue => "Do you have a reference number for the insurance authorization?";
    }

    public class PortalInsuranceAuthNoMayBeScheduled : AConfigSettingString
    {
        public override string Description => "The portal text shown when the exam may be scheduled without an insurance authorization.";
        public override string DefaultValue => "This exam may be scheduled without an insurance authorization.";
    }

    public class PortalInsuranceAuthYesAuthNotRequiredCPT : AConfigSettingString
    {
        public override string Description => "The portal text shown when the CPT code needs no insurance authorization.";
        /// <summary>
        /// Speaks of "this CPT code" without a placeholder for the code.
        /// </summary>
        public override string DefaultValue => "No insurance authorization is required for this CPT code.";
    }

    public class PortalReviewExam : AConfigSettingString
    {
        public override string Description => "The portal label to review the exam.";
        /// <summary>
        /// Title-case label without a period.
        /// </summary>
        public override string DefaultValue => "Review Exam";
    }

    public class PortalSelectCDSAppropriateCriteria : AConfigSettingString
    {
        public override string Description => "The portal text asking for the appropriate criteria.";
        /// <summary>
        /// Same "Please select the ..." pattern as PortalSelectCDSMechanism and
        /// PortalAUCPleaseselectReasonForExemption.
        /// </summary>
        public override string DefaultValue => "Please select the appropriate criteria.";
    }

    public class PortalSelectCDSMechanism : AConfigSettingString
    {
        public override string Description => "The portal text asking for the clinical decision support mechanism.";
        public override string DefaultValue => "Please select the clinical decision support mechanism.";
    }

    public class PortalSelectedInsuranceNotVerified : AConfigSettingString
    {
        public override string Description => "The portal text shown when the selected insurance is not verified.";
        /// <summary>
        /// Names no insurance; the selection it refers to is not part of this text.
        /// </summary>
        public override string DefaultValue => "The selected insurance is not verified.";
    }

    public class PortalUCI : AConfigSettingString
    {
        public override string Description => "The portal label of the UCI.";
        /// <summary>
        /// Default repeats the three letters of the class name as its label.
        /// </summary>
        public override string DefaultValue => "UCI";
    }

    public class PortalUnscheduledOrderSubmitted : AConfigSettingString
    {
        public override string Description => "The portal text shown when an unscheduled order is submitted.";
        /// <summary>
        /// Past-tense confirmation that promises later scheduling but gives no date.
        /// </summary>
        public override string DefaultValue => "Your order has been submitted and will be scheduled.";
    }

    public class PortalWhichQCDSMConsulted : AConfigSettingString
    {
        public override string Description => "The portal text asking which qualified CDS mechanism was consulted.";
        public override string DefaultValue => "Which qualified clinical decision support mechanism was consulted?";
    }

    public class PortalWithoutaprescriptiontheearliestdate : AConfigSettingString
    {
        public override string Description => "The portal text about the earliest date without a prescription.";
        /// <summary>
        /// Parallel to PortalEarliestDateAdviceBasedOnPolicy, with the prescription as the
        /// condition; neither holds the date.
        /// </summary>
        public override string DefaultValue => "Without a prescription this exam cannot be scheduled before the earliest date shown.";
    }

    public class PortalZipCodeFieldText : AConfigSettingString
    {
        public override string Description => "The portal label of the zip code field.";
        /// <summary>
        /// Short field label, while PortalZipCodeQuestionFieldText asks the same thing as a
        /// question; each can be set independently.
        /// </summary>
        public override string DefaultValue => "Zip Code";
    }

    public class PortalZipCodeQuestionFieldText : AConfigSettingString
    {
        public override string Description => "The portal text asking for the zip code.";
        public override string DefaultValue => "What is your zip code?";
    }

    public class RPAUCAonsultedAppropriateUseCriteria : AConfigSettingString
    {
        public override string Description => "The referring portal text that the appropriate use criteria were consulted.";
        /// <summary>
        /// First-person statement without a period, like PPCheckBoxHaveAUCConsultationInfo.
        /// </summary>
        public override string DefaultValue => "I consulted the appropriate use criteria";
    }

    public class RPAUCConsultAUC : AConfigSettingString
    {
        public override string Description => "The referring portal text to consult the appropriate use criteria.";
        /// <summary>
        /// Imperative phrase; none of the four RPAUC defaults ends with a period.
        /// </summary>
        public override string DefaultValue => "Consult the appropriate use criteria";
    }

    public class RPAUCHardshipExemption : AConfigSettingString
    {
        public override string Description => "The referring portal text for a hardship exemption.";
        public override string DefaultValue => "Hardship exemption";
    }

    public class RPAUCSkipDontConsultAUC : AConfigSettingString
    {
        public override string Description => "The referring portal text to skip the appropriate use criteria.";
        /// <summary>
        /// Contains a comma but no period, matching the other RPAUC phrases.
        /// </summary>
        public override string DefaultValue => "Skip, do not consult the appropriate use criteria";
    }

    public class RPConfirmAppointmentDetails : AConfigSettingString
    {
        public override string Description => "The referring portal text asking to confirm the appointment details.";
        public override string DefaultValue => "Please confirm the appointment details.";
    }

    public class RPDisputeRecommendation : AConfigSettingString
    {
        public override string Description => "The referring portal text to dispute the recommendation.";
        /// <summary>
        /// Short imperative phrase without a period.
        /// </summary>
        public override string DefaultValue => "Dispute the recommendation";
    }

    public class RPErrorOccurred : AConfigSettingString
    {
        public override string Description => "The referring portal text shown when an error occurs.";
        /// <summary>
        /// Identical default to PPErrorOccurred; changing one does not change the other.
        /// </summary>
        public override string DefaultValue => "An error occurred. Please try again or call us for assistance.";
    }

    public class RPExamAuthorization : AConfigSettingString
    {
        public override string Description => "The referring portal text about the exam authorization.";
        public override string DefaultValue => "This exam may require an authorization from the patient's insurance.";
    }

    public class RPFullPaymentResponsible : AConfigSettingString
    {
        public override string Description => "The referring portal text that the patient is responsible for the full payment.";
        public override string DefaultValue => "The patient is responsible for the full payment of this exam.";
    }

    public class RPHowScheduleTheExamOrder : AConfigSettingString
    {
        public override string Description => "The referring portal text asking how to schedule the exam order.";
        /// <summary>
        /// Addresses the reader as "you"; the RP texts that mention the patient do so in the third
        /// person.
        /// </summary>
        public override string DefaultValue => "How do you want to schedule this exam order?";
    }

    public class RPOrderRequireUtilizationReview : AConfigSettingString
    {
        public override string Description => "The referring portal text that the order requires a utilization review.";
        /// <summary>
        /// States only that a review is needed; RPUMReviewBeforeScheduled adds that it happens
        /// before scheduling.
        /// </summary>
        public override string DefaultValue => "This order requires a utilization review.";
    }

    public class RPPaymentPlanDiscussion : AConfigSettingString
    {
        public override string Description => "The referring portal text offering a payment plan discussion.";
        public override string DefaultValue => "The patient may call us to discuss a payment plan.";
    }

    public class RPScheduleBehalfPatient : AConfigSettingString
    {
        public override string Description => "The referring portal text to schedule on behalf of the patient.";
        /// <summary>
        /// Option-style phrase without a period, like RPSendInvitationToPatientPortal.
        /// </summary>
        public override string DefaultValue => "Schedule on behalf of the patient";
    }

    public class RPScheduleExamOpenTimeSlot : AConfigSettingString
    {
        public override string Description => "The referring portal text asking to schedule the exam in an open time slot.";
        public override string DefaultValue => "Please select an open time slot to schedule the exam.";
    }

    public class RPSendInvitationToPatientPortal : AConfigSettingString
    {
        public override string Description => "The referring portal text to send an invitation to the patient portal.";
        public override string DefaultValue => "Send the patient an invitation to the patient portal";
    }

    public class RPStaffDesignatedSubmitOrders : AConfigSettingString
    {
        public override string Description => "The referring portal text that the staff member is designated to submit orders.";
        /// <summary>
        /// Differs from RPStaffNotDesignatedSubmitOrders only by the word "not".
        /// </summary>
        public override string DefaultValue => "This staff member is designated to submit orders.";
    }

    public class RPStaffForwardApporval : AConfigSettingString
    {
        public override string Description => "The referring portal text to forward the order for approval.";
        /// <summary>
        /// Short phrase without a period, as is RPStaffQuickApporval.
        /// </summary>
        public override string DefaultValue => "Forward for approval";
    }

    public class RPStaffNotDesignatedSubmitOrders : AConfigSettingString
    {
        public override string Description => "The referring portal text that the staff member is not designated to submit orders.";
        public override string DefaultValue => "This staff member is not designated to submit orders.";
    }

    public class RPStaffQuickApporval : AConfigSettingString
    {
        public override string Description => "The referring portal text for a quick approval.";
        public override string DefaultValue => "Quick approval";
    }

    public class RPUMReviewBeforeScheduled : AConfigSettingString
    {
        public override string Description => "The referring portal text that the order is reviewed by utilization management before it is scheduled.";
        public override string DefaultValue => "This order will be reviewed by utilization management before it is scheduled.";
    }

    public class UMOrderRequiredReceived : AConfigSettingString
    {
        public override string Description => "The utilization management text that the required order was received.";
        /// <summary>
        /// Past-tense statement that, like UnderUMReview, carries no order number or date.
        /// </summary>
        public override string DefaultValue => "The required order was received.";
    }

    public class UnderUMReview : AConfigSettingString
    {
        public override string Description => "The utilization management text that the order is under review.";
        /// <summary>
        /// Phrase without a period, unlike the sentence in UMOrderRequiredReceived.
        /// </summary>
        public override string DefaultValue => "Under utilization management review";
    }
}
