// Stand-in for the SSRS report server's SOAP endpoint (ReportService2010.asmx) that CommonLib's
// ReportServer.ReportingService2010SoapClient calls. It serves GetItemDefinition, the one operation
// the programs call (GFEGenerator fetches its report template), from the report definition files
// (.rdl) in the Reports folder beside the exe: the item "/Folder/Name" is Reports/Folder/Name.rdl.
// It listens on 127.0.0.1 only, at the address its app.config names.
using System;
using System.Configuration;
using System.IO;
using System.ServiceModel;
using ReportServer;

namespace ReportServerStub
{
    /// <summary>
    /// The served part of ReportingService2010Soap, on the same namespace, actions and messages.
    /// </summary>
    [ServiceContract(Namespace = ReportingService.Namespace, Name = "ReportingService2010Soap")]
    public interface IReportingService
    {
        [OperationContract(Action = ReportingService.Namespace + "/GetItemDefinition")]
        [XmlSerializerFormat(SupportFaults = true)]
        GetItemDefinitionResponse GetItemDefinition(GetItemDefinitionRequest aRequest);
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class ReportingService : IReportingService
    {
        public const string Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer";

        readonly string mReportsFolder;

        public ReportingService(string aReportsFolder)
        {
            mReportsFolder = Path.GetFullPath(aReportsFolder);
        }

        /// <summary>
        /// Returns the bytes of the definition file the item path names. An unknown item is a
        /// fault, as on the report server.
        /// </summary>
        public GetItemDefinitionResponse GetItemDefinition(GetItemDefinitionRequest aRequest)
        {
            string wItemPath = aRequest.ItemPath ?? "";
            string wFile = Path.GetFullPath(Path.Combine(mReportsFolder, wItemPath.TrimStart('/').Replace('/', Path.DirectorySeparatorChar) + ".rdl"));
            if (!wFile.StartsWith(mReportsFolder + Path.DirectorySeparatorChar) || !File.Exists(wFile))
            {
                Console.WriteLine("GetItemDefinition " + wItemPath + " -> not found");
                throw new FaultException("The item '" + wItemPath + "' cannot be found.");
            }
            GetItemDefinitionResponse wResponse = new GetItemDefinitionResponse();
            wResponse.Definition = File.ReadAllBytes(wFile);
            Console.WriteLine("GetItemDefinition " + wItemPath + " -> " + wResponse.Definition.Length + " bytes");
            return wResponse;
        }

        /// <summary>
        /// Opens the service on a basicHttp SOAP endpoint at the given address (127.0.0.1).
        /// </summary>
        public static ServiceHost Start(string aAddress, string aReportsFolder)
        {
            BasicHttpBinding wBinding = new BasicHttpBinding();
            wBinding.MaxReceivedMessageSize = 50000000;
            ServiceHost wHost = new ServiceHost(new ReportingService(aReportsFolder));
            wHost.AddServiceEndpoint(typeof(IReportingService), wBinding, aAddress);
            wHost.Open();
            return wHost;
        }

        /// <summary>
        /// ReportServer.exe: serves the address and reports folder from its app.config until the
        /// process is stopped.
        /// </summary>
        static void Main(string[] args)
        {
            string wAddress = ConfigurationManager.AppSettings["Address"];
            string wReportsFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["ReportsFolder"]);
            ServiceHost wHost = Start(wAddress, wReportsFolder);
            Console.WriteLine("Report server stand-in listening on " + wAddress + ", reports in " + wReportsFolder);
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }
    }
}
