using System;
using System.ServiceModel;
using Xunit;

namespace WCFClient.Tests
{
    /// <summary>
    /// Runs the RisServer stand-in in-process on the address the test app.config names.
    /// </summary>
    public class RisServerFixture : IDisposable
    {
        public const string Address = "net.tcp://127.0.0.1:18113/RisServer/StudyService";
        private readonly ServiceHost mHost;

        public RisServerFixture()
        {
            mHost = RisServer.Program.Start(Address);
        }

        public void Dispose()
        {
            mHost.Close();
        }
    }

    [CollectionDefinition("RisServer")]
    public class RisServerCollection : ICollectionFixture<RisServerFixture>
    {
    }
}
