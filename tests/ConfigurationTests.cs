using System;
using System.Collections.Generic;
using System.Data.Common;
using Gateway.WebServiceToolkitVersion2;
using Xunit;

// One test at a time: a test run once crashed in Mono with this domain's test beside the served ones.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Gateway.WebServiceToolkitVersion2.Tests
{
    /// <summary>
    /// The settings, read from this project's App.config: it holds the ServiceData connection string and no appSettings.
    /// </summary>
    public class ConfigurationTests
    {
        /// <summary>
        /// Runs in a fresh application domain: once a test has made an HttpContext, Mono reads
        /// settings through ASP.NET's configuration, which does not see App.config. The domain ends
        /// with the test run rather than by AppDomain.Unload, which is fragile under Mono.
        /// </summary>
        [Fact]
        public void ConfiguredProvider_GivesItsCommandAndAdapter()
        {
            AppDomainSetup setup = new AppDomainSetup();
            setup.ApplicationBase = AppDomain.CurrentDomain.BaseDirectory;
            setup.ConfigurationFile = typeof(ConfigurationTests).Assembly.Location + ".config";
            AppDomain domain = AppDomain.CreateDomain("Configuration", null, setup);
            domain.DoCallBack(ReadProvider);
            Assert.Equal("Data Source=unused.db Mono.Data.Sqlite.SqliteCommand Mono.Data.Sqlite.SqliteDataAdapter",
                domain.GetData("Provider"));
        }

        private static void ReadProvider()
        {
            DbCommand command = GenericDataAccess.GetDbCommand();
            AppDomain.CurrentDomain.SetData("Provider", command.Connection.ConnectionString + " " +
                command.GetType().FullName + " " + GenericDataAccess.GetDbAdapter().GetType().FullName);
        }

        [Fact]
        public void MissingKey_ThrowsTheMessageThatNamesIt()
        {
            Dictionary<string, Func<object>> settings = new Dictionary<string, Func<object>>
            {
                { "CacheDuration", () => ToolKitConfiguration.CacheDuration },
                { "SourceSiteName", () => ToolKitConfiguration.SiteName },
                { "ResourceID", () => ToolKitConfiguration.ResourceID },
                { "SingleResult", () => ToolKitConfiguration.SingleResultFilename },
                { "SummaryResult", () => ToolKitConfiguration.SummaryResultsFilename },
                { "ApplicationResult", () => ToolKitConfiguration.ApplicationResultsFilename },
                { "SingleResultVersion", () => ToolKitConfiguration.SingleResultVersion },
                { "SummaryResultVersion", () => ToolKitConfiguration.SummaryResultsVersion },
                { "ApplicationResultVersion", () => ToolKitConfiguration.ApplicationResultsVersion },
                { "SingleResultPath", () => ToolKitConfiguration.SingleResultPath },
                { "SummaryResultPath", () => ToolKitConfiguration.SummaryResultPath },
                { "ApplicationResultPath", () => ToolKitConfiguration.ApplicationResultPath },
                { "ThesaurusPath", () => ToolKitConfiguration.ThesaurusPath },
            };
            foreach (KeyValuePair<string, Func<object>> setting in settings)
            {
                Exception thrown = Assert.Throws<Exception>(setting.Value);
                Assert.Contains(" " + setting.Key + " ", thrown.Message);
            }
        }
    }
}
