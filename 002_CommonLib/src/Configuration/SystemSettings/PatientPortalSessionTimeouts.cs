using System.Configuration;

namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
	/// # Minutes before a RIS user is prompted to refresh the lock on an appointment slot (5 minutes).
	/// </summary>
	public class SchedulingBookingLockTimeout : AConfigSettingInt
    {
        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public override string Description
        {
            get
            {
                // This value is in minutes, not seconds. The lock on the slot is lost if the user
                // does not refresh it in time.
                return "Value=Minutes as Integer, Default=[5] - Number of minutes before a RIS user is prompted to refresh their lock on an appointment slot before it will be lost.";
            }
        }

        /// <summary>
        /// Gets the default value.
        /// </summary>
        /// <value>
        /// The default value.
        /// </value>
        public override int DefaultValue
        {
            get
            {
                // RIS users get 5 minutes, which is longer than the 2-minute portal lock in
                // PortalSchedulingBookingLockTimeout.
                return 5;
            }
        }
    }

    /// <summary>
    /// # Minutes of inactivity before the lock on an active portal appointment booking session is released (2 minutes).
    /// </summary>
    public class PortalSchedulingBookingLockTimeout : AConfigSettingInt
    {
        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public override string Description
        {
            get
            {
                // This value is in minutes. It applies to portal users, not to RIS users.
                return "Value=Minutes as Integer, Default=[2] - Number of minutes before a Portal user is prompted to refresh their lock on an appointment slot before it will be lost.";
            }
        }

        /// <summary>
        /// Gets the default value.
        /// </summary>
        /// <value>
        /// The default value.
        /// </value>
        public override int DefaultValue
        {
            get
            {
                // A short lock of 2 minutes means an idle portal user cannot hold a slot for long.
                return 2;
            }
        }
    }

    /// <summary>
    /// # Minutes of inactivity before patient portal sessions time out (default value = 15 minutes)
    /// </summary>
    public class PortalInactiveTimeout : AConfigSettingInt
    {
        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public override string Description
        {
            get
            {
                // Updated in v2018.5.4 #27107
                return "Value=Minutes as Integer, Default=[15] - Default=15 (Value=Minutes as Integer) - Number of minutes before an inactive portal session is terminated. WARNING: Without user confirmation, the session will terminate without saving changes. Updated in v2018.5.4 #27107";
            }
        }

        /// <summary>
        /// Gets the default value.
        /// </summary>
        /// <value>
        /// The default value.
        /// </value>
        public override int DefaultValue
        {
            get
            {
                // This is 15 minutes of inactivity. Any unsaved changes are lost when the session
                // ends.
                return 15;
            }
        }
    }

    /// <summary>
    /// # of hours before PP sessions time out (default value = 12 hours)
    /// </summary>
    public class PortalSessionTimeout : AConfigSettingInt
    {
        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public override string Description
        {
            // This limit is in hours, unlike the inactivity timeout, which is in minutes. It caps
            // a session even while the session is active.
            get
            {
                // Updated in v2018.5.4 #27107
                return "Value=Hours as Integer, Default=[12] - Absolute maximum number of hours for an active portal session. WARNING: The user session will terminate without saving changes. Updated in v2018.5.4 #27107";
            }
        }

        /// <summary>
        /// Gets the default value.
        /// </summary>
        /// <value>
        /// The default value.
        /// </value>
        public override int DefaultValue
        {
            get
            {
                // 12 hours is 720 minutes, so the 15-minute inactivity limit normally ends an idle
                // session well before this cap does.
                return 12;
            }
        }

    }
}
