/*
 * Enum of match rules. Default is 0, which is the value of an unset field.
 */
namespace CommonLib.Validation
{
    public enum MatchTypeBehavior
    {
        Default,
        MustMatchAtLeastOne,
        MustMatchAll,
        NoOptionsSelected
    }
}
