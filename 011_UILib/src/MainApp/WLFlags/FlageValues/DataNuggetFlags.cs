namespace MainApp.WLFlags.FlageValues
{
    /// <summary>
    /// The flag list of the data nuggets. No nugget flag is named anywhere, so it adds none to the
    /// flags of its base, and InitFlags is the base's.
    /// </summary>
    public class DataNuggetFlags : FlagValuesBase
    {
    }
}
