using System;
using System.ServiceModel;
using Xunit;

namespace AudioLib.Tests
{
    /// <summary>
    /// Runs the RisServer stand-in in-process on the address the test app.config names; the
    /// audio controls and devices read the user's settings through it.
    /// </summary>
    public class RisServerFixture : IDisposable
    {
        public const string Address = "net.tcp://127.0.0.1:18118/RisServer/StudyService";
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
