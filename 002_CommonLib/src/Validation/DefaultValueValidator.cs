/*
 * Accepts any input, inheriting the no-op check from AllowAnyInputValidator.
 */
namespace CommonLib.Validation
{
    public class DefaultValueValidator : AllowAnyInputValidator
    {
        public DefaultValueValidator()
        {
        }            
    }
}
