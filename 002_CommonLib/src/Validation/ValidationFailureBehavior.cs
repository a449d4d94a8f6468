/*
 * Enum of outcomes for failed validation. PreventSave is 0 and therefore the default.
 */
namespace CommonLib.Validation
{
    public enum ValidationFailureBehavior
    {
        PreventSave,
        Warning,
        BillingException
    }
}
