/*
 * Defines user-facing text settings, one class per setting, each deriving from
 * AConfigSettingString and overriding only Description, which explains the setting, and
 * DefaultValue, the text used when nothing else is configured. The classes hold no state and never
 * call one another, so each type acts only as the identity of its setting. Many defaults carry
 * numbered placeholders such as {0}, {1} and {2} that are filled by position, so an edited value
 * must keep every slot with the meaning the filling code gives it. Several message bodies embed
 * <br/> or <i> markup, and a few use named brace tokens instead of numbered slots.
 */
using CommonLib.Configuration.ParagraphSettings;
using System;

namespace CommonLib.Configuration.ParagraphSettings
{
    /// <summary>
    /// Subject line for the daily pending-order email; it has no placeholder, so the count of
    /// orders appears only in the daily body, not here.
    /// </summary>
    public class PendingNotificationEmailSubjectDaily : AConfigSettingString
    {
        public override string Description => "The subject for pending notification email message.";
        public override string DefaultValue => "Pending orders awaiting review";
    }

    /// <summary>
    /// On-demand counterpart of the daily subject, worded in the singular because it goes out for
    /// one newly created order.
    /// </summary>
    public class PendingNotificationEmailSubjectOnDemand : AConfigSettingString
    {
        public override string Description => "The subject for pending notification email message.";
        public override string DefaultValue => "New pending order awaiting review";
    }

    /// <summary>
    /// Plain text with a single slot: {0} receives the address where the doctor logs in, placed at
    /// the very end of the sentence.
    /// </summary>
    public class PendingNotificationRALBETOOnDemand : AConfigSettingString
    {
        public override string Description => "The text message to send to the referring Dr when a new pending order is created.";
        public override string DefaultValue => "You have a new pending order awaiting review. Please log in to review your pending orders at {0}";
    }

    /// <summary>
    /// Its text is what the two no-time-slot messages below expect in their {1} slot, so renaming
    /// the button here keeps the sentence in those pop-ups matching the button the user sees.
    /// </summary>
    public class PortalContinueToSearchButton : AConfigSettingString
    {
        public override string Description => "The button text appears on no available time slots pop up while scheduling for an appointment.";
        public override string DefaultValue => "Continue Search";
    }

    public class PortalNoAvailableTimeSlotsCallUs : AConfigSettingString
    {
        public override string Description => "The text message to display on pop up when no available time slots for configured sites while scheduling for an appointment. Here, {1} for continue search button text so leave like that";
        /// <summary>
        /// {0} is a number of days and {1} the continue-search button text; with {0}=14 and
        /// {1}=Continue Search the default reads "in the next 14 days. Call us for assistance or
        /// Continue Search for available time slots using the calendar controls."
        /// </summary>
        public override string DefaultValue => "There are no available time slots for your appointment in the next {0} days. Call us for assistance or {1} for available time slots using the calendar controls.";
    }

    public class PortalNoAvailableTimeSlotsCallUsForMRI : AConfigSettingString
    {
        public override string Description => "The text message to display on pop up when no available time slots for configured sites while scheduling MRI magnet type procedure. Here, {1} for continue search button text so leave like that";
        /// <summary>
        /// Same two slots as the general pop-up, with extra wording saying the empty result also
        /// reflects the selected search and provider preferences.
        /// </summary>
        public override string DefaultValue => "There are no available time slots for your appointment in the next {0} days that match the selected search and provider preferences. Call us for assistance or {1} by adjusting the calendar and other search options.";
    }
    public class PendingNotificationEmailOnDemand : AConfigSettingString
    {
        public override string Description => "The email message to send to the referring Dr when a new pending order is created.";
        /// <summary>
        /// On-demand email body: {0} is the login address, set on its own line after two
        /// &lt;br/&gt; breaks because the body is rendered as HTML.
        /// </summary>
        public override string DefaultValue => "You have a new pending order awaiting review. Please log in to review your pending orders:<br/><br/>{0}";
    }

