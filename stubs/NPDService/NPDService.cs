// Stand-in for the NPD pricing web service (clsNPDService, a SOAP service that WSNPD's
// clsNPDServiceSoapClient calls). It answers GetExpectedAllowedAmount from a fee table
// (fees.csv beside the exe) and listens on 127.0.0.1 only.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.ServiceModel;
using WSNPD.NPDService;

namespace NPDService
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class NPDServiceStub : clsNPDServiceSoap
    {
        public const string DefaultAddress = "http://127.0.0.1:18012/NPDService/NPDService.asmx";

        readonly List<string[]> mFees = new List<string[]>();

        /// <summary>
        /// Columns: ClientID, INSCO, HospitalGrpNum, SiteCode, ChargeCPTCode, ChargeModifier1,
        /// EffectiveFrom, EffectiveTo (yyyy-MM-dd, inclusive), Amount.
        /// </summary>
        public NPDServiceStub(string aFeeFile)
        {
            foreach (string line in File.ReadAllLines(aFeeFile))
            {
                string[] cols = line.Split(',');
                if (cols.Length == 9 && cols[0] != "ClientID")
                {
                    mFees.Add(cols);
                }
            }
        }

        public GetExpectedAllowedAmountResponse GetExpectedAllowedAmount(GetExpectedAllowedAmountRequest request)
        {
            GetExpectedAllowedAmountRequestBody b = request.Body;
            string result = "-1";
            if (b.DOS.HasValue)
            {
                DateTime dos = b.DOS.Value.Date;
                foreach (string[] f in mFees)
                {
                    if (f[0] == b.ClientID && f[1] == b.INSCO && f[2] == b.HospitalGrpNum && f[3] == b.SiteCode
                        && f[4] == b.ChargeCPTCode && f[5] == b.ChargeModifier1
                        && dos >= DateTime.ParseExact(f[6], "yyyy-MM-dd", CultureInfo.InvariantCulture)
                        && dos <= DateTime.ParseExact(f[7], "yyyy-MM-dd", CultureInfo.InvariantCulture))
                    {
                        result = decimal.Parse(f[8], CultureInfo.InvariantCulture).ToString("0.00", CultureInfo.InvariantCulture);
                        break;
                    }
                }
            }
            Console.WriteLine("GetExpectedAllowedAmount " + b.ClientID + "/" + b.INSCO + "/" + b.HospitalGrpNum + "/" + b.SiteCode
                + " " + b.DOS + " " + b.ChargeCPTCode + "/" + b.ChargeModifier1 + " -> " + result);
            GetExpectedAllowedAmountResponse response = new GetExpectedAllowedAmountResponse();
            response.Body = new GetExpectedAllowedAmountResponseBody();
            response.Body.GetExpectedAllowedAmountResult = result;
            return response;
        }

        /// <summary>
        /// Opens the service on a basicHttp SOAP endpoint at the given address (127.0.0.1).
        /// </summary>
        public static ServiceHost Start(string aAddress, string aFeeFile)
        {
            ServiceHost host = new ServiceHost(new NPDServiceStub(aFeeFile));
            host.AddServiceEndpoint(typeof(clsNPDServiceSoap), new BasicHttpBinding(), aAddress);
            host.Open();
            return host;
        }

        /// <summary>
        /// NPDService.exe [address [fee file]]: serves until the process is stopped.
        /// </summary>
        static void Main(string[] args)
        {
            string address = args.Length > 0 ? args[0] : DefaultAddress;
            string feeFile = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "fees.csv");
            ServiceHost host = Start(address, feeFile);
            Console.WriteLine("NPD pricing stand-in listening on " + address);
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }
    }
}
