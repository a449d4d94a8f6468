using System;
using System.Linq;
using WCFClient;
using WCFClient.ServiceReference;

namespace WCFClientExample
{
    /// <summary>
    /// Reads through the data layer from the running application server (start stubs/RisServer
    /// first): the modality lookup, a fee and a study with its order and patient.
    /// </summary>
    static class Program
    {
        static void Main(string[] args)
        {
            Modality wModalities = DataStoreBase.GetLookupDataSet<Modality>();
            foreach (Modality.l_modalityRow wRow in wModalities.l_modality)
            {
                Console.WriteLine("{0,-5} {1,-20} site {2}", wRow.modality_code, wRow.description, wRow.site_code);
            }

            DateTime wDOS = args.Length > 0 ? DateTime.Parse(args[0]) : DateTime.Today;
            Console.WriteLine("Fee for 70551 at MAIN, carrier 2056BC on {0:d}: {1}", wDOS, DataStore.GetFeeValue("MAIN", "2056BC", "70551", "0", wDOS) ?? "none");

            StudyContainer wStudy = DataStore.GetStudyDataByKey(ActionTypesMainAction.view, FillBy.StudyKey, "501", new string[0], false, Environment.MachineName);
            Console.WriteLine("Study {0} ({1}) of order {2} for {3}, {4}", wStudy.study.PrimaryRow.accession_number, wStudy.study.PrimaryRow.procedure_code,
                wStudy.order.c_order[0].order_key, wStudy.patient.c_patient[0].last_name, wStudy.patient.c_patient[0].first_name);
        }
    }
}
