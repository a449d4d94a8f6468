/*
 * Declares two methods that each return a DataTable.
 */
using System.Data;

namespace UILib.Interfaces
{
    public interface IInsuranceControl
    {
        DataTable GetVisitXPatientInsuranceTable();

        DataTable GetCarrierLookup();
    }
}
