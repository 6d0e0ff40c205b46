using System.Collections.Generic;
using System.Web.UI.WebControls;

namespace Gateway.WebServiceToolkitVersion2
{
    /// <summary>
    /// This class represents all of the values that are available to be
    /// submitted as a webservice request.
    /// Implements the object necessary to perform all required searching.
    /// </summary>
    public class SearchMessage
    { 
        
        /// <summary>
        /// Every string field starts empty and both dates start as SearchDate.None, so an unparsed
        /// message has no null fields unless a setter assigns null.
        /// </summary>
        private string _searchGUID = string.Empty;
        /// <summary>
        /// Enum fields default to their first member: AllPeriods, None and Exact.
        /// </summary>
        private PeriodType _whenPeriod;
        private GatewayDate _whenYearFrom = new GatewayDate(SearchDate.None, string.Empty);
        private GatewayDate _whenYearTo = new GatewayDate(SearchDate.None, string.Empty);
        private string _what = string.Empty;
        /// <summary>
        /// The list is created once and never replaced.
        /// </summary>
        private List<ListItem> _whatThesaurusItems = new List<ListItem>();
        private string _whereCounty = string.Empty;
        private string _where = string.Empty;
        private string _whereDistrict = string.Empty;
        private string _whereParish = string.Empty;
        private string _whereGridRef = string.Empty;
        private string _whereOsGridRef = string.Empty;
        private string _whereLatitude = string.Empty;
        private string _whereLongitude = string.Empty;
        private string _whereRange = string.Empty;
        private string _googleStyleSearch = string.Empty;
        private RecordTypes _recordTypes;
        private GoogleSearchTypes _googleType;
        private string _whoSurname = string.Empty;
        /// <summary>
        /// Requests supply a session guid which is returned
        /// </summary>
        public string SearchGUID
        {
            get { return _searchGUID; }
            set { _searchGUID = value; }
        }
        /// <summary>
        /// Accepts a value from the PeriodType enum to 
        /// filter with (Tudor etc)
        /// </summary>
        public PeriodType WhenPeriod
        {
            get { return _whenPeriod; }
            set { _whenPeriod = value; }
        }
        /// <summary>
        /// Accepts the starting year option along with its associated
        /// type BC or AD as a GatewayDate 
        /// </summary>
        public GatewayDate WhenYearFrom
        {
            get { return _whenYearFrom; }
            set { _whenYearFrom = value; }
        }
        /// <summary>
        /// Accepts the ending year option along with its associated
        /// type BC or AD as a GatewayDate
        /// </summary>
        public GatewayDate WhenYearTo
        {
            get { return _whenYearTo; }
            set { _whenYearTo = value; }
        }
        /// <summary>
        /// Filters on free text what values. Value can be multiple comma delimited
        /// what terms
        /// </summary>
        public string What
        {
            get { return _what; }
            set { _what = value; }
        }
        /// <summary>
        /// Filters on multiple WHAT terms - thesaurus selected options!
        /// (an add only method, used to parse the search message(s).        
        /// </summary>
        public List<ListItem> WhatThesaurusItems
        {
            // There is only a getter, so the list itself cannot be swapped, but its contents can
            // still be changed through this property, as AddThesaurusItem does.
            get { return _whatThesaurusItems; }
        }
        /// <summary>
        /// Add whatThesaurusItem to the list
        /// </summary>
        public void AddThesaurusItem(ListItem item)
        {
            WhatThesaurusItems.Add(item);
        }
        /// <summary>
        /// Filters on county - accepts comma delimited
        /// list of county names - uses OR logic to filter locations!
        /// </summary>
        public string WhereCounty
        {
            // Values set by MessageHandler arrive trimmed, quote-doubled and HTML-encoded.
            // Splitting the comma-delimited names is left to the consumer.
            get{return _whereCounty;}
            set{_whereCounty = value;}
        }
        /// <summary>
        /// Accepts a string representing a location name as held in the 'where'
        /// section of the database.
        /// </summary>
        public string Where
        {
            get { return _where; }
            set { _where = value; }
        }
        /// <summary>
        /// Filters on district - accepts comma delimited
        /// list of district names - uses OR logic to filter districts!
        /// </summary>
        public string WhereDistrict
        {
            get { return _whereDistrict; }
            set { _whereDistrict = value; }
        }
        /// <summary>
        /// Filters on parish - accepts comma delimited
        /// list of parish names - uses OR logic to filter parishes!
        /// </summary>
        public string WhereParish
        {
            get { return _whereParish; }
            set { _whereParish = value; }
        }
        /// <summary>
        /// Filters on a specific gridref (12 digit or 10 digit)
        /// </summary>
        public string WhereGridRef
        {
            // Parsed values are upper-cased and no length or format check happens here.
            // SpatialHelper.SpiltTwelveDigitGridref accepts only 12 characters.
            get { return _whereGridRef; }
            set { _whereGridRef = value; }
        }
       
        /// <summary>
        /// Describes an area circle based on a centre point and given radius
        /// </summary>
        public string WhereOsGridRef
        {
            get { return _whereOsGridRef; }
            set { _whereOsGridRef = value; }
        }
        /// <summary>
        /// Sets latitude
        /// </summary>
        public string WhereLatitude
        {
            // Latitude, longitude and range stay strings. They are upper-cased and escaped like
            // other spatial fields, and converting them to numbers is left to the consumer.
            get { return _whereLatitude; }
            set { _whereLatitude = value; }
        }
        /// <summary>
        /// Sets longitude
        /// </summary>
        public string WhereLongitude
        {
            get { return _whereLongitude; }
            set { _whereLongitude = value; }
        }
        /// <summary>
        /// Sets range
        /// </summary>
        public string WhereRange
        {
            get { return _whereRange; }
            set { _whereRange = value; }
        }
        /// <summary>
        /// If the user has google style searching on for text fields
        /// this is set here.
        /// </summary>
        public string GoogleStyleSearch
        {
            // Unlike the other text fields, the parser stores this value only trimmed, without
            // quote doubling, encoding or upper-casing.
            get { return _googleStyleSearch; }
            set { _googleStyleSearch = value; }
        }
        /// <summary>
        /// The types of record wanted.
        /// </summary>
        public RecordTypes RecordTypes
        {
            get { return _recordTypes; }
            set { _recordTypes = value; }
        }
        /// <summary>
        /// If google style search is on this determines what type of google search (exact, any terms, all terms).
        /// </summary>
        public GoogleSearchTypes GoogleType
        {
            // Defaults to Exact, which is also what the parser uses for empty or unknown types.
            get { return _googleType; }
            set { _googleType = value; }
        }
        /// <summary>
        /// Filter on surname (WHO)
        /// </summary>
        public string WhoSurname
        {
            // The parser upper-cases the surname as well as doubling quotes and HTML-encoding it.
            get { return _whoSurname; }
            set { _whoSurname = value; }
        }
    }
}
