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
            foreach (string wLine in File.ReadAllLines(aFeeFile))
            {
                string[] wCols = wLine.Split(',');
                if (wCols.Length == 9 && wCols[0] != "ClientID")
                {
                    mFees.Add(wCols);
                }
            }
        }

        public GetExpectedAllowedAmountResponse GetExpectedAllowedAmount(GetExpectedAllowedAmountRequest aRequest)
        {
            GetExpectedAllowedAmountRequestBody wBody = aRequest.Body;
            string wResult = "-1";
            if (wBody.DOS.HasValue)
            {
                DateTime wDos = wBody.DOS.Value.Date;
                foreach (string[] wFee in mFees)
                {
                    if (wFee[0] == wBody.ClientID && wFee[1] == wBody.INSCO && wFee[2] == wBody.HospitalGrpNum && wFee[3] == wBody.SiteCode
                        && wFee[4] == wBody.ChargeCPTCode && wFee[5] == wBody.ChargeModifier1
                        && wDos >= DateTime.ParseExact(wFee[6], "yyyy-MM-dd", CultureInfo.InvariantCulture)
                        && wDos <= DateTime.ParseExact(wFee[7], "yyyy-MM-dd", CultureInfo.InvariantCulture))
                    {
                        wResult = decimal.Parse(wFee[8], CultureInfo.InvariantCulture).ToString("0.00", CultureInfo.InvariantCulture);
                        break;
                    }
                }
            }
            Console.WriteLine("GetExpectedAllowedAmount " + wBody.ClientID + "/" + wBody.INSCO + "/" + wBody.HospitalGrpNum + "/" + wBody.SiteCode
                + " " + wBody.DOS + " " + wBody.ChargeCPTCode + "/" + wBody.ChargeModifier1 + " -> " + wResult);
            GetExpectedAllowedAmountResponse wResponse = new GetExpectedAllowedAmountResponse();
            wResponse.Body = new GetExpectedAllowedAmountResponseBody();
            wResponse.Body.GetExpectedAllowedAmountResult = wResult;
            return wResponse;
        }

        /// <summary>
        /// Opens the service on a basicHttp SOAP endpoint at the given address (127.0.0.1).
        /// </summary>
        public static ServiceHost Start(string aAddress, string aFeeFile)
        {
            ServiceHost wHost = new ServiceHost(new NPDServiceStub(aFeeFile));
            wHost.AddServiceEndpoint(typeof(clsNPDServiceSoap), new BasicHttpBinding(), aAddress);
            wHost.Open();
            return wHost;
        }

        /// <summary>
        /// NPDService.exe [address [fee file]]: serves until the process is stopped.
        /// </summary>
        static void Main(string[] args)
        {
            string wAddress = args.Length > 0 ? args[0] : DefaultAddress;
            string wFeeFile = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "fees.csv");
            ServiceHost wHost = Start(wAddress, wFeeFile);
            Console.WriteLine("NPD pricing stand-in listening on " + wAddress);
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }
    }
}
