namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Value=Integer [1=Imperial|2=Metric], Default=[1] - Format for displaying patient Height and Weight. Imperial (Height - ft in / Weight - lbs) and Metric (Height - cm / Weight - kg).
    /// </summary>
    public class HeightAndWeightFormat : AConfigSettingInt
    {
        /// <summary>
        /// 1 is imperial (ft in, lbs) and 2 is metric (cm, kg).
        /// </summary>
        public override string Description { get { return "Value=Integer [1=Imperial|2=Metric], Default=[1] - Format for displaying patient Height and Weight. Imperial (Height - ft in / Weight - lbs) and Metric (Height - cm / Weight - kg)."; } }
        public override int DefaultValue { get { return 1; } }
        /// <summary>
        /// Same quote replacement as other hints; it yields {"minvalue":"1","maxvalue":"2"}, so
        /// only 1 or 2 validates.
        /// </summary>
        public override string Type { get { return "int|{'minvalue':'1','maxvalue':'2'}".Replace("'",@""""); } }
    }
}
