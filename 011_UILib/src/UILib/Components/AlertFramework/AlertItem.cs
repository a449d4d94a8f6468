/*
 * Holds one fired alert for display; items sort ascending by mDisplayOrder, and an item reports
 * itself smaller than any object that is not an AlertItem.
 */
using System;
using WCFClient.ServiceReference;

namespace UILib.Components.AlertFramework
{
    public class AlertItem : IComparable
    {
        public string mDisplayMessage;

        public string mAlertCode;

        public bool mAuditFlag;

        public int mDisplayOrder;

        public AlertConfiguration.l_alert_configurationRow mAlertRow { get; set; }

        public int CompareTo(object obj)
        {
            if (obj is AlertItem)
            {
                return mDisplayOrder.CompareTo(((AlertItem)obj).mDisplayOrder);
            }
            return -1;
        }
    }
}
