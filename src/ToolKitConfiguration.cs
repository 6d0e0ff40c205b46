using System;
using System.Configuration;

namespace Gateway.WebServiceToolkitVersion2
{
    /// <summary>
    /// This class holds configuration settings for the webservice toolkit - see
    /// documentation on what to ensure is in web.config file when implementing
    /// </summary>
    public static class ToolKitConfiguration
    {
        /// <summary>
        /// The connection string for connecting to your service database is required.
        /// This is held in the connectionStrings section of the web config - see
        /// samples.
        /// </summary>
        public static string ConnectionString
        {
            // No setting is cached: every property access reads configuration again. A missing
            // ServiceData entry leaves conn null, and the resulting exception is replaced by this
            // message.
            get
            {
                try
                {
                    ConnectionStringSettings conn = ConfigurationManager.ConnectionStrings["ServiceData"];
                    return conn.ConnectionString;
                }
                catch
                {
                    throw new Exception("Config must have valid 'ServiceData' connection string set.");
                }

            }
        }
        /// <summary>
        /// Returns the DbProvider name to be used in connecting, this is set in the
        /// web config as part of the connection string in the .NET section
        /// </summary>
        public static string DbProviderName
        {
            get
            {
                try
                {
                    // Uses the same entry as ConnectionString. The name must be registered with
                    // DbProviderFactories for GenericDataAccess to build a factory.
                    ConnectionStringSettings conn = ConfigurationManager.ConnectionStrings["ServiceData"];
                    return conn.ProviderName;
                }
                catch
                {
                    throw new Exception("Config must have valid 'ServiceData' connection string provider name set.");
                }
            }
        }
        /// <summary>
        /// This will return the number of minutes to cache results
        /// </summary>
        public static double CacheDuration
        {
            get
            {
                try
                {
                    // Minutes, parsed with the current culture, and they may be fractional: 0.5
                    // gives a thirty-second sliding window. A missing key makes double.Parse
                    // throw, which is reported with this message.
                    double duration = double.Parse(ConfigurationManager.AppSettings["CacheDuration"]);
                    return duration;
                }
                catch
                {
                    throw new Exception("Config file must have CacheDuration element property set in appSettings section.");
                }
            }
        }
        /// <summary>
        /// This will return the valid sitename in app.settings
        /// </summary>
        public static string SiteName
        {
            get
            {

                try
                {
                    // A missing key makes ToString throw, which the catch reports with this
                    // message. An empty value is returned as is.
                    string siteName = ConfigurationManager.AppSettings["SourceSiteName"].ToString();
                    return siteName;
                }
                catch
                {
                    throw new Exception("Config file must have a SourceSiteName element set in app.settings");
                }

            }
        }
        // This needs to be set to the value assigned when your data was
        // submitted to the gateway. The webservice authenticates on resourceID along
        // with sessionID so you must be a registered site to use this.
        /// <summary>
        /// This will return the resourceID, set in the app.settings element ResourceID
        /// </summary>
        public static string ResourceID
        {
            get
            {
                try
                {
                    // Returned as a string, while IGatewayWebService methods receive resourceID as
                    // an int.
                    string resourceID = ConfigurationManager.AppSettings["ResourceID"].ToString();
                    return resourceID;
                }
                catch
                {
                    throw new Exception("Config file must have a ResourceID element set in app.settings");
                }
            }
        }
        /// <summary>
        /// This will return the filename of the stylesheet to print single results
        /// </summary>
        public static string SingleResultFilename
        {
            get
            {
                try
                {
                    string single = ConfigurationManager.AppSettings["SingleResult"].ToString();
                    return single;
                }
                catch
                {
                    throw new Exception("Config file must have a SingleResult element set in app.settings");
                }
            }
        }
        /// <summary>
        /// This will return the filename of the stylesheet to print multiple results
        /// </summary>
        public static string SummaryResultsFilename
        {
            get
            {
                try
                {
                    string summary = ConfigurationManager.AppSettings["SummaryResult"].ToString();
                    return summary;
                }
                catch
                {
                    throw new Exception("Config file must have a SummaryResult element set in app.settings");
                }
            }
        }
        /// <summary>
        /// This will return the filename of the stylesheet for printing application based search results pages
        /// </summary>
        public static string ApplicationResultsFilename
        {
            get
            {
                try
                {
                    string app = ConfigurationManager.AppSettings["ApplicationResult"].ToString();
                    return app;
                }
                catch
                {
                    throw new Exception("Config file must have a ApplicationResult element set in app.settings");
                }
            }
        }
        /// <summary>
        /// This will return the version no of the stylesheet for single results
        /// </summary>
        public static int SingleResultVersion
        {
            get
            {
                try
                {
                    // Must parse as an integer; an empty, missing or decimal value throws with
                    // this message.
                    return int.Parse(ConfigurationManager.AppSettings["SingleResultVersion"]);
                }
                catch
                {
                    throw new Exception("Config file must have a valid integer set in a SingleResultVersion element in app.settings");
                }
            }
        }
        /// <summary>
        /// This will return the version no of the stylesheet for multiple result views
        /// </summary>
        public static int SummaryResultsVersion
        {
            get
            {
                try
                {
                    return int.Parse(ConfigurationManager.AppSettings["SummaryResultVersion"]);
                }
                catch
                {
                    throw new Exception("Config file must have a valid integer set in a SummaryResultVersion element in app.settings");
                }
            }
        }

