/*
 * Turns an XML search request into a SearchMessage and builds XML strings for responses.
 * ParseSearchString loads the request and reads each field through small helpers that return an
 * empty string or null when a node or attribute is missing. Other helpers then map those strings
 * to enum values. Any exception that escapes the main block makes the whole parse return null.
 * GetResultsXml and GetErrorDocument build outgoing XML and do not depend on the parsing code.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Web;
using System.IO;

namespace Gateway.WebServiceToolkitVersion2
{
    /// <summary>
    /// This class is used to interpret messages for both requests and responses.
    /// </summary>
    public class MessageHandler
    {
        /// <summary>
        /// Takes a string representing a valid search message and parses into a searchMessage.
        /// Returns null if the message cannot be parsed.
        /// </summary>
        /// <param name="strXmlMessage">String containing a valid search message</param>
        /// <returns>SearchMessage object representing the search values within the search message</returns>
        public static SearchMessage ParseSearchString(string strXmlMessage)
        {
            // The message is built before the try block but is only returned if every step
            // succeeds, so callers never receive a partly filled message.
            SearchMessage messageToReturn = new SearchMessage();
            try
            {
                XmlDocument searchDoc = new XmlDocument();
                // With no resolver set, the parser fetches no external DTDs or entities while it
                // loads the request.
                searchDoc.XmlResolver = null;
                // Malformed XML makes LoadXml throw, which the outer catch turns into a null
                // result.
                searchDoc.LoadXml(strXmlMessage);                
                // The GUID is stored exactly as sent. If the query element or its query_uid
                // attribute is missing, it becomes an empty string.
                messageToReturn.SearchGUID = GetSearchElementAttribute(
                    searchDoc,
                    "/request/query",
                    "query_uid");
                // Each location field has its single quotes doubled and is then HTML encoded.
                // These four fields keep their case, while the spatial, what and surname fields
                // below are upper-cased first. A missing node gives an empty string, so Replace
                // and HtmlEncode never see null.
                messageToReturn.WhereCounty = HttpContext.Current.Server.HtmlEncode(
                    GetSearchFieldContents(searchDoc, "/request/query/where/county")
                    .Replace("'", "''"));
                messageToReturn.WhereDistrict = HttpContext.Current.Server.HtmlEncode(
                    GetSearchFieldContents(searchDoc, "/request/query/where/district")
                    .Replace("'", "''"));
                messageToReturn.WhereParish = HttpContext.Current.Server.HtmlEncode(
                    GetSearchFieldContents(searchDoc, "/request/query/where/parish")
                    .Replace("'", "''"));
                messageToReturn.Where = HttpContext.Current.Server.HtmlEncode(
                    GetSearchFieldContents(searchDoc, "/request/query/where/freetext_where")
                    .Replace("'", "''"));
                // Grid references and coordinates are upper-cased before the quote doubling and
                // encoding, so "st123" is stored as "ST123".
                messageToReturn.WhereGridRef = HttpContext.Current.Server.HtmlEncode(
                    GetSearchFieldContents(searchDoc, "/request/query/where/spatial/gridref")
                    .ToUpper().Replace("'", "''"));
                messageToReturn.WhereOsGridRef = HttpContext.Current.Server.HtmlEncode(
                    GetSearchFieldContents(searchDoc, "/request/query/where/spatial/osgridref")
                    .ToUpper().Replace("'", "''"));
                messageToReturn.WhereLongitude = HttpContext.Current.Server.HtmlEncode(
                    GetSearchFieldContents(searchDoc, "/request/query/where/spatial/longitude")
                    .ToUpper().Replace("'", "''"));
                messageToReturn.WhereLatitude = HttpContext.Current.Server.HtmlEncode(
                    GetSearchFieldContents(searchDoc, "/request/query/where/spatial/latitude")
                    .ToUpper().Replace("'", "''"));
                messageToReturn.WhereRange = HttpContext.Current.Server.HtmlEncode(
                    GetSearchFieldContents(searchDoc, "/request/query/where/spatial/range")
                    .ToUpper().Replace("'", "''"));
                messageToReturn.What = HttpContext.Current.Server.HtmlEncode(GetSearchFieldContents(
                    searchDoc, "/request/query/what/freetext_what").ToUpper().Replace("'", "''"));
                
                // This is null when the thesaurus_items element is absent, and then no items are
                // added.
                XmlNodeList thesItems = GetElementNodes(
                    searchDoc, "/request/query/what/thesaurus_items");
                if (thesItems != null)
                {
                    foreach (XmlNode item in thesItems)
                    {
                        // The per-item catch skips only the bad child. A child with no uid or
                        // value attribute, or a text or comment node with no attributes, is
                        // dropped while the rest are still read.
                        try
                        {
                            // The uid attribute becomes the ListItem text and the value attribute
                            // becomes its value.
                            messageToReturn.AddThesaurusItem(
                                new System.Web.UI.WebControls.ListItem(item.Attributes["uid"].InnerText, item.Attributes["value"].InnerText));
                        }
                        catch { }
                    }
                }
                // Both dates are always assigned. A missing element or attribute gives an empty
                // year and SearchDate.None.
                messageToReturn.WhenYearFrom = new GatewayDate(GetSearchDateType(GetSearchElementAttribute(
                    searchDoc, "/request/query/when/year_from", "adbc")),
                    GetSearchElementAttribute(searchDoc, "/request/query/when/year_from", "year"));
                messageToReturn.WhenYearTo = new GatewayDate(GetSearchDateType(GetSearchElementAttribute(
                    searchDoc, "/request/query/when/year_to", "adbc")),
                    GetSearchElementAttribute(searchDoc, "/request/query/when/year_to", "year"));
                messageToReturn.WhoSurname = HttpContext.Current.Server.HtmlEncode(
                    GetSearchFieldContents(searchDoc, "/request/query/who/surname").
                    ToUpper().Replace("'", "''"));                
                // Period labels must match exactly. An empty or unknown label maps to AllPeriods.
                messageToReturn.WhenPeriod = GetPeriodType(GetSearchFieldContents(
                    searchDoc, "/request/query/when/period"));
                messageToReturn.RecordTypes = GetResultsTypeWanted(GetSearchFieldContents(
                    searchDoc, "/request/query/other/record_types"));
                // The free text is kept only trimmed, with no upper-casing, quote doubling or HTML
                // encoding, unlike the other text fields.
                messageToReturn.GoogleStyleSearch = GetSearchFieldContents(
                    searchDoc, "/request/query/other/google_search/search_element");
                messageToReturn.GoogleType = GetGoogleSearchType(GetSearchFieldContents(
                    searchDoc, "/request/query/other/google_search/search_type"));
            }
            catch(Exception)
            {
                // Any failure, including a missing HttpContext.Current, yields null instead of a
                // partial message.
                return null;
            }
            return messageToReturn;
        }
        /// <summary>
        /// Helped method - takes the type of records wanted and converts to an
        /// enum (not used in parsing yet)
        /// </summary>
        /// <param name="typeString">Type string from the search message</param>
        /// <returns>Appropriate record type enum</returns>
        private static RecordTypes GetResultsTypeWanted(String typeString)
        {
            // Every input, including the empty string, returns RecordTypes.None, so the
            // record_types element has no effect on the result.
            switch (typeString.ToUpper())
            {                    
                case "":
                    return RecordTypes.None;
                default:
                    return RecordTypes.None;
            }
        }
        /// <summary>
        /// Returns the desired google search type (exact, all terms, any terms)
        /// </summary>
        private static GoogleSearchTypes GetGoogleSearchType(String typeString)
        {
            // The match ignores case, so "any" and "Any" both give Any. An empty or unknown value
            // falls back to Exact.
            switch (typeString.ToUpper())
            {
                case "ANY":
                    return GoogleSearchTypes.Any;
                    
                case "ALL":
                    return GoogleSearchTypes.All;
                default:
                    return GoogleSearchTypes.Exact;
            }
        }
        /// <summary>
        /// Helper method - returns the child nodes of an element
        /// </summary>
        private static XmlNodeList GetElementNodes(XmlDocument searchDoc, string nodePath)
        {
            try
            {
                // If the node is missing, SelectSingleNode returns null and reading ChildNodes
                // throws. The catch then returns null.
                XmlNode selectedNode = searchDoc.SelectSingleNode(nodePath);
                return selectedNode.ChildNodes;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Helper method - returns an atttribute from a specified element from a search message
        /// </summary>
        private static string GetSearchElementAttribute(XmlDocument searchDoc, string nodePath, string attributeName)
        {
            try
            {
                // A missing node or attribute causes a NullReferenceException, which the catch
                // turns into an empty string.
                XmlNode selectedNode = searchDoc.SelectSingleNode(nodePath);
                return selectedNode.Attributes[attributeName].Value;
            }
            catch(Exception)
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// Helper method - takes input converts to SearchDate Enum
        /// </summary>
        private static SearchDate GetSearchDateType(string type)
        {
            // The match is case-sensitive: only lowercase "ad" and "bc" are recognised. "AD" or an
            // empty string gives SearchDate.None.
            switch (type)
            {
                 case "ad":
                    {
                        return SearchDate.AD;
                    }
                 case "bc":
                     {
                         return SearchDate.BC;
                     }
                 default:
                     {
                         return SearchDate.None;
                     }
            }
        }
        /// <summary>
        /// Helper method - takes the period time and returns Enum of same type
        /// </summary>
        private static PeriodType GetPeriodType(String periodString)
        {
            // Each case compares the whole label, including the date range in brackets. For
            // example, "Tudor (1483-1603)" gives Tudor, but "Tudor" alone gives AllPeriods.
            switch (periodString)
            {
                case "Modern (1901 Onwards)":
                    {
                        return PeriodType.Modern;
                    }
                case "Victorian (1837-1901)" :
                    {
                        return PeriodType.Victorian;
                    }
                case "Georgian (1714-1837)" :
                    {
                        return PeriodType.Georgian;
                    }
                case "Stuart (1603-1714)" :
                    {
                        return PeriodType.Stuart;
                    }
                case "Tudor (1483-1603)" :
                    {
                        return PeriodType.Tudor;
                    }
                case "Medieval (1066-1540)" :
                    {
                        return PeriodType.Medieval;
                    }
                case "Anglo-Saxon (410-1066)" :
                    {
                        return PeriodType.AngloSaxon;
                    }
                case "Roman (43-410)" :
                    {
                        return PeriodType.Roman;
                    }
                case "Iron Age (800BC - 43AD)" :
                    {
                        return PeriodType.IronAge;
                    }
                case "Bronze Age (2500BC-700BC)" :
                    {
                        return PeriodType.BronzeAge;
                    }
                case "Stone Age (Pre 2500BC)" :
                    {
                        return PeriodType.StoneAge;
                    }
                default:
                    {
                        return PeriodType.AllPeriods;
                    }
            }
        }
        /// <summary>
        /// Helper method - gets the contents of a node from a search message
        /// </summary>
        private static string GetSearchFieldContents(XmlDocument searchDoc, string nodePath)
        {
            try
            {
                // InnerText joins the text of all descendants, and Trim removes surrounding
                // whitespace. A missing node throws here and is caught, giving an empty string.
                XmlNode selectedNode = searchDoc.SelectSingleNode(nodePath);
                return selectedNode.InnerText.Trim();
            }
            catch
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// Serializes any object implementing IXmlSerializable interface to a string
        /// </summary>
        /// <param name="resultsToSerialize">Object to be serialized to Xml</param>
        /// <param name="type">type information for Xml Serializer</param>
        /// <returns>Returns a string containing serialized object</returns>
        public static string GetResultsXml(IXmlSerializable resultsToSerialize, Type type)
        {
            // XmlSerializer calls the object's own WriteXml. Because StringWriter reports UTF-16,
            // the declaration in the returned string names utf-16.
            StringWriter wrt = new StringWriter();
            XmlSerializer xs = new XmlSerializer(type);
            xs.Serialize(wrt, resultsToSerialize);
            String report = wrt.ToString();
            wrt.Close();
            return report;       
        }
        /// <summary>
        /// Takes a string message and returns a well formed Xml Error Message
        /// </summary>
        public static XmlDataDocument GetErrorDocument(string errorMessage)
        {
            // The document has a single root element named Error. Setting InnerText escapes markup
            // characters in the message, so any text gives well-formed XML.
            XmlDataDocument xmlErrorDocument = new XmlDataDocument();
            XmlNode errorElement = xmlErrorDocument.CreateElement("Error");
            errorElement.InnerText = errorMessage;            
            xmlErrorDocument.AppendChild(errorElement);            
           return xmlErrorDocument;
        }
    }
}
