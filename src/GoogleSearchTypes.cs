using System;

namespace Gateway.WebServiceToolkitVersion2
{
    /// <summary>
    /// Type of google style search (exact, all terms, any terms).
    /// </summary>
    public enum GoogleSearchTypes
    {
        /// <summary>
        /// Exact is the fallback MessageHandler uses for empty or unrecognised search_type values.
        /// </summary>
        Exact,
        All,
        Any
    }
}
