using System;
using System.CodeDom.Compiler;
using System.Data;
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
        /// Compiles a small library of the tests' own, as the server would hold it.
        /// </summary>
        private static byte[] Compile(string aSource, params string[] aReferences)
        {
            string output = Path.Combine(Path.GetTempPath(), "uil2-" + Guid.NewGuid().ToString("N") + ".dll");
            var options = new CompilerParameters(aReferences) { OutputAssembly = output, GenerateInMemory = false };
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
            byte[] dll = Compile(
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

        [Fact(Skip = "Under Mono a new AppDomain takes the default domain's application base, which under the test host is the SDK's TestHostNetFramework folder, so UILib is not found there; in the program the default domain is the program's folder.")]
        public void AiArbitratorRunsInItsOwnDomainWithTheStoredConfiguration()
        {
            byte[] dll = Compile(
                "namespace AIArbitrator { public class AIArbitrator {" +
                " public string IsAutoAddSelectEnabled(string aEndpoint, System.Data.DataSet aConfig) {" +
                " return System.AppDomain.CurrentDomain.FriendlyName + \":\" + aConfig.Tables[\"GeneralConfig\"].Rows[0][\"auto_add_select\"]; } } }");
            var config = new DataSet("AIArbitratorConfig");
            var general = config.Tables.Add("GeneralConfig");
            general.Columns.Add("auto_add_select");
            general.Rows.Add("Y");
            ConfigFileHelper.UpdateSystemLevelConfigurationFile("AIArbitrator.dll", dll, "AIArbitrator-1.0.dll");
            ConfigFileHelper.UpdateSystemLevelConfigurationFile("AIArbitratorConfig", config);

            Assert.Equal("ArbitratorDomain:Y", AIArbitrationHelper.IsAutoAddSelectEnabled());
        }
    }
}