    /// <summary>
    /// {0} is the count of pending orders and {1} the login address; their order differs from the
    /// on-demand RALBETO, where the address is {0}.
    /// </summary>
    public class PendingNotificationRALBETODaily : AConfigSettingString
    {
        public override string Description => "The ralbeto message that is sent out daily if a referring currently has any pending order waiting for approval.";
        /// <summary>
        /// With {0}=3 and {1} an address, the default reads "You have 3 pending orders awaiting
        /// review. Please log in to review your pending orders at" followed by that address.
        /// </summary>
        public override string DefaultValue => "You have {0} pending orders awaiting review. Please log in to review your pending orders at {1}";
    }
    /// <summary>
    /// Same {0} count and {1} address as the daily RALBETO, with &lt;br/&gt; line breaks because the
    /// body is HTML.
    /// </summary>
    public class PendingNotificationEmailDaily : AConfigSettingString
    {
        public override string Description => "The Email message that is sent out daily if a referring currently has any pending order waiting for approval";
        /// <summary>
        /// Swapping {0} and {1} in an edited value without changing the arguments the caller passes
        /// would put the address where the count belongs.
        /// </summary>
        public override string DefaultValue => "You have {0} pending orders awaiting review. Please log in to review your pending orders:<br/><br/>{1}";
    }

    public class LayLetterRALBETOMessage : AConfigSettingString
    {
        public override string Description => "The message to display when a Lay Letter RALBETO message is sent from the RIS.";
        /// <summary>
        /// Plain text message: {0} names who the message comes from and {1} is the access link,
        /// appended after the last sentence.
        /// </summary>
        public override string DefaultValue => "{0} has an important message for you. Click below to securely access your message. {1}";
    }

    public class LayLetterTextEmailMessage : AConfigSettingString
    {
        public override string Description => "The message to display when a Lay Letter email message is sent from the RIS.";
        /// <summary>
        /// Text-email variant of the lay letter: same {0} and {1} as the plain message, but it
        /// opens with "Hello:" and also carries &lt;br/&gt; breaks.
        /// </summary>
        public override string DefaultValue => "Hello:<br/><br/> {0} has an important message for you. Click below to securely access your message. {1}";
    }

    public class LayLetterHTMLEmailMessage : AConfigSettingString
    {
        public override string Description => "The message to display when the HTML version of the Lay Letter message is sent from the RIS.";
        /// <summary>
        /// HTML variant: its default is identical to the text-email default, so the two differ only
        /// once one of them is configured.
        /// </summary>
        public override string DefaultValue => "Hello:<br/><br/> {0} has an important message for you. Click below to securely access your message. {1}";
    }

    /// <summary>
    /// Same wording and placeholders as the Lay Letter RALBETO: {0} is the sender and {1} the link.
    /// </summary>
    public class GoodFaithEstimateRALBETOMessage : AConfigSettingString
    {
        public override string Description => "The message to display a good faith estimate ralbeto messages sent out from the RIS.";
        public override string DefaultValue => "{0} has an important message for you. Click below to securely access your message. {1}";
    }

    public class GoodFaithEstimateTextEmailMessage : AConfigSettingString
    {
        public override string Description => "The message to display for a good faith estimate in the text version of the email message sent out from the RIS";
        /// <summary>
        /// Default matches the lay-letter text email word for word; {0} and {1} keep the same
        /// meaning.
        /// </summary>
        public override string DefaultValue => "Hello:<br/><br/> {0} has an important message for you. Click below to securely access your message. {1}";
    }

    public class GoodFaithEstimateHTMLEmailMessage : AConfigSettingString
    {
        public override string Description => "The message to display for a good faith estimate in the Html version of the email message sent out from the RIS";
        /// <summary>
        /// Default is identical to the text variant above, so the two differ only when configured
        /// separately.
        /// </summary>
        public override string DefaultValue => "Hello:<br/><br/> {0} has an important message for you. Click below to securely access your message. {1}";
    }

    public class AppointmentSummaryNotificationTextEmailMessage : AConfigSettingString
    {
        public override string Description => "The message to display for appointment summary notification in the text version of the email message sent out after scheduling a study in RIS";
        /// <summary>
        /// Takes three slots: {0} names the sender, and {1} and {2} sit side by side at the end
        /// before a closing &lt;br/&gt;, so a caller must supply three arguments. The @ prefix on
        /// the first two parts has no effect because the text holds no backslashes; the three parts
        /// join into a single string.
        /// </summary>
        public override string DefaultValue => @"Hello:<br/><br/> {0} has a message for you that contains your personal Protected Health " +
                                               @"Information (PHI). <br/><br/> Go to the address below to access the message on a secure site that " +
                                               "protects your information. <br/><br/> {1} {2}<br/>";
    }

