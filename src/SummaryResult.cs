namespace Gateway.WebServiceToolkitVersion2
{
    /// <summary>
    /// Abstract base class for holding a single search result row from a data table.
    /// Will need to be overriden in each implementation
    /// </summary>
    public abstract class SummaryResult    
    {}
}
