/*
 * Holds the eight fields of a real-time request, which XmlSerializer writes as child elements
 * inside the wrapper that realTimeTransactionRequest builds. Each property only reads or writes
 * its own backing field, with no checks, so whatever the caller sets is sent as it stands.
 */
using System.Xml.Schema;
using System.Xml.Serialization;

namespace EDI_Exchange.SOAP11
{
    /// <summary>
    /// Real-time request of the SOAP 1.1 service reference; the payload travels as plain text.
    /// </summary>
    [XmlType(Namespace = "http://www.caqh.org/SOAP/WSDL/CORERule2.2.0.xsd")]
    public class CORERealTimeRequest
    {
        /// <summary>
        /// Backing fields. A null string here leaves its element out of the serialized request,
        /// because no member sets IsNullable.
        /// </summary>
        private string payloadTypeField;
        private string processingModeField;
        private string payloadIDField;
        private string timeStampField;
        private string senderIDField;
        private string receiverIDField;
        private string coreRuleVersionField;
        private string payloadField;

        /// <summary>
        /// Order 0 to 7 fixes the element sequence. Once one member sets Order, XmlSerializer
        /// requires Order on every serialized member, so a new property needs its own value.
        /// Unqualified writes each element without the type's namespace.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public string payloadType
        {
            get { return payloadTypeField; }
            set { payloadTypeField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 1)]
        public string processingMode
        {
            get { return processingModeField; }
            set { processingModeField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 2)]
        public string payloadID
        {
            get { return payloadIDField; }
            set { payloadIDField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 3)]
        public string timeStamp
        {
            get { return timeStampField; }
            set { timeStampField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 4)]
        public string senderID
        {
            get { return senderIDField; }
            set { senderIDField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 5)]
        public string receiverID
        {
            get { return receiverIDField; }
            set { receiverIDField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 6)]
        public string coreRuleVersion
        {
            get { return coreRuleVersionField; }
            set { coreRuleVersionField = value; }
        }

        /// <summary>
        /// The payload is the last element, after all the routing and timing fields.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 7)]
        public string payload
        {
            get { return payloadField; }
            set { payloadField = value; }
        }
    }
}
