/*
 * Writes a string as a CDATA section through IXmlSerializable, optionally inside its own element,
 * so markup characters in the value reach the XML unescaped. The type can only be written: ReadXml
 * throws, so deserializing it fails.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace LanlaLio
{
    public class CDataField : IXmlSerializable
    {
        /// <summary>
        /// The parameterless constructor lets XmlSerializer create the type; it leaves both fields
        /// null, so WriteXml writes nothing.
        /// </summary>
        public CDataField() { }

        public CDataField(string elementName, string elementValue)
        {
            this.elementName = elementName;
            this.elementValue = elementValue;
        }

        /// <summary>
        /// With no element name, only the CDATA is written, inside whatever element the caller has
        /// already opened.
        /// </summary>
        public CDataField(string elementValue)
        {
            this.elementValue = elementValue;
        }

        private string elementName;
        private string elementValue;

        /// <summary>
        /// Not implemented
        /// </summary>
        public XmlSchema GetSchema()
        {
            return null;
        }

        public void WriteXml(XmlWriter w)
        {
            // Wrap everything in an optional element
            if (!string.IsNullOrWhiteSpace(this.elementName))
            {
                w.WriteStartElement(this.elementName);
            }

            // Wrap the value in CDATA tags
            if (!string.IsNullOrWhiteSpace(this.elementValue))
            {
                w.WriteCData(this.elementValue);
            }

            // Write the end element
            if (!string.IsNullOrWhiteSpace(this.elementName))
            {
                w.WriteEndElement();
            }
        }

        public void ReadXml(XmlReader r)
        {
            throw new NotImplementedException("This method has not been implemented");
        }
    }
}
