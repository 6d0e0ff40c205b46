using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Gateway.WebServiceToolkitVersion2.Example
{
    /// <summary>
    /// Writes a page of the example's search results with the site, session and stylesheet details.
    /// </summary>
    [XmlRoot("results")]
    public class ExampleResultsCollection : ResultsCollection
    {
        /// <summary>
        /// Needed by the XmlSerializer.
        /// </summary>
        public ExampleResultsCollection() { }
        /// <summary>
        /// Builds an empty page of results; see the base constructor.
        /// </summary>
        public ExampleResultsCollection(int totalResultsMatchingSearch, int firstRecord, int lastRecord,
            string sessionID, StyleSheetVersion version)
            : base(totalResultsMatchingSearch, firstRecord, lastRecord, sessionID, version)
        {
        }
        /// <summary>
        /// No schema is provided.
        /// </summary>
        public override XmlSchema GetSchema()
        {
            return null;
        }
        /// <summary>
        /// Results are only written.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Writes the page details, then each result.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteElementString("site_name", ToolKitConfiguration.SiteName);
            writer.WriteElementString("session_id", SessionID);
            writer.WriteElementString("stylesheet", Stylesheet);
            writer.WriteElementString("stylesheet_version", StylesheetHelper.GetStylesheetVersion(_stylesheetType).ToString());
            writer.WriteElementString("first_record", FirstRecord.ToString());
            writer.WriteElementString("last_record", LastRecord.ToString());
            writer.WriteElementString("record_count", RecordCount.ToString());
            writer.WriteElementString("total_records", TotalRecords.ToString());
            foreach (ExampleSummaryResult result in results)
            {
                result.WriteXml(writer);
            }
        }
    }
}
