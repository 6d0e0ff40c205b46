namespace Gateway.WebServiceToolkitVersion2
{
    /// <summary>
    /// Matches style sheet versions as defined in the web services config file
    /// </summary>
    public enum StyleSheetVersion
    {
        /// <summary>
        /// SingleResult is the zero value, although ResultsCollection defaults its field to
        /// SummaryResult.
        /// </summary>
        SingleResult,
        SummaryResult,
        ApplicationResult
    }
}
