using System;
using System.CodeDom.Compiler;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.IO;
using System.IO.Compression;
using CommonLib.Configuration;
using Microsoft.CSharp;
using UILib.Helpers;
using Xunit;

namespace UILib.Tests
{
    /// <summary>
    /// The loaders that fetch libraries the server stores as configuration files: the CD import
    /// library (a zip) and the AI arbitrator (a dll run in its own application domain).
    /// </summary>
    [Collection("RisServer")]
    public class LoaderTests
    {
        public LoaderTests(RisServerFixture aServer)
        {
            var systemConfig = new DataTable();
            systemConfig.Columns.Add("system_config_code");
            systemConfig.Columns.Add("value");
            Config.Initialize(systemConfig);
        }

        /// <summary>
        /// Compiles a small library (or program) of the tests' own, as the server would hold it.
        /// </summary>
        private static byte[] Compile(bool aExe, string aSource, params string[] aReferences)
        {
            string output = Path.Combine(Path.GetTempPath(), "uil2-" + Guid.NewGuid().ToString("N") + (aExe ? ".exe" : ".dll"));
            var options = new CompilerParameters(aReferences) { OutputAssembly = output, GenerateInMemory = false, GenerateExecutable = aExe };
            options.ReferencedAssemblies.Add("System.dll");
            options.ReferencedAssemblies.Add("System.Data.dll");
            options.ReferencedAssemblies.Add("System.Xml.dll");
            CompilerResults results = new CSharpCodeProvider().CompileAssemblyFromSource(options, aSource);
            Assert.False(results.Errors.HasErrors, string.Join("\n", results.Output.Cast<string>()));
            byte[] bytes = File.ReadAllBytes(output);
            File.Delete(output);
            return bytes;
        }

        [Fact]
        public void CdImportClientIsLoadedFromTheZipTheServerHolds()
        {
            byte[] dll = Compile(false,
                "namespace CDImportLib { public class CDImportClient : ICDImportClient { readonly string mDrive;" +
                " public CDImportClient(string aDrive) { mDrive = aDrive; } public string GetVersion() { return \"2.1 reading \" + mDrive; } } }",
                typeof(CDImportLib.ICDImportClient).Assembly.Location);
            byte[] zip;
            using (var ms = new MemoryStream())
            {
                using (var archive = new ZipArchive(ms, ZipArchiveMode.Create, true))
                using (var entry = archive.CreateEntry("CDImportLib.dll").Open())
                {
                    entry.Write(dll, 0, dll.Length);
                }
                zip = ms.ToArray();
            }
            ConfigFileHelper.UpdateSystemLevelConfigurationFile("CDImportLib.zip", zip, "CDImportLib 2.1");

            // The library is unpacked under the user's application data, kept here in a folder of the test's own.
            string saved = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            string folder = Path.Combine(Path.GetTempPath(), "uil2-appdata-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", folder);
            try
            {
                CDImportLib.ICDImportClient client = CDImportLibFactory.GetInstance("E:");
                Assert.Equal("2.1 reading E:", client.GetVersion());
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", saved);
                // The factory joins its folder with backslashes, so on Linux its files sit beside
                // the test's folder under names that begin with the folder's.
                foreach (string leftover in Directory.GetFileSystemEntries(Path.GetTempPath(), Path.GetFileName(folder) + "*"))
                {
                    if (Directory.Exists(leftover)) Directory.Delete(leftover, true); else File.Delete(leftover);
                }
            }
        }

        [Fact]
        public void AiArbitratorRunsInItsOwnDomainWithTheStoredConfiguration()
        {
            byte[] dll = Compile(false,
                "namespace AIArbitrator { public class AIArbitrator {" +
                " public string IsAutoAddSelectEnabled(string aEndpoint, System.Data.DataSet aConfig) {" +
                " return System.AppDomain.CurrentDomain.FriendlyName + \":\" + aConfig.Tables[\"GeneralConfig\"].Rows[0][\"auto_add_select\"]; } } }");
            var config = new DataSet("AIArbitratorConfig");
            var general = config.Tables.Add("GeneralConfig");
            general.Columns.Add("auto_add_select");
            general.Rows.Add("Y");
            ConfigFileHelper.UpdateSystemLevelConfigurationFile("AIArbitrator.dll", dll, "AIArbitrator-1.0.dll");
            ConfigFileHelper.UpdateSystemLevelConfigurationFile("AIArbitratorConfig", config);

            // Under Mono a new domain takes the default domain's folder, which under the test host is
            // not the test's own, so UILib would not be found there; the helper is asked from a
            // program in the test's folder, as it is in the real program.
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "uil2-arbitration.exe");
            File.WriteAllBytes(exe, Compile(true,
                "class Ask { static void Main() { var t = new System.Data.DataTable(); t.Columns.Add(\"system_config_code\"); t.Columns.Add(\"value\");" +
                " CommonLib.Configuration.Config.Initialize(t); System.Console.Write(UILib.Helpers.AIArbitrationHelper.IsAutoAddSelectEnabled()); } }",
                typeof(AIArbitrationHelper).Assembly.Location, typeof(Config).Assembly.Location));
            File.Copy(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile, exe + ".config", true);
            var start = new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process ask = Process.Start(start))
            {
                string answer = ask.StandardOutput.ReadToEnd();
                ask.WaitForExit();
                // The loader first prints how many milliseconds it took to load the library.
                Assert.Equal("ArbitratorDomain:Y", answer.Split('\n').Last());
            }
        }
    }
}
