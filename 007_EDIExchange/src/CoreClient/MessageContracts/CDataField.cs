/*
 * Writes a string into XML as a CDATA section, optionally wrapped in an element of its own, for
 * use as a serialized message member.
 */
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace EDI_Exchange.CoreClient.MessageContracts
{
    public class CDataField : IXmlSerializable
    {
        private string elementName;
        private string elementValue;

        public CDataField() { }

        public CDataField(string elementName, string elementValue)
        {
            this.elementName = elementName;
            this.elementValue = elementValue;
        }

        public CDataField(string elementValue)
        {
            this.elementValue = elementValue;
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Without a name, the CDATA goes straight into whatever element the serializer already has
        /// open. A null, empty or whitespace-only value writes no CDATA, so a name alone gives an
        /// empty element and neither gives nothing.
        /// </summary>
        public void WriteXml(XmlWriter w)
        {
            if (!string.IsNullOrWhiteSpace(elementName))
            {
                w.WriteStartElement(elementName);
            }

            if (!string.IsNullOrWhiteSpace(elementValue))
            {
                w.WriteCData(elementValue);
            }

            if (!string.IsNullOrWhiteSpace(elementName))
            {
                w.WriteEndElement();
            }
        }

        public void ReadXml(XmlReader r)
        {
            throw new System.NotImplementedException("This method has not been implemented");
        }
    }
}
