/*
 * Contract pairing a settable default Value with a read-only Token.
 */
namespace CommonLib.Validation.DefaultValues
{
    public interface IDefaultProvider
    {
        string Value { get; set; }
        string Token { get; }
    }
}
