// Stand-in for the SignalR 2 (ASP.NET SignalR) server that hosts DBActionSignalRHub: serves the
// hub on the URL given (default http://127.0.0.1:18014/) until it is stopped.
using System;

namespace SignalRHub
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string wUrl = args.Length > 0 ? args[0] : "http://127.0.0.1:18014/";
            Hub.Start(wUrl, args.Length > 1 ? args[1] : null);
            Console.WriteLine("DBActionSignalRHub listening on " + wUrl);
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }
    }
}
