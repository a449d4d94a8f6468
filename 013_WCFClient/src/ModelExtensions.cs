namespace WCFClient.ModelExtensions
{
    /// <summary>
    /// A security level as the data layer sees it; the UI's access manager answers for it.
    /// </summary>
    public class Level
    {
        public static readonly Level None = new Level("None");
        public static readonly Level Disabled = new Level("Disabled");
        public static readonly Level ReadOnly = new Level("ReadOnly");
        public static readonly Level AddOnly = new Level("AddOnly");
        public static readonly Level Full = new Level("Full");

        private readonly string mName;

        private Level(string aName)
        {
            mName = aName;
        }

        public override string ToString()
        {
            return mName;
        }

        /// <summary>
        /// The level of a name, by its first letter as the UI's levels are named; anything else
        /// is None.
        /// </summary>
        public static Level Parse(string aName)
        {
            switch (string.IsNullOrEmpty(aName) ? ' ' : char.ToUpperInvariant(aName[0]))
            {
                case 'R': return ReadOnly;
                case 'F': return Full;
                case 'D': return Disabled;
                case 'A': return AddOnly;
                default: return None;
            }
        }
    }

    public delegate void AccessLevelRequiredHandler(string aAccessString, out Level aLevel);

    /// <summary>
    /// Lets the data layer ask the UI's access manager for the signed-in user's level of an
    /// access string.
    /// </summary>
    public static class AccessManagerProxy
    {
        public static event AccessLevelRequiredHandler AccessLevelRequired;

        /// <summary>
        /// The level the access manager gives, Full when none is listening.
        /// </summary>
        public static Level GetAccessLevel(string aAccessString)
        {
            AccessLevelRequiredHandler wHandler = AccessLevelRequired;
            if (wHandler == null)
            {
                return Level.Full;
            }
            Level wLevel;
            wHandler(aAccessString, out wLevel);
            return wLevel;
        }
    }
}
