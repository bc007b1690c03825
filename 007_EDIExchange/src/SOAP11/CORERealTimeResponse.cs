using System.Xml.Schema;
using System.Xml.Serialization;

namespace EDI_Exchange.SOAP11
{
    /// <summary>
    /// Real-time response of the SOAP 1.1 service reference; other elements of the reply are skipped.
    /// </summary>
    [XmlType(Namespace = "http://www.caqh.org/SOAP/WSDL/CORERule2.2.0.xsd")]
    public class CORERealTimeResponse
    {
        private string payloadTypeField;
        private string payloadField;

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string payloadType
        {
            get { return payloadTypeField; }
            set { payloadTypeField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string payload
        {
            get { return payloadField; }
            set { payloadField = value; }
        }
    }
}
