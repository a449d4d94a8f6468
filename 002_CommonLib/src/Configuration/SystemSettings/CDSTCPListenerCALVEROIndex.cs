namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Position of the CALVERO among the '|'-separated fields of a PACS request. The default is 0.
    /// </summary>
    public class CDSTCPListenerCALVEROIndex : AConfigSettingInt
    {
        public override string Description
        {
            get
            {
                return "Value=Integer, Default=Blank - Index of the CALVERO within the '|' delimited incoming requests sent from PACS.";
            }
        }

        public override int DefaultValue
        {
            get
            {
                return 0;
            }
        }
    }
}