    public class AppointmentSummaryNotificationHTMLEmailMessage : AConfigSettingString
    {
        public override string Description => "The message to display for appointment summary notification in the Html version of the email message sent out after scheduling a study in RIS";
        /// <summary>
        /// HTML variant with the same three slots as the text version, but it says "Click below"
        /// where the text version says "Go to the address below".
        /// </summary>
        public override string DefaultValue => @"Hello:<br/><br/> {0} has a message for you that contains your personal Protected Health Information (PHI).<br/><br/>Click below to access the message " +
                                               "on a secure site that protects your information.<br/><br/> {1} {2}<br/>";
    }

    public class ExamAccessInvitationTextEmailMessage : AConfigSettingString
    {
        public override string Description => "Plaintext version of the Exam Access Invitation email sent when scheduling a study in RIS";
        /// <summary>
        /// Only one slot: {0} sits on its own line between &lt;br/&gt; breaks, followed by a
        /// closing break.
        /// </summary>
        public override string DefaultValue => "Hello:<br/><br/> " +
                                               "To access your exam images or report on our Patient Portal, please go to the following address " +
                                               "<br/><br/> {0}<br/>";
    }

    public class ExamAccessInvitationHTMLEmailMessage : AConfigSettingString
    {
        public override string Description => "HTML version of the Exam Access Invitation email sent when scheduling a study in RIS";
        /// <summary>
        /// Ends with "please {0}" in mid-sentence, so whatever fills {0} must complete the
        /// sentence; unlike the text variant there is no trailing break.
        /// </summary>
        public override string DefaultValue => "Hello:<br/><br/> " +
                                               "To access your exam images or report on our Patient Portal, please {0}";
    }

    public class AppointmentSummaryMessageExpires : AConfigSettingString
    {
        public override string Description => "The text to dispay to the user in the appointment symmary notificaiton message for when the summary will expire";
        /// <summary>
        /// {0} is wrapped in &lt;i&gt; tags, so the filled-in expiry text renders in italics inside
        /// the HTML message.
        /// </summary>
        public override string DefaultValue => "<i>Message expires {0}</i>";
    }

    public class AutoAuthTimeoutMessage : AConfigSettingString
    {
        public override string Description => "The text to dispay to the user when the Auto Auth Request has timed out.";
        /// <summary>
        /// Short status text with no placeholders, shown when the auto auth request times out.
        /// </summary>
        public override string DefaultValue => "Response Delayed";
    }

    public class GoToMessage : AConfigSettingString
    {
        public override string Description => "The text to display on the button in the email for the user to click to access there appointment summary.";
        /// <summary>
        /// Button label with no placeholders; the default is upper case.
        /// </summary>
        public override string DefaultValue => "GO TO MESSAGE";
    }

    /// <summary>
    /// Contains &lt;br/&gt; markup even though it is sent as RALBETO.
    /// </summary>
    public class AppointmentSummaryNotificationRALBETOMessage : AConfigSettingString
    {
        public override string Description => "The message to display for appointment summary notification ralbeto messages sent out after scheduling a study in RIS.";
        /// <summary>
        /// Two slots: {0} names the sender and {1} comes last; unlike the appointment-summary
        /// emails there is no third slot.
        /// </summary>
        public override string DefaultValue => "{0} has a message for you that contains your personal Protected Health "+
                                               "Information (PHI). <br/><br/>Click the link below to access the message on a secure site that "+
                                               "protects your information. {1}";
    }

    public class ExamAccessInvitationRALBETOMessage : AConfigSettingString
    {
        public override string Description => "Text of the Exam Access Invitation RALBETO sent when scheduling a study in RIS";
        /// <summary>
        /// One slot, {0}, placed between &lt;br/&gt; breaks as in the text-email invitation, but
        /// with "please click below" wording.
        /// </summary>
        public override string DefaultValue => "Hello:<br/><br/> " +
                                               "To access your exam images or report on our Patient Portal, please click below " +
                                               "<br/><br/> {0}<br/>";
    }

    public class PortalFollowUpToSchedule : AConfigSettingString
    {
        public override string Description => "The message to display to the web portal user when follow up the schedule.";
        /// <summary>
        /// Fixed sentence with no placeholders.
        /// </summary>
        public override string DefaultValue => "We will follow up with the patient to schedule an appointment for this order.";
    }

