/*
 * Contract returning a carrier DataRow looked up by carrier code.
 */
using System.Data;

namespace CommonLib.Validation.Interfaces
{

    public interface ICarrierSearch
    {
        DataRow GetCarrierByCode(string aCarrierCode);
    }
}
