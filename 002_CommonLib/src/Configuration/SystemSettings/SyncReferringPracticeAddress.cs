namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Value=String, Default=[Null] - Fields that will sync between persons with the same referring practice. Updated in v2018.2
    /// </summary>
    public class SyncReferringPracticeAddress : AConfigSettingString
    {
        /// <summary>
        /// Lists the address fields that sync across persons sharing a referring practice.
        /// </summary>
        public override string Description { get { return "Value=String, Default=[Null] - Fields that will sync between persons with the same referring practice. Updated in v2018.2"; } }
        public override string DefaultValue { get { return ""; } }
        /// <summary>
        /// The ListOfAddressFieldsToSync hint is used to validate the entries.
        /// </summary>
        public override string Type { get { return "ListOfAddressFieldsToSync"; } }
    }
}