        /// <summary>
        /// This will return the version no of the stylesheet for application pages
        /// </summary>
        public static int ApplicationResultsVersion
        {
            get
            {
                try
                {
                    return int.Parse(ConfigurationManager.AppSettings["ApplicationResultVersion"]);
                }
                catch
                {
                    throw new Exception("Config file must have a valid integer set in a ApplicationResultVersion element in app.settings");
                }
            }
        }
        /// <summary>
        /// This will return the filepath to the stylesheet for printing single results
        /// </summary>
        public static string SingleResultPath
        {
            get
            {
                try
                {
                    // Path settings are virtual paths, mapped through Server.MapPath when
                    // StylesheetHelper reads the file.
                    string single = ConfigurationManager.AppSettings["SingleResultPath"].ToString();
                    return single;
                }
                catch
                {
                    throw new Exception("Config file must have a SingleResultPath element set in app.settings");
                }
            }
        }
        /// <summary>
        /// This will return the filepath to the stylesheet for printing multiple results
        /// </summary>
        public static string SummaryResultPath
        {
            get
            {
                try
                {
                    string summary = ConfigurationManager.AppSettings["SummaryResultPath"].ToString();
                    return summary;
                }
                catch
                {
                    throw new Exception("Config file must have a SummaryResultPath element set in app.settings");
                }
            }
        }
        /// <summary>
        /// This will return the filepath to the stylesheet for printing to application pages
        /// </summary>
        public static string ApplicationResultPath
        {
            get
            {
                try
                {
                    string app = ConfigurationManager.AppSettings["ApplicationResultPath"].ToString();
                    return app;
                }
                catch
                {
                    throw new Exception("Config file must have a ApplicationResultPath element set in app.settings");
                }
            }
        }
        /// <summary>
        /// This will return a filepath to a valid Thesaurus set for use in grabbing related terms.
        /// </summary>
        public static string ThesaurusPath
        {
            get
            {
                try
                {
                    // Mapped through Server.MapPath, and read only when the thesaurus is not
                    // already in the ASP.NET cache.
                    string thes = ConfigurationManager.AppSettings["ThesaurusPath"].ToString();
                    return thes;
                }
                catch
                {
                    throw new Exception("Please set ThesaurusPath element in web.config appsettings.");
                }
            }
        }
    }
}
