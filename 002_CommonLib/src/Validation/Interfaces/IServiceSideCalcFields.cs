/*
 * Contract with a single UpdateCalcFields call for recomputing calculated fields.
 */
namespace CommonLib.Validation.Interfaces
{
    public interface IServiceSideCalcFields
    {
        void UpdateCalcFields();
    }
}
