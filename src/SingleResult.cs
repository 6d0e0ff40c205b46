using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;

namespace Gateway.WebServiceToolkitVersion2
{
    /// <summary>
    /// Abstract base class that allows a single result to be serialized
    /// as well as storing associated key/value pairs. To be overriden.
    /// </summary>
    public abstract class SingleResult : IXmlSerializable
    {
        /// <summary>
        /// Derived classes write the whole single-record document. MessageHandler.GetResultsXml
        /// reaches WriteXml through XmlSerializer.
        /// </summary>
        public abstract XmlSchema GetSchema();
        public abstract void ReadXml(XmlReader reader);
        public abstract void WriteXml(XmlWriter writer);
    }
}
