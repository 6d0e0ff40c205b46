using System;
using System.Data;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Gateway.WebServiceToolkitVersion2.Example
{
    /// <summary>
    /// Writes one record of the example with all of its columns.
    /// </summary>
    [XmlRoot("record")]
    public class ExampleSingleResult : SingleResult
    {
        private readonly DataRow _row;

        /// <summary>
        /// Needed by the XmlSerializer.
        /// </summary>
        public ExampleSingleResult() { }
        /// <summary>
        /// Holds the record's row to write.
        /// </summary>
        public ExampleSingleResult(DataRow row)
        {
            _row = row;
        }
        /// <summary>
        /// No schema is provided.
        /// </summary>
        public override XmlSchema GetSchema()
        {
            return null;
        }
        /// <summary>
        /// Records are only written.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Writes each column of the record as an element.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            foreach (DataColumn column in _row.Table.Columns)
            {
                writer.WriteElementString(column.ColumnName, _row[column].ToString());
            }
        }
    }
}
