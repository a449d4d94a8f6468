/*
 * Tests DataStore, the console client's static front to the CDS service, against a service hosted
 * in-process with a jobs file; it also tests the generator that writes DataStore's wrapper
 * methods. The extern alias keeps the hosted service's CDSConsoleService namespace apart from the
 * client proxy namespace of the same name imported below. DataStore state is static, so the class
 * fixture's single host and credentials serve every test in the class.
 */
extern alias stub;
using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Text.RegularExpressions;
using CommonLib;
using CDSJobManagerConsoleClient;
using CDSJobManagerConsoleClient.CDSConsoleService;
using Xunit;

namespace CDSJobManagerConsoleClient.Tests
{
    /// <summary>
    /// Hosts the CDS console service stand-in at the address the test config's
    /// NetTcpBinding_ICDSService endpoint names, for the whole class.
    /// </summary>
    public class CDSServiceFixture : IDisposable
    {
        /// <summary>
        /// The field initializer starts the host before the constructor body runs, so the service
        /// is listening when the credentials are set.
        /// </summary>
        public readonly ServiceHost Host = stub::CDSConsoleService.CDSService.Start("net.tcp://127.0.0.1:18106/CDSService",
            Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "jobs.xml"));

        public CDSServiceFixture()
        {
            DataStore.SetCredentials("cdsuser", "secret".ToSecureString());
        }

        public void Dispose()
        {
            Host.Close();
        }
    }

    public class DataStoreTests : IClassFixture<CDSServiceFixture>
    {
        static CDSState AllItems()
        {
            // All seven flags true ask for every part of the state, including queue items and
            // bypassed jobs; the thread list comes back even with all flags false.
            return DataStore.GetStatus(true, true, true, true, true, true, true);
        }

        [Fact]
        public void StartedThreadIsReportedRunningUntilStopAll()
        {
            DataStore.StartDispatcher();
            Assert.True(DataStore.GetStatus(false, false, false, false, false, false, false).Threads.Single(t => t.Name == "Dispatcher").IsRunning);

            DataStore.StopAll();
            Assert.DoesNotContain(DataStore.GetStatus(false, false, false, false, false, false, false).Threads, t => t.IsRunning);
        }

        [Fact]
        public void BypassedJobsLeaveTheQueuesAndResetEmptiesThem()
        {
            // Forcing a poll fills the queues, so job 1001 is in Dictated before the bypass.
            DataStore.ForcePoll(true);
            Assert.Contains("1001", AllItems().Queues.Single(q => q.Name == "Dictated").Items);

            DataStore.BypassCDSForJobs(false, new[] { "1001", "1003" });
            CDSState state = AllItems();
            // Bypassed jobs are listed in the order given and removed from every queue, not just
            // Dictated.
            Assert.Equal(new[] { "1001", "1003" }, state.BypassedJobs);
            Assert.DoesNotContain(state.Queues.SelectMany(q => q.Items), j => j == "1001" || j == "1003");

            DataStore.ResetQueues();
            Assert.All(AllItems().Queues, q => Assert.Empty(q.Items));
        }

        [Fact]
        public void CredentialAssignerReassignsOnlyChangedCredentialsAndRejectsOtherClients()
        {
            DataStore.CDSServiceCredentialAssigner assigner = new DataStore.CDSServiceCredentialAssigner();
            using (CDSServiceClient client = new CDSServiceClient("NetTcpBinding_ICDSService"))
            {
                System.Net.NetworkCredential credential = new System.Net.NetworkCredential("cdsuser", "secret".ToSecureString());
                // Returns true when it sets credentials on the client and false when they match
                // those already set; a new password counts as a change.
                Assert.True(assigner.AssignCredentials(client, credential));
                Assert.False(assigner.AssignCredentials(client, new System.Net.NetworkCredential("cdsuser", "secret".ToSecureString())));
                Assert.True(assigner.AssignCredentials(client, new System.Net.NetworkCredential("cdsuser", "changed".ToSecureString())));
            }
            // A ChannelFactory, not being a CDSServiceClient, is refused with ArgumentException.
            Assert.Throws<ArgumentException>(() => assigner.AssignCredentials(new ChannelFactory<ICDSService>("NetTcpBinding_ICDSService"), new System.Net.NetworkCredential()));
        }
    }

    public class GenCodeDataStoreTests
    {
        /// <summary>
        /// The wrapper methods of a DataStore.cs: each public static signature with its body,
        /// comments and layout left out.
        /// </summary>
        static string[] WrapperMethods(string aFile)
        {
            string code = Regex.Replace(File.ReadAllText(aFile), @"//[^\n]*", "");
            code = Regex.Replace(code, @"\s+", " ");
            // After comments are stripped and whitespace collapsed, a wrapper matches as one line
            // such as public static bool X() { return (bool)Execute(...); }: a one-statement body
            // calling Execute, with optional return and cast.
            return Regex.Matches(code, @"public static [^{]*\{ (return )?(\([\w.]+\))?Execute\([^;]*; \}")
                .Cast<Match>().Select(m => m.Value).ToArray();
        }

        [Fact]
        public void GenCodeDataStoreWritesTheCommittedWrapperIntoSrc()
        {
            string root = Path.Combine(Path.GetTempPath(), "cds-gencode-" + Guid.NewGuid().ToString("N"));
            string workDir = Path.Combine(root, "bin", "Debug");
            Directory.CreateDirectory(workDir);
            Directory.CreateDirectory(Path.Combine(root, "src"));
            string oldDir = Environment.CurrentDirectory;
            try
            {
                Environment.CurrentDirectory = workDir;
                // Runs the program's entry point with GenCodeDataStore. From bin/Debug the output
                // is expected at ../../src/DataStore.cs, which is why the temporary tree mirrors
                // that layout.
                typeof(DataStore).Assembly.EntryPoint.Invoke(null, new object[] { new[] { "GenCodeDataStore" } });
            }
            finally
            {
                // The current directory is process-wide, so it is restored even if generation
                // throws.
                Environment.CurrentDirectory = oldDir;
            }

            string[] committed = WrapperMethods(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Committed", "DataStore.cs"));
            // The committed copy holds 24 wrappers, and the generated file must yield the same
            // ones in the same order.
            Assert.Equal(24, committed.Length);
            Assert.Equal(committed, WrapperMethods(Path.Combine(root, "src", "DataStore.cs")));
            Directory.Delete(root, true);
        }
    }
}
