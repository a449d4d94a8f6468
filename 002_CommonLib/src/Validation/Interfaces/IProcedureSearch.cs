/*
 * Contract returning a procedure DataRow looked up by procedure code.
 */
using System.Data;

namespace CommonLib.Validation.Interfaces
{

    public interface IProcedureSearch
    {
        DataRow GetProcedureByProcedureCode(string aProcedureCode);
    }
}
