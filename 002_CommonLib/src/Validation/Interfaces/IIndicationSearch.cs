/*
 * Contract returning an indication DataRow looked up by its key string.
 */
using System.Data;

namespace CommonLib.Validation.Interfaces
{
    public interface IIndicationSearch
    {
        DataRow GetIndicationByKey(string aIndicationKey);
    }
}
