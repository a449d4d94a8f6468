using WCFClient;

namespace CDSJobManagerConsoleClient
{
    class Program
    {
        static void Main(string[] args)
        {
			// With the switch, this writes DataStore.cs into src\, two folders up from the working directory,
			// and exits; otherwise Main does nothing.
			if ((args.Length > 0) && (args[0] == "GenCodeDataStore"))
			{
				string extraUsing = "using CDSJobManagerConsoleClient.CDSConsoleService;";
				DataStoreBase.GenerateCodeForPrimaryDataStore(@"..\..\src\DataStore.cs", "CDSJobManagerConsoleClient", "DataStore", typeof(CDSConsoleService.CDSServiceClient), extraUsing);
				return;
			}
		}
    }
}
