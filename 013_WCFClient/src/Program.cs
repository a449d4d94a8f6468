namespace WCFClient
{
    class Program
    {
        static void Main(string[] args)
        {
            // With the switch, this writes DataStore.cs into src\, two folders up from the working directory,
            // and exits; otherwise Main does nothing.
            if ((args.Length > 0) && (args[0] == "GenCodeDataStore"))
            {
                string extraUsing = "using WCFClient.ServiceReference;";
                DataStoreBase.GenerateCodeForPrimaryDataStore(@"..\..\src\DataStore.cs", "WCFClient", "DataStore", typeof(ServiceReference.StudyServiceClient), extraUsing);
                return;
            }
        }
    }
}
