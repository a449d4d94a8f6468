/*
 * Contract returning a modality DataRow looked up by modality code.
 */
using System.Data;

namespace CommonLib.Validation.Interfaces
{
    public interface IModalitySearch
    {
        DataRow GetModalityByModalityCode(string aModalityCode);
    }
}
