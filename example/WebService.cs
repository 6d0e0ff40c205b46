using System;
using System.Data;
using System.Web.Services;

namespace Gateway.WebServiceToolkitVersion2.Example
{
    /// <summary>
    /// The example web service that the gateway calls over SOAP, built on the toolkit.
    /// </summary>
    public class WebService : System.Web.Services.WebService, IGatewayWebService
    {
        private readonly ExampleSearchHandler _searchHandler = new ExampleSearchHandler();

        /// <summary>
        /// Returns the record with the given uid, or an error document when there is none.
        /// </summary>
        [WebMethod]
        public string GetFullSingle(string uid, int resourceID)
        {
            DataTable record = _searchHandler.PerformSingleRecordSearch(uid).Tables[0];
            if (record.Rows.Count == 0)
            {
                return MessageHandler.GetErrorDocument("No record found with uid " + uid).OuterXml;
            }
            return MessageHandler.GetResultsXml(new ExampleSingleResult(record.Rows[0]), typeof(ExampleSingleResult));
        }
        /// <summary>
        /// Searches (or recalls the cached search) and returns the asked range of its results.
        /// </summary>
        [WebMethod]
        public string GetSummaryResults(string sessionID, int usertype, string searchString, int firstRecord, int lastRecord, int resourceID)
        {
            SearchMessage message = MessageHandler.ParseSearchString(searchString);
            if (message == null)
            {
                return MessageHandler.GetErrorDocument("The search request could not be read.").OuterXml;
            }
            DataTable results = CacheHandler.RetrieveResultsFromCache(message.SearchGUID);
            if (results == null)
            {
                results = _searchHandler.PerformSearch(message).Tables[0];
                CacheHandler.CacheResults(results, message.SearchGUID);
            }
            DataTable page;
            try
            {
                page = _searchHandler.LimitResults(results, ref firstRecord, ref lastRecord);
            }
            catch (ArgumentException e)
            {
                return MessageHandler.GetErrorDocument(e.Message).OuterXml;
            }
            StyleSheetVersion version = usertype == 1 ? StyleSheetVersion.ApplicationResult : StyleSheetVersion.SummaryResult;
            ExampleResultsCollection collection = new ExampleResultsCollection(results.Rows.Count, firstRecord, lastRecord,
                (string)results.ExtendedProperties["SessionID"], version);
            foreach (DataRow row in page.Rows)
            {
                collection.AddResult(new ExampleSummaryResult(row));
            }
            return MessageHandler.GetResultsXml(collection, typeof(ExampleResultsCollection));
        }
        /// <summary>
        /// Runs the same search and returns its first records.
        /// </summary>
        [WebMethod]
        public string GetTopRecords(string sessionID, int userType, string searchString, int numberOfRecords, int resourceID)
        {
            return GetSummaryResults(sessionID, userType, searchString, 0, numberOfRecords - 1, resourceID);
        }
        /// <summary>
        /// Returns the configured resource id.
        /// </summary>
        [WebMethod]
        public int GetWebServiceResourceID()
        {
            return int.Parse(ToolKitConfiguration.ResourceID);
        }
        /// <summary>
        /// Returns the summary results stylesheet.
        /// </summary>
        [WebMethod]
        public string GetSummaryResultsXSLT()
        {
            return StylesheetHelper.GetStylesheetContents(StyleSheetVersion.SummaryResult);
        }
        /// <summary>
        /// Returns the application results stylesheet.
        /// </summary>
        [WebMethod]
        public string GetApplicationResultsXSLT()
        {
            return StylesheetHelper.GetStylesheetContents(StyleSheetVersion.ApplicationResult);
        }
        /// <summary>
        /// Returns the single record stylesheet.
        /// </summary>
        [WebMethod]
        public string GetSingleRecordXSLT()
        {
            return StylesheetHelper.GetStylesheetContents(StyleSheetVersion.SingleResult);
        }
    }
}
