using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Xml;
using System.Web;

namespace Gateway.WebServiceToolkitVersion2
{
    /// <summary>
    /// Base for per-site search logic. Derived classes build the commands, while execution, paging
    /// and thesaurus expansion are shared here.
    /// </summary>
    public abstract class SearchHandler    
    {
        /// <summary>
        /// Abstract method that will need to be overriden in each implementation, returns a single record using the ID passed in.
        /// </summary>
        /// <param name="recordID">The ID of the record to retrieve, most likly to be a uid.</param>
        public abstract List<DbCommand> BuildSingleRecordSearchCommand(string recordID);
        /// <summary>
        /// An abstract method that will need to be overriden in each implementation, builds the search command.
        /// </summary>
        public abstract List<DbCommand> BuildSearchCommand(SearchMessage searchMessage);
        /// <summary>
        /// Method takes a search message and performs the search.
        /// </summary>
        public DataSet PerformSearch(SearchMessage searchMessage)
        {
            List<DbCommand> command = BuildSearchCommand(searchMessage);
            DataSet resultsToReturn = GenericDataAccess.ExecuteCommands(command);
            // Tables[0] must exist, so BuildSearchCommand has to return at least one command. The
            // search guid is attached to the first table only.
            resultsToReturn.Tables[0].ExtendedProperties.Add("SessionID", searchMessage.SearchGUID);
            return resultsToReturn;
        }
        /// <summary>
        /// Method returns single result dataset.
        /// </summary>
        /// <param name="uid">uid of record to return</param>
        /// <returns>Dataset containing a single records data</returns>
        public DataSet PerformSingleRecordSearch(string uid)
        {
            List<DbCommand> command = BuildSingleRecordSearchCommand(uid);
            DataSet resultsToReturn = GenericDataAccess.ExecuteCommands(command);
            return resultsToReturn;
        }
        /// <summary>
        /// Takes a DataTable and returns a subset of the data using the first and
        /// last records passed as values. The method will examine the length of
        /// the original datatable and ensure that range is valid, setting defaults
        /// if necessary.
        /// </summary>
        /// <param name="resultsToLimit">DataTable with search results</param>
        /// <param name="firstRecord">The first record to be extracted (0 based, Ie for the first 50 records pass 0-49)</param>
        /// <param name="lastRecord">Takes last record and returns subset of records from first to last</param>
        /// <returns>A subset, datatable of search results. Sorted to be 0 based.</returns>
        public DataTable LimitResults(DataTable resultsToLimit, ref int firstRecord, ref int lastRecord)
        {
            // Clone copies the schema only, so rows are copied one by one below. firstRecord and
            // lastRecord are passed by ref and come back as the range actually used.
            DataTable resultsToReturn = resultsToLimit.Clone();
            resultsToReturn.TableName = "Results";
            // Example: a 30-row table with first 40 and last 10 is normalised to 10 and 29,
            // returning 20 rows.
            SortArguments(ref firstRecord, ref lastRecord, resultsToLimit);
            for (int i = firstRecord; i <= lastRecord; i++)
            {
                resultsToReturn.Rows.Add(resultsToLimit.Rows[i].ItemArray);
            }
            return resultsToReturn;
        }
        /// <summary>
        /// If necessary, will switch passed in record numbers round and replace invalid ones.
        /// </summary>
        private void SortArguments(ref int firstRecord, ref int lastRecord, DataTable dt)
        {
            // Order matters: swap, reject a wholly negative range, clamp first to 0, reject a
            // start past the end, then clamp last. An empty table always throws.
            if (firstRecord > lastRecord)
            {
                int tempFirst = firstRecord;
                firstRecord = lastRecord;
                lastRecord = tempFirst;
            }
            if (lastRecord < 0)
            {
                throw new ArgumentException("No Records in selected range");
            }
            if (firstRecord < 0)
            {
                firstRecord = 0;
            }
            if (firstRecord >= dt.Rows.Count)
            {
                throw new ArgumentException("No Records in selected range");
            }
            if(lastRecord >= dt.Rows.Count)
            {
                lastRecord = dt.Rows.Count-1;
            }
        }
       
        private static XmlNode FindTermByUid(XmlDocument xmlDoc, string uid)
        {
            // Returns the first element in document order whose uid matches with an ordinal,
            // case-sensitive comparison, or null when none matches.
            foreach (XmlNode node in xmlDoc.SelectNodes("//*[@uid]"))
            {
                if (string.Equals(node.Attributes["uid"].Value, uid, StringComparison.Ordinal))
                {
                    return node;
                }
            }
            return null;
        }

        /// <summary>
        /// The thesaurus is parsed once and shared through the ASP.NET cache under ThesaurusTerms,
        /// so every caller gets the same instance.
        /// </summary>
        private XmlDocument GetThesaurusXmlDoc()
        {
            XmlDocument thesDoc = null;
            if (HttpContext.Current.Cache["ThesaurusTerms"] != null)
            {
                thesDoc = (XmlDocument)HttpContext.Current.Cache["ThesaurusTerms"];
            }
            else
            {
                using (XmlReader r = new XmlTextReader(HttpContext.Current.Server.MapPath(ToolKitConfiguration.ThesaurusPath)))
                {
                    thesDoc = new XmlDocument();
                    thesDoc.Load(r);
                }
                HttpContext.Current.Cache["ThesaurusTerms"] = thesDoc;
            }
            return thesDoc;
        }
        /// <summary>
        /// Takes a list of selected terms and fills another with the selected terms + any associated child terms.
        /// </summary>
        /// <param name="toFind">List of selected terms</param>
        /// <param name="results">List of all selected + child terms</param>
        public void GetChildTerms(List<string> toFind, ref List<string> results)
        {
            XmlDocument xmlDoc = GetThesaurusXmlDoc();
            foreach (string uid in toFind)
            {
                XmlNode parentNode = null;
                // The All Monument Types marker expands from the first monument_types element and
                // is not itself added to results. With no such element nothing is added.
                bool allNodes = uid.Equals("All Monument Types");
                if (allNodes)
                {
                    parentNode = xmlDoc.GetElementsByTagName("monument_types")[0];
                }
                else
                {
                    parentNode = FindTermByUid(xmlDoc, uid);
                    // Each uid is added even if it is absent from the thesaurus. Duplicates are
                    // kept, so a term reached twice appears twice.
                    results.Add(uid);
                }
                if (parentNode != null && parentNode.HasChildNodes)
                {
                    List<string> childTermList = new List<string>();

                    // Each child node must be an element carrying a uid attribute.
                    foreach (XmlNode childNode in parentNode.ChildNodes)
                    {
                        childTermList.Add(childNode.Attributes["uid"].Value);
                    }
                    // Recursion descends one thesaurus level per call, and results accumulates
                    // across all calls.
                    GetChildTerms(childTermList, ref results);
                }
            }
        }
    }
}