    public class Portal_EmailConfidentialityFooter : AConfigSettingString
    {
        public override string Description => "The conﬁdential message to display on the footer of email messages";
        /// <summary>
        /// {0} is the only slot and sits mid-sentence as the contact that a misdirected message
        /// should be copied to; the rest of the footer is fixed text spread over five concatenated
        /// parts.
        /// </summary>
        public override string DefaultValue => "The information contained in this message may be privileged and confidential." +
            " If you are NOT the intended recipient, please notify the sender immediately with a copy to {0} and destroy this message. " +
            "Please be aware that e-mail communication can be intercepted in transmission or misdirected. " +
            "Your use of e-mail to communicate protected health information to us indicates that you acknowledge and accept the possible risks associated with such communication. " +
            "Please consider communicating any sensitive information by telephone, facsimile or regular U.S. mail. If you do not wish to have your information sent by e-mail, please contact the sender immediately.";
    }

    public class RPPreparePatientInsuranceResponsibility : AConfigSettingString
    {
        public override string Description => "The message to display to the web portal user when patient need to be prepared for any insurance responsibility.";
        /// <summary>
        /// The RP settings address the ordering user about the patient ("Please inform the
        /// patient"), while the PP settings below speak to the patient directly.
        /// </summary>
        public override string DefaultValue => "Please inform the patient to be prepared to pay for any insurance responsibility such as a co-pay, co-insurance or deductible.";
    }

    public class RPPatientSelectedInsurancePayment : AConfigSettingString
    {
        public override string Description => "The message to display to the web portal user when physician selected no insurance or payment.";
        /// <summary>
        /// No placeholders; the order can still be created, but scheduling may not be possible for
        /// some exams.
        /// </summary>
        public override string DefaultValue => "Please continue to create this order. Depending on the selected exams(s), you may not be able to schedule.";
    }

    public class RPPatientSelectedNoInsurancePayment : AConfigSettingString
    {
        public override string Description => "The message to display to the web portal user when physician selected no insurance or payment.";
        /// <summary>
        /// No placeholders; a caution shown when no insurance is chosen.
        /// </summary>
        public override string DefaultValue => "Not selecting an insurance may impact your ability to schedule this exam.";
    }

    public class PPPrepareInsuranceResponsibility : AConfigSettingString
    {
        public override string Description => "The message to display to the web portal user when patient need to be prepared for any insurance responsibility in patient portal.";
        /// <summary>
        /// Patient-facing counterpart of RPPreparePatientInsuranceResponsibility, worded in the
        /// second person.
        /// </summary>
        public override string DefaultValue => "Please be prepared to pay for any insurance responsibility such as a co-pay, co-insurance or deductible.";
    }

    public class RPPatientSelfPayMessage : AConfigSettingString
    {
        public override string Description => "The message to display to the web portal user when patient will pay for this exam.";
        /// <summary>
        /// RP wording asks the user to remind the patient; PPPatientSelfPayMessage carries the same
        /// notice addressed to the patient.
        /// </summary>
        public override string DefaultValue => "Please remind the patient to be prepared to pay the full amount for this exam at the time of the appointment.";
    }

    public class PPPatientSelfPayMessage : AConfigSettingString
    {
        public override string Description => "The message to display to the web portal user when patient will pay for this exam.";
        /// <summary>
        /// Patient-facing version of the self-pay notice, with no placeholders.
        /// </summary>
        public override string DefaultValue => "Please be prepared to pay the full amount for this exam at the time of the appointment.";
    }

    public class PortalPatientSelfPayForNPDSite : AConfigSettingString
    {
        public override string Description => "The message to display to the web portal user when patient will pay for this exam and sitegroup associated with NPD";
        /// <summary>
        /// No placeholders; worded as a general promise about estimates rather than a fixed amount.
        /// </summary>
        public override string DefaultValue => "When possible, the estimated amount will be displayed before you confirm the patient's appointment.";
    }

    public class PortalClaimsWorkersPersonalInjury : AConfigSettingString
    {
        public override string Description => "The message to display to the web portal user when Workers' Comp and Auto Claims is selected";
        /// <summary>
        /// Fixed guidance text with no placeholders.
        /// </summary>
        public override string DefaultValue => "Please specify claims only for Workers' Compensation or Personal Injury.";
    }

    public class RPEMRURLExamDetailsGetHelpMessage : AConfigSettingString
    {
        public override string Description => "The message to display to the web portal when user tries to access exam details page by legacy url";
        /// <summary>
        /// Fixed help text with no placeholders.
        /// </summary>
        public override string DefaultValue => "Please contact the Web Team for help accessing this EMR study.";
    }

