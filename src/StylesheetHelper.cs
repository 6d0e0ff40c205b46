using System;
using System.IO;
using System.Web;

namespace Gateway.WebServiceToolkitVersion2
{
    /// <summary>
    /// Static class that returns string contents of xsl templates based on version passed in.
    /// </summary>
    public static class StylesheetHelper
    {
        /// <summary>
        /// Takes a file path and returns the contents (as a string)
        /// </summary>
        public static string GetStyleSheet(string filepath)
        {
            // filepath is a virtual path mapped through the current request. Any failure, such as
            // a missing file or no HttpContext, returns null rather than throwing.
            string stylesheet = string.Empty;
            try
            {
                using (StreamReader rd = File.OpenText(HttpContext.Current.Server.MapPath(filepath)))
                {
                    stylesheet = rd.ReadToEnd();
                }
                return stylesheet;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Takes a style sheet version and returns its actual contents. In case of
        /// error returns null.
        /// </summary>
        /// <param name="version">Specifies the version of stylesheet required.</param>
        public static string GetStylesheetContents(StyleSheetVersion version)
        {
            // The empty string survives only for a value outside the three cases. A read failure
            // gives null instead.
            string styleSheetContents = string.Empty;
            switch(version)
            {
                case StyleSheetVersion.SingleResult:
                    {
                        styleSheetContents = GetStyleSheet(ToolKitConfiguration.SingleResultPath);
                        break;
                    }
                case StyleSheetVersion.SummaryResult:                    
                {
                    styleSheetContents = GetStyleSheet(ToolKitConfiguration.SummaryResultPath);
                    break;    
                }
                case StyleSheetVersion.ApplicationResult:                    
                {
                    styleSheetContents = GetStyleSheet(ToolKitConfiguration.ApplicationResultPath);
                    break;
                }
            }
            return styleSheetContents;
        }
        /// <summary>
        /// Deprecated, use GetStylesheetContents(StyleSheetVersion.SingleResult)
        /// </summary>        
        public static string GetSingleResultTemplate()
        {
            // Kept for existing callers. It behaves exactly like GetStylesheetContents, including
            // returning null on failure.
            return GetStylesheetContents(StyleSheetVersion.SingleResult);
        }
        /// <summary>
        /// Deprecated, use GetStylesheetContents(StyleSheetVersion.SummaryResult)
        /// </summary>        
        public static string GetSummaryResultsTemplate()
        {
            return GetStylesheetContents(StyleSheetVersion.SummaryResult);
        }
        /// <summary>
        /// Deprecated, use GetStylesheetContents(StyleSheetVersion.ApplicationResult)
        /// </summary>        
        public static string GetApplicationResultsTemplate()
        {
            return GetStylesheetContents(StyleSheetVersion.ApplicationResult);
        }
        /// <summary>
        /// Return the version number of a specified stylesheet
        /// </summary>
        public static int GetStylesheetVersion(StyleSheetVersion version)
        {
            // Each call reads configuration afresh. A missing or non-integer setting throws from
            // ToolKitConfiguration.
            switch(version)
            {
                case StyleSheetVersion.SingleResult:
                    return ToolKitConfiguration.SingleResultVersion;
                case StyleSheetVersion.SummaryResult:
                    return ToolKitConfiguration.SummaryResultsVersion;
                case StyleSheetVersion.ApplicationResult:
                    return ToolKitConfiguration.ApplicationResultsVersion;
                default:
                    // Reached only by an integer cast to StyleSheetVersion outside the three
                    // members.
                    throw new Exception("An error has occurred retieving stylesheet version");
            }

        }
        /// <summary>
        /// Returns the stylesheet filename of a specified stylesheet
        /// </summary>
        public static string GetStylesheetFilename(StyleSheetVersion version)
        {
            // Filename, path and version are independent appSettings keys, and nothing here checks
            // that they describe the same file.
            switch(version)
            {
                case StyleSheetVersion.SingleResult:
                    return ToolKitConfiguration.SingleResultFilename;
                case StyleSheetVersion.SummaryResult:
                    return ToolKitConfiguration.SummaryResultsFilename;
                case StyleSheetVersion.ApplicationResult:
                    return ToolKitConfiguration.ApplicationResultsFilename;
                default:
                    throw new Exception("An error has occurred retieving stylesheet filename");
            }
        }
        /// <summary>
        /// Returns the full stylesheet path of a specified stylesheet
        /// </summary>
        public static string GetStylesheetPath(StyleSheetVersion version)
        {
            switch (version)
            {
                case StyleSheetVersion.SingleResult:
                    return ToolKitConfiguration.SingleResultPath;
                case StyleSheetVersion.SummaryResult:
                    return ToolKitConfiguration.SummaryResultPath;
                case StyleSheetVersion.ApplicationResult:
                    return ToolKitConfiguration.ApplicationResultPath;
                default:
                    throw new Exception("An error has occurred retieving stylesheet filename");
            }
        }
    }
}
