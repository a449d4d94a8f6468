/*
 * A per-user date setting holding when authorized-to-order was last reviewed; the default is
 * DateTime.MinValue, the earliest date .NET can represent.
 */
using System;
using System.Windows.Forms;

namespace CommonLib.Configuration.UserSettings
{
    public class AuthorizedToOrderReviewedDate : AConfigSettingDateTime
    {
        public override string Description
        {
            get
            {
                return "Determines the last date authorized to order was reviewed";
            }
        }

        public override DateTime DefaultValue
        {
            get
            {
                return DateTime.MinValue;
            }
        }
    }
}
