/*
 * Chooses when users must open Manage Policies after a carrier is autoselected; the value is a
 * mode name held as a string, not a boolean.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class HistoricalCarrierSelectionRequiringManagePolicies : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=String [Always|LowerConfidenceOnly|Never], Default=[Always] - When [Always], the user must open Manage Policies when an autoselection is " +
                       "made. When [LowerConfidenceOnly], it must be opened if autoselection was not the most recent visit and/or the most recent visit was a Self Pay. " +
                       "When [Never], it need only be opened when carrier selection failed because insurance could not be verified. Added in v3.2021.12.20 #30915";
            }
        }

        /// <summary>
        /// Description lists only Always, LowerConfidenceOnly and Never; the default Always is the
        /// strictest, requiring Manage Policies after every autoselection.
        /// </summary>
        public override string DefaultValue
        {
            get { return "Always"; }
        }
    }
}
