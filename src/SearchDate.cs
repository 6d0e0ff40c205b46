namespace Gateway.WebServiceToolkitVersion2
{
    /// <summary>
    /// Represents a date type
    /// </summary>
    public enum SearchDate
    {
        /// <summary>
        /// None is the default value, used when the adbc attribute is missing or not exactly ad or
        /// bc.
        /// </summary>
        None,
        BC,
        AD
    }
}
