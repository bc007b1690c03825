/*
 * Defines the SOAP response body for a batch submission as a WCF message contract. The nine string
 * properties become child elements of the COREEnvelopeBatchSubmissionResponse wrapper, written in
 * their Order values, payload and routing identifiers first and the error pair last. Each property
 * only stores and returns its backing field, with no validation or defaults, so callers must fill
 * every value before the message is sent.
 */
using System.ServiceModel;
using System.Xml.Serialization;

namespace LanlaLio
{
    /// <summary>
    /// The wrapper settings make the message body a single element with this name and namespace,
    /// with the members below nested inside it rather than written directly under the SOAP body.
    /// </summary>
    [MessageContract(WrapperName = "COREEnvelopeBatchSubmissionResponse", WrapperNamespace = "http://www.caqh.org/SOAP/WSDL/CORERule2.2.0.xsd")]
    public class BatchSubmissionResponseMessage
    {
        /// <summary>
        /// Fields are set only through the matching properties; nothing here assigns them, so an
        /// unset field stays null.
        /// </summary>
        private string payloadType;
        private string processingMode;
        private string payloadID;
        private string timeStamp;
        private string senderID;
        private string receiverID;
        private string coreRuleVersion;
        private string errorCode;
        private string errorMessage;

        /// <summary>
        /// Order fixes this element's position in the wrapper, and changing any Order value changes
        /// the sequence on the wire. Namespace "" writes the child unqualified even though the
        /// wrapper has a namespace, a pattern every member repeats.
        /// </summary>
        [MessageBodyMember(Order = 1, Namespace = "")]
        public string PayloadType
        {
            get
            {
                return this.payloadType;
            }
            set
            {
                this.payloadType = value;
            }
        }

        [MessageBodyMember(Order = 2, Namespace = "")]
        public string ProcessingMode
        {
            get
            {
                return this.processingMode;
            }
            set
            {
                this.processingMode = value;
            }
        }

        [MessageBodyMember(Order = 3, Namespace = "")]
        public string PayloadID
        {
            get
            {
                return this.payloadID;
            }
            set
            {
                this.payloadID = value;
            }
        }

        [MessageBodyMember(Order = 4, Namespace = "")]
        public string TimeStamp
        {
            get
            {
                return this.timeStamp;
            }
            set
            {
                this.timeStamp = value;
            }
        }

        [MessageBodyMember(Order = 5, Namespace = "")]
        public string SenderID
        {
            get
            {
                return this.senderID;
            }
            set
            {
                this.senderID = value;
            }
        }

        [MessageBodyMember(Order = 6, Namespace = "")]
        public string ReceiverID
        {
            get
            {
                return this.receiverID;
            }
            set
            {
                this.receiverID = value;
            }
        }

        [MessageBodyMember(Order = 7, Namespace = "")]
        public string CORERuleVersion
        {
            get
            {
                return this.coreRuleVersion;
            }
            set
            {
                this.coreRuleVersion = value;
            }
        }

        /// <summary>
        /// ErrorCode and ErrorMessage come last, Order 8 and 9, after all the identifying fields.
        /// </summary>
        [MessageBodyMember(Order = 8, Namespace = "")]
        public string ErrorCode
        {
            get
            {
                return this.errorCode;
            }
            set
            {
                this.errorCode = value;
            }
        }

        [MessageBodyMember(Order = 9, Namespace = "")]
        public string ErrorMessage
        {
            get
            {
                return this.errorMessage;
            }
            set
            {
                this.errorMessage = value;
            }
        }
    }
}
