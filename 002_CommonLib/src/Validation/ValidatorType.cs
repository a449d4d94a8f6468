/*
 * Enum of validator kinds, numbered implicitly from NotNull = 0, so reordering the members changes
 * their integer values.
 */
namespace CommonLib.Validation
{
    public enum ValidatorType
    {
        NotNull,
        RangeValidator,
        DomainValidator,
        StringLengthValidator,
        RegexValidator,
        DateTimeRangeValidator,
        RelativeDateTimeValidator,
        AllowAnyInputValidator,
        DefaultValueValidator
    }
}
