/*
 * Defines a decimal setting with a zero default and overrides Type so that a value range is
 * published together with the type name.
 */
using CommonLib.Utility;
using System;
using System.ComponentModel;

namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Decimal setting type with min and max values.
    /// </summary>
    public class CDSQualityThreshold : AConfigSettingDecimal
    {
        public override string Description
        {
            get
            {
                return "Value=Integer, Default=[0] - The system quality threshold that is compared to a user's quality score to determine if recognition will or will not take place.";
            }
        }

        [NoDefault]
        public override decimal DefaultValue
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Single quotes avoid escaping inside the C# literal, and Replace then turns them into
        /// double quotes. The result is Decimal|{"minvalue":"0","maxvalue":"1"}: the type name, a
        /// pipe, and then a JSON object that holds both bounds as strings.
        /// </summary>
        public override string Type { get { return "Decimal|{'minvalue':'0','maxvalue':'1'}".Replace("'","\""); } }
    }
}
