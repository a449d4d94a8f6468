extern alias stub;
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.ServiceModel;
using System.Xml;
using CommonLib.Configuration;
using Xunit;

namespace CommonLib.Tests
{
    public class ReportServerTests
    {
        [Fact]
        public void GfeTemplateIsFetchedFromTheReportServer()
        {
            string reports = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Reports");
            ServiceHost host = stub::ReportServerStub.ReportingService.Start("http://127.0.0.1:18102/ReportServer/ReportService2010.asmx", reports);
            string file = Path.GetTempFileName();
            try
            {
                DataTable config = new DataTable();
                config.Columns.Add("system_config_code");
                config.Columns.Add("value");
                config.Rows.Add("ReportServerUrl", "http://127.0.0.1:18102/ReportServer");
                config.Rows.Add("ReportServerUserName", "rsuser");
                config.Rows.Add("ReportServerPassword", "secret");
                Config.Initialize(config);
                Config.Reload(config);

                // PrepareReport's fetch of the configured GoodFaithEstimateTemplate
                MethodInfo fetch = typeof(GFEGenerator).GetMethod("getReportFromServer", BindingFlags.NonPublic | BindingFlags.Static);
                Assert.True((bool)fetch.Invoke(null, new object[] { file, "Forms/Good Faith Estimate" }));

                XmlDocument served = new XmlDocument();
                served.Load(Path.Combine(reports, "Forms", "Good Faith Estimate.rdl"));
                XmlDocument written = new XmlDocument();
                written.Load(file);
                Assert.Equal(served.OuterXml, written.OuterXml);
            }
            finally
            {
                File.Delete(file);
                host.Close();
            }
        }
    }
}
