using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml.Xsl;
using System.Web;

namespace Gateway.WebServiceToolkitVersion2
{
    /// <summary>
    /// Base ResultsCollection Class. Used to hold all the results from a specified search as well
    /// as maintaining a reference to the cache
    /// </summary>
    public abstract class ResultsCollection : IXmlSerializable
    {
        private int _firstRecord;
        private int _lastRecord;
        private int _totalRecords;
        /// <summary>
        /// Version of the stylesheet that needs to be applied to the search results.
        /// It is to be passed in from the class that implements this 
        /// </summary>
        protected StyleSheetVersion _stylesheetType = StyleSheetVersion.SummaryResult;
        private string _sessionID = string.Empty;
        
        /// <summary>
        /// Takes a list of SearchResults
        /// </summary>
        protected List<SummaryResult> results;

        /// <summary>
        /// This constructor leaves results null, so AddResult and RecordCount throw until a derived
        /// class assigns the list.
        /// </summary>
        public ResultsCollection() { }
        /// <summary>
        /// Constructor builds collection and sets serialisation information.
        /// </summary>
        /// <param name="totalResultsMatchingSearch">The total number of records matching search parametrs (to enable paging)</param>
        /// <param name="firstRecord">The first record in the returned resultset</param>
        /// <param name="lastRecord">The last record in the returned resultset</param>
        /// <param name="sessionID">The sessionID to store in cache.</param>
        /// <param name="version">Stylesheet version matching class</param>
        public ResultsCollection(int totalResultsMatchingSearch,
            int firstRecord,
            int lastRecord,
            string sessionID,
            StyleSheetVersion version)
        {
            // results is created only in this constructor. The paging values are stored as given,
            // without checks against the list.
            results = new List<SummaryResult>();
            _totalRecords = totalResultsMatchingSearch;
            _firstRecord = firstRecord;
            _lastRecord = lastRecord;
            _sessionID = sessionID;
            _stylesheetType = version;                             
        }

        /// <summary>
        /// Add derived type search results to the collection
        /// </summary>
        public void AddResult(SummaryResult resultToAdd)
        {
            results.Add(resultToAdd);
        }
        public abstract XmlSchema GetSchema();
        public abstract void ReadXml(XmlReader reader);
        public abstract void WriteXml(XmlWriter writer);
        protected int FirstRecord
        {
            get { return _firstRecord; }
        }
        protected int LastRecord
        {
            get { return _lastRecord; }
        }
        /// <summary>
        /// Returns the configured filename for _stylesheetType, not its contents or path.
        /// Configuration is read on every access.
        /// </summary>
        protected String Stylesheet
        {
            get { return StylesheetHelper.GetStylesheetFilename(_stylesheetType); }
        }
        /// <summary>
        /// RecordCount is how many results this page holds. TotalRecords is how many matched the
        /// whole search, for paging.
        /// </summary>
        protected int RecordCount
        {
            get { return results.Count; }
        }
        protected int TotalRecords
        {
            get { return _totalRecords; }
        }
        protected string SessionID
        {
            get { return _sessionID; }
        }

    }
}
