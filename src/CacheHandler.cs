using System;
using System.Data;
using System.Web.Caching;
using System.Web;

namespace Gateway.WebServiceToolkitVersion2
{
    /// <summary>
    /// Static class, takes care of caching and retrieval
    /// within ASP.NET cache
    /// </summary>
    public static class CacheHandler
    {
        /// <summary>
        /// Takes datatable of results and sets key based on the search guid.
        /// Results are kept for the configured cache duration (sliding).
        /// </summary>
        /// <param name="results">Datatable containing search results</param>
        /// <param name="searchGUID">Search guid that will be set as the key</param>
        public static void CacheResults(DataTable results, string searchGUID)
        {
            HttpContext context = HttpContext.Current;
            // Keyed by the search guid, the same string SearchHandler.PerformSearch stores as the
            // SessionID extended property. Expiry is sliding: each read restarts the CacheDuration
            // window. Inserting under an existing guid replaces the earlier table.
            context.Cache.Insert(searchGUID, results, null,
                Cache.NoAbsoluteExpiration, TimeSpan.FromMinutes(ToolKitConfiguration.CacheDuration));            
        }
        /// <summary>
        /// Takes a sessionID and returns the cached DataTable
        /// </summary>
        /// <param name="sessionID">SessionID searched on as key</param>
        /// <returns>DataTable containing the results from the search query</returns>
        public static DataTable RetrieveResultsFromCache(string sessionID)
        {
            // A missing key, a cached value that is not a DataTable, or no current HttpContext all
            // give null, so callers must check for null.
            try
            {
                HttpContext context = HttpContext.Current;
                return (DataTable)context.Cache[sessionID];
            }
            catch
            {
                return null;
            }
            
        }
    }
}