    public class RPSelectTypeOfExamToOrder : AConfigSettingString
    {
        public override string Description => "The message to display to the web portal user when type of exam want to be ordederd";
        /// <summary>
        /// RP prompt; PPTypeOfExamReviewPrescription gives the patient-facing prompt for the same
        /// step.
        /// </summary>
        public override string DefaultValue => "Select the type of exam you want to order.";
    }

    public class PortalSelectedLocationForDEXANotMatch : AConfigSettingString
    {
        public override string Description => "The message to display to the web portal user when selected location is not matching with configured of previous DEXA exams.Here {0} indicates new line.";
        /// <summary>
        /// {0} sits between the two sentences and, per its Description, stands for a line break, so
        /// the filling code has to supply the break markup suited to where the text is shown.
        /// </summary>
        public override string DefaultValue => "To properly calculate your bone density rate of change, it is important to select locations with the same machine configuration as your previous DEXA exam. {0} You have selected a location that does not match the machine configuration of your previous DEXA exams. Matching locations are highlighted in yellow. Are you sure you want to continue?";
    }
    public class PortalSelectedLocationForDEXAMatch : AConfigSettingString
    {
        public override string Description => "The message to display to the web portal user when selected location is matching with configured of previous DEXA exams.Here {0} indicates new line.";
        /// <summary>
        /// Shares its first sentence and {0} break with the non-matching variant; only the text
        /// after the break differs.
        /// </summary>
        public override string DefaultValue => "To properly calculate your bone density rate of change, it is important to select locations with the same machine configuration as your previous DEXA exam. {0} The location of your previous DEXA exam has been selected. If you would like to choose a different location, please select only locations highlighted in yellow.";
    }

    public class PPTypeOfExamReviewPrescription : AConfigSettingString
    {
        public override string Description => "The message to display to the web portal user when type of exam want to be ordederd";
        /// <summary>
        /// Patient-facing prompt with no placeholders.
        /// </summary>
        public override string DefaultValue => "Review your prescription carefully and select the type of exam indicated.";
    }

    public class PortalReportInvalidUserAccessMessage : AConfigSettingString
    {
        public override string Description => "The message to display when user tries to access other patient reports.";
        /// <summary>
        /// Fixed text with no placeholders.
        /// </summary>
        public override string DefaultValue => "The requested report is not accessible. Please contact us for assistance.";
    }

    public class PortalMedicalEmergency : AConfigSettingString
    {
        public override string Description => "The message to display to the web portal user when medical emergency";
        /// <summary>
        /// The braces hold a named token with a value in parentheses, not a numbered slot, so it is
        /// resolved by name rather than by argument position.
        /// </summary>
        public override string DefaultValue => "Note: If this is a medical emergency, call {MedicalEmergencyContact(911)}.";
    }

    public class RPImmediateSTATAppointment : AConfigSettingString
    {
        public override string Description => "The message to display to the web portal user when immediate or stat exam appointment";
        /// <summary>
        /// {PleaseContactUs} is a named token, the same one PPImmediateAppointment uses, so both
        /// texts take the same replacement.
        /// </summary>
        public override string DefaultValue => "If this exam requires an immediate or STAT appointment, {PleaseContactUs}.";
    }

    public class PPSelectTheProvider : AConfigSettingString
    {
        public override string Description => "The message to display to the web portal user when selecting provider in appointment";
        /// <summary>
        /// PP wording narrows the choice to providers who have ordered for the patient before;
        /// RPSelectTheProvider asks for the provider placing the order.
        /// </summary>
        public override string DefaultValue => "Select the provider that is ordering the exam for you from the list of providers that have ordered exams for you in the past.";
    }

    public class RPSelectTheProvider : AConfigSettingString
    {
        public override string Description => "The message to display to the web portal user when selecting provider in appointment";
        /// <summary>
        /// RP counterpart, with no placeholders.
        /// </summary>
        public override string DefaultValue => "Select the provider that is placing the order.";
    }

