/*
 * Gives alert configuration rows IDataErrorInfo validation by passing the checks to static events
 * that other code subscribes to. Error asks ErrorCheck, and the column indexer sends
 * alert_parameters to Error and flags a blank description when IsDescriptionRequiredCheck says the
 * row needs one. With no subscriber, each answer is an empty string, meaning no error.
 */
using System.ComponentModel;

namespace WCFClient.ServiceReference
{
    public partial class AlertConfiguration
    {
        public delegate string ErrorCheckHandler(l_alert_configurationRow aDataRow);
        public delegate bool IsDescriptionRequiredCheckHandler(l_alert_configurationRow aDataRow);

        /// <summary>
        /// Asked for a row's error: the alert framework validates the row's parameters.
        /// </summary>
        public static event ErrorCheckHandler ErrorCheck;

        /// <summary>
        /// Asked whether a row's alert takes a description of its own.
        /// </summary>
        public static event IsDescriptionRequiredCheckHandler IsDescriptionRequiredCheck;

        public partial class l_alert_configurationRow : IDataErrorInfo
        {
            public string Error
            {
                get
                {
                    // The event is copied to a local so the null test and the call use the same
                    // handler.
                    ErrorCheckHandler wCheck = ErrorCheck;
                    return wCheck == null ? "" : wCheck(this);
                }
            }

            public string this[string aColumnName]
            {
                get
                {
                    if (aColumnName == "alert_parameters")
                    {
                        // The row-level error is reported on the parameters column.
                        return Error;
                    }
                    IsDescriptionRequiredCheckHandler wRequired = IsDescriptionRequiredCheck;
                    // A description of only spaces counts as missing, since "  " trims to length
                    // 0.
                    if (aColumnName == "description" && wRequired != null && wRequired(this) && (IsdescriptionNull() || description.Trim().Length == 0))
                    {
                        return "A description is required";
                    }
                    return "";
                }
            }
        }
    }
}
