/*
 * Contract returning a person DataRow looked up by integer person key.
 */
using System.Data;

namespace CommonLib.Validation.Interfaces
{
    public interface IPersonSearch
    {
        DataRow GetPersonByPersonKey(int aPersonKey);
    }
}
