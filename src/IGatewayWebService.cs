namespace Gateway.WebServiceToolkitVersion2
{ 
     /// <summary>
    /// Interface class that enables webservice toolkit to be implemented
    /// </summary>
    public interface IGatewayWebService
    {
        /// <summary>
        /// This is called by the gateway if getting single record results from your site.
        /// </summary>
        /// <param name="uid">The uid of the single record to return</param>
        /// <param name="resourceID">The assigned resource id for your transaction</param>
        /// <returns>This method should return an xml document containing an appropriate result.</returns>
        string GetFullSingle(string uid, int resourceID);
        /// <summary>
        /// This is called by the gateway to submit a valid request, the method should perform the resulting search and return
        /// an appropriately formatted result (see documentation) as an xml string.
        /// </summary>
        /// <param name="sessionID">Current searchID linking the two requests together (first search request then returns the appropriate search results)</param>
        /// <param name="usertype">0 for search results (direct from user) 1 for application pages.</param>
        /// <param name="searchString">The actual search string from the gateway</param>
        /// <param name="firstRecord">The first record that the gateway wishes to retrieve</param>
        /// <param name="lastRecord">The last record that the gateway wishes to retrieve</param>
        /// <param name="resourceID">The assigned resource id for your transaction</param>
        /// <returns>This method should return an xml document containing an appropriate result.</returns>
        string GetSummaryResults(string sessionID, int usertype, string searchString, int firstRecord, int lastRecord, int resourceID);
        /// <summary>
        /// This is called by the gateway when looking to populate its local data file of options, this should not be needed
        /// as a development requirement of the project.
        /// </summary>
        /// <param name="sessionID">Session id linking requests</param>
        /// <param name="userType">0 for search results (direct from user) 1 for application pages.</param>
        /// <param name="searchString">This can be anything from the gateway</param>
        /// <param name="numberOfRecords">The number of records to bring back</param>
        /// <param name="resourceID">The assigned resource id for your transaction</param>
        string GetTopRecords(string sessionID, int userType, string searchString, int numberOfRecords, int resourceID);
        /// <summary>
        /// Reserved for future services which will return a non-gateway xsl page.
        /// </summary>
        int GetWebServiceResourceID();
        /// <summary>
        /// This is called by the gateway to return a valid xsl stylesheet - (or template to you and me) for the summary search results
        /// </summary>
        /// <returns>Xsl stylesheet to be applied to summary search results</returns>
        string GetSummaryResultsXSLT();
        /// <summary>
        /// This is called by the gateway to return a valid xsl stylesheet - (or template to you and me) for the application search pages
        /// </summary>
        /// <returns>Xsl stylesheet to be applied to application search pages</returns>
        string GetApplicationResultsXSLT();
        /// <summary>
        /// This is called by the gateway to return a valid xsl stylesheet - (or template to you and me) for the single page results
        /// </summary>
        /// <returns>Xsl stylesheet to be applied to single results pages</returns>
        string GetSingleRecordXSLT();
    }
}
