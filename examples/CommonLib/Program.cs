using System;
using System.Data;
using System.Net;
using CommonLib;

namespace CommonLibExample
{
    /// <summary>
    /// A few CommonLib jobs from the command line: BMI, a retry decision, an IP range check,
    /// a PACS reply parsed into a table and a rule evaluated with Jint.
    /// </summary>
    static class Program
    {
        static void Main(string[] args)
        {
            string height = args.Length > 0 ? args[0] : "5ft 10in";
            string weight = args.Length > 1 ? args[1] : "150";
            Console.WriteLine("BMI for {0}, {1} lb: {2}", height, weight, BMIHelper.GetBMIString(height, weight));

            Console.WriteLine("Retry after a timeout: {0}", CommErrorHelper.IsRetryableException(new TimeoutException()));

            var clinicNetwork = new IPAddressRange(IPAddress.Parse("10.1.0.0"), IPAddress.Parse("10.1.255.255"));
            Console.WriteLine("10.1.4.20 is on the clinic network: {0}", clinicNetwork.IsInRange(IPAddress.Parse("10.1.4.20")));

            var reply = PACSHelper.InterpretPACSResponse("1.2.840.1\tCT\n1.2.840.2\tMR\n#RESULT: OK\n\n", "studies", "uid", "modality");
            Console.WriteLine("PACS reply {0}:", reply.Item1);
            foreach (DataRow row in reply.Item2.Tables["studies"].Rows)
            {
                Console.WriteLine("  {0} {1}", row["uid"], row["modality"]);
            }

            Console.WriteLine("Script rule 'age >= 18' for 42: {0}", JavascriptFuncHelper.EvalJScript("var age = 42; age >= 18"));
        }
    }
}
