// Stand-in for the application server behind WCFClient.exe (the data layer's service): a
// self-hosted WCF service on 127.0.0.1 over data files shipped beside it.
//   mono RisServer.exe [address]
// The address defaults to the appSettings key RisServerAddress.
using System;
using System.Configuration;
using System.IO;
using System.ServiceModel;
using System.Threading;

namespace RisServer
{
    public class Program
    {
        public static void Main(string[] args)
        {
            string wAddress = args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["RisServerAddress"];
            ServiceHost wHost = Start(wAddress);
            Console.WriteLine("RisServer listening on " + wAddress);
            ManualResetEvent wStop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; wStop.Set(); };
            wStop.WaitOne();
            wHost.Close();
        }

        /// <summary>
        /// Opens the service at the address (net.tcp, no security) over the data beside this
        /// program.
        /// </summary>
        public static ServiceHost Start(string aAddress)
        {
            Uri wUri = new Uri(aAddress);
            if (wUri.Host != "127.0.0.1" && wUri.Host != "localhost")
            {
                throw new ArgumentException("RisServer listens on 127.0.0.1 only: " + aAddress);
            }
            // CodeBase, not Location: a shadow-copied assembly (as under a test runner) has no data
            // beside it.
            string wFolder = Path.GetDirectoryName(new Uri(typeof(Program).Assembly.CodeBase).LocalPath);
            StudyService wService = new StudyService(new RisData(wFolder));
            ServiceHost wHost = new ServiceHost(wService);
            NetTcpBinding wBinding = new NetTcpBinding(SecurityMode.None);
            wBinding.MaxReceivedMessageSize = int.MaxValue;
            wBinding.ReaderQuotas.MaxArrayLength = int.MaxValue;
            wBinding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
            wHost.AddServiceEndpoint(typeof(IStudyService), wBinding, wUri);
            wHost.Open();
            return wHost;
        }
    }
}
