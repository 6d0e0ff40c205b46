using System.Data;
using System.Xml;

namespace Gateway.WebServiceToolkitVersion2.Example
{
    /// <summary>
    /// One row of the example's search results.
    /// </summary>
    public class ExampleSummaryResult : SummaryResult
    {
        private readonly DataRow _row;

        /// <summary>
        /// Holds the row to write.
        /// </summary>
        public ExampleSummaryResult(DataRow row)
        {
            _row = row;
        }
        /// <summary>
        /// Writes the row as a result element holding its uid, name and monument type.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement("result");
            writer.WriteElementString("uid", _row["uid"].ToString());
            writer.WriteElementString("name", _row["name"].ToString());
            writer.WriteElementString("monument_type", _row["monument_type"].ToString());
            writer.WriteEndElement();
        }
    }
}
