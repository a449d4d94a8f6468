using System;
using System.ServiceModel;
using CommonLib;
using CommonLib.Configuration;
using WCFClient;
using Xunit;

namespace MainApp.Tests
{
    /// <summary>
    /// The program's sign-in and configuration path against the RisServer stand-in, run in-process
    /// on the address the test app.config names.
    /// </summary>
    public class SignInTests : IDisposable
    {
        private readonly ServiceHost mHost = RisServer.Program.Start("net.tcp://127.0.0.1:18114/RisServer/StudyService");

        public void Dispose()
        {
            DataStore.ResetCredentials();
            mHost.Close();
        }

        [Fact]
        public void KnownUserSignsInAndTheSettingsAreLoaded()
        {
            Assert.False(Program.SignIn("nobody", "".ToSecureString()));

            Assert.True(Program.SignIn("jdoe", "secret".ToSecureString()));
            Program.LoadConfiguration();

            Assert.Equal(11, DataStoreBase.UserKey);
            Assert.True(Config.IsInitialized);
            Assert.Equal("http://127.0.0.1:18002/ReportServer", Config.ReportServerUrl.CurrentValue);
            Assert.True(ConfigParagraph.IsParagraphConfigInitialized);
        }
    }
}
