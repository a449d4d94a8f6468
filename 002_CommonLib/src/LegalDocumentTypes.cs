/*
 * Maps short legal-document keys, such as "Terms", to the titles shown for them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CommonLib
{
    public static class LegalDocumentTypes
    {
        /// <summary>
        /// This is a public, mutable static dictionary that uses the default comparer, so lookups
        /// are case-sensitive. "terms" will not find "Terms".
        /// </summary>
        public static Dictionary<String, String> LegalDocumentTypesStrings = new Dictionary<String, string>()
        {
            {"Terms", "Terms and Conditions"}, {"Privacy", "Privacy Statement"}, {"HIPAA", "HIPAA Notification"}, {"PrivacyPractices","Notice of Privacy Practices"},
            {"PatientTerms", "Patient Portal Terms and Conditions"}, {"PatientPrivacy", "Patient Privacy Notes"}, {"PatientServiceAgreement", "Patient Service Agreement"}, {"PatientConsentAgreement", "Patient Consent Agreement"},
            {"ReferringTerms","Referring Terms and Conditions"}, {"ReferringPrivacy", "Referring Privacy Notes"}, {"UtilizationManagerTerms", "Utilization Manager Terms and Conditions"}, {"UtilizationManagerPrivacy", "Utilization Manager Privacy Notes"}
        };
    }
}