    public class PPImmediateAppointment : AConfigSettingString
    {
        public override string Description => "The message to display to the web portal user when immediate or stat exam appointment";
        /// <summary>
        /// Uses the same {PleaseContactUs} token as RPImmediateSTATAppointment, but drops the word
        /// STAT.
        /// </summary>
        public override string DefaultValue => "If this exam requires an immediate appointment, {PleaseContactUs}.";
    }
    public class PPHavePrescription : AConfigSettingString
    {
        public override string Description => "The message to display to the web portal user when prescription selection";
        /// <summary>
        /// Question text with no placeholders; PPYesPrescription and PPNoPrescription hold the
        /// follow-up messages.
        /// </summary>
        public override string DefaultValue => "Do you have a prescription (referral, rx, or order) for this exam?";
    }
    public class PPLayLetterSmartLinkExpiryMessage : AConfigSettingString
    {
        public override string Description => "The message to display to the user when a LayLetter iCode is expired";
        /// <summary>
        /// Fixed text with no placeholders.
        /// </summary>
        public override string DefaultValue => "Your LayLetter access has expired.";
    }
    public class PortalLayLetterUnavailableMessage : AConfigSettingString
    {
        /// <summary>
        /// The Description restates the default text in brackets, so changing the default means
        /// changing the Description too if the two are to stay in step.
        /// </summary>
        public override string Description => "Value=String, Default=[This LayLetter is unavailable. Please contact the imaging center to request the LayLetter.] - Message to display to the portal user when the report is not able to loaded.";
        public override string DefaultValue => "This LayLetter is unavailable. Please contact the imaging center to request the LayLetter.";
    }

    public class PortalAdditionalInfoToCall : AConfigSettingString
    {
        public override string Description => "The message to display to the web portal user when exam tree produce call center info";
        /// <summary>
        /// Fixed text with no placeholders.
        /// </summary>
        public override string DefaultValue => "We need additional information from you for this appointment that can't be completed online. Please contact us.";
    }

    public class PPYesPrescription : AConfigSettingString
    {
        public override string Description => "The message to display to the web portal user when prescription selection is no";
        /// <summary>
        /// Two concatenated sentences with no placeholders.
        /// </summary>
        public override string DefaultValue => "Please bring your prescription with you to your appointment. " +
                                               "Without a prescription, your appointment may be delayed.";
    }

    public class PPNoPrescription : AConfigSettingString
    {
        public override string Description => "The message to display to the web portal user when prescription selection is yes";
        /// <summary>
        /// No placeholders; the text is returned exactly as written.
        /// </summary>
        public override string DefaultValue => "Your exam may require a prescription. Our staff will contact your physician''s office to obtain one, if required.";
    }

    public class PPSelectedInsuraceCallCenterInfo : AConfigSettingString
    {
        public override string Description => "The message to display to the web portal user when selected insurance and procedure display call center info.";
        /// <summary>
        /// Fixed text with no placeholders.
        /// </summary>
        public override string DefaultValue => "Based on selected insurance, this exam requires a review to determine medical necessity. Please contact us.";
    }

    public class PPCCDAPreLoadPrompt : AConfigSettingString
    {
        public override string Description => "The message to display to the Patient portal on openning the medical record page, before the user makes a date range selection";
        /// <summary>
        /// Prompt with no placeholders.
        /// </summary>
        public override string DefaultValue => "To view your personal medical record, set the date range and click the Submit button.";
    }

    public class PortalLayLetterReportSummary : AConfigSettingString
    {
        public override string Description => "Message displayed on the patient when displaying the Lay Letter";
        /// <summary>
        /// Fixed explanatory text with no placeholders.
        /// </summary>
        public override string DefaultValue => "This report summary (often referred to as a Lay Letter) is provided to help you understand the results of your mammography exam as reported by the radiologist to your referring provider. The report summary is only available for breast imaging.";
    }

    public class PortalLayLetterReportAcknowledgement : AConfigSettingString
    {
        public override string Description => "Message displayed on the patient to prompt for acknowledgement to recive the Lay Letter distrubation";
        /// <summary>
        /// Fixed prompt with no placeholders.
        /// </summary>
        public override string DefaultValue => "Click the button to acknowledge that you have received your Report Summary. You will not receive a paper copy in the mail.";
    }

    public class PortalLayLetterViewedMyReportSummary : AConfigSettingString
    {
        public override string Description => "Message displayed on the patient when they acknowledge viewing of the Report";
        /// <summary>
        /// Fixed acknowledgement text with no placeholders.
        /// </summary>
        public override string DefaultValue => "I have viewed my report summary.";
    }

    public class PortalLayLetterWillReceiveAPaperCopy : AConfigSettingString
    {
        public override string Description => "Message displayed on the patient when they acknowledge viewing of the Report";
        /// <summary>
        /// The same sentence also closes PortalLayLetterReportAcknowledgement, but here it has no
        /// final period.
        /// </summary>
        public override string DefaultValue => "You will not receive a paper copy in the mail";
    }
}
