using CommonLib;
using CommonLib.Configuration;
using WCFClient;
using Xunit;

namespace MainApp.Tests
{
    /// <summary>
    /// The program's sign-in and configuration path against the RisServer stand-in that the
    /// collection's fixture (MainAppFixture) runs in-process on the address the test app.config names.
    /// </summary>
    [Collection("MainApp")]
    public class SignInTests
    {
        [Fact]
        public void KnownUserSignsInAndTheSettingsAreLoaded()
        {
            try
            {
                Assert.False(Program.SignIn("nobody", "".ToSecureString()));

                Assert.True(Program.SignIn("jdoe", "secret".ToSecureString()));
                Program.LoadConfiguration();

                Assert.Equal(11, DataStoreBase.UserKey);
                Assert.True(Config.IsInitialized);
                Assert.Equal("http://127.0.0.1:18002/ReportServer", Config.ReportServerUrl.CurrentValue);
                Assert.True(ConfigParagraph.IsParagraphConfigInitialized);
            }
            finally
            {
                Program.SignIn("jdoe", "".ToSecureString());
            }
        }
    }
}
