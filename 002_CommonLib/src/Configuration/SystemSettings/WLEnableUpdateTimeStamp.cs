/*
 * Has RIS Services mark worklist rows as dirty whenever data that could appear on a worklist is
 * modified, when true.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class WLEnableUpdateTimeStamp : AConfigSettingBool
    {
        public override string Description
        {
            get
            {
                return "Value=Boolean, Default=[True] - When True, RIS Services will mark worklist rows as dirty when any data elements that could be on the WL are modified. Note that this setting is only evaluated when WLUseMaterializedPattern is True and there are no WL in WorklistPreferences with materialized_worklist_flag enabled." 
                        + " This setting was added to turn this feature off in case it caused a performance issue. Warning: Turning this off will impact client-side WL caching and RIS Support intervention will be required to rebuild client-side WL indexes.";
            }
        }

        /// <summary>
        /// Defaults to true. It is only evaluated when WLUseMaterializedPattern is true and no
        /// worklist preference has materialized_worklist_flag on; turning it off affects
        /// client-side worklist caching.
        /// </summary>
        public override bool DefaultValue
        {
            get { return true; }
        }
    }
}
