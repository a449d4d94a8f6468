namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Value=Integer [1=free text only|2=OverbookReason lookup only|3=both free text and OverbookReason lookup], Default=[1] - Format for displaying the Overbook Reason.
    /// </summary>
    public class OverbookReasonFormat : AConfigSettingInt
    {
        /// <summary>
        /// Only values 1, 2 and 3 have a meaning; the Type hint below enforces that range.
        /// </summary>
        public override string Description { get { return "Value=Integer [1=free text only|2=OverbookReason lookup only|3=both free text and OverbookReason lookup], Default=[1] - Format for displaying the Overbook Reason."; } }
        public override int DefaultValue { get { return 1; } }
        /// <summary>
        /// Single quotes become double quotes, which gives the JSON {"minvalue":"1","maxvalue":"3"}
        /// for validation.
        /// </summary>
        public override string Type { get { return "int|{'minvalue':'1','maxvalue':'3'}".Replace("'",@""""); } }
    }
}
