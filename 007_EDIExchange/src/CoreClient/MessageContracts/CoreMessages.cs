/*
 * Declares the SOAP envelopes for a real-time request and response and for the batch submission,
 * acknowledgement retrieval and results retrieval exchanges. Each class is a WCF message contract.
 * Its wrapper element carries the shared envelope namespace, while every body member has an empty
 * namespace, so child elements are written unqualified in the sequence set by Order. Every class
 * carries the same seven routing and version members. They differ in whether they add a payload,
 * its length, a checksum and error fields.
 */
using System.ServiceModel;

namespace EDI_Exchange.CoreClient.MessageContracts
{
    #region realtime

    /// <summary>
    /// This is the only contract whose payload is a CDataField rather than a string or bytes. The
    /// outgoing real-time payload is therefore emitted as a CDATA section, and markup characters
    /// inside it are not escaped.
    /// </summary>
    [MessageContract(WrapperName = "COREEnvelopeRealTimeRequest", WrapperNamespace = "http://www.caqh.org/SOAP/WSDL/CORERule2.2.0.xsd")]
    public class RealTimeRequestMessage
    {
        /// <summary>
        /// Order fixes the element sequence. Renumbering or inserting a member changes the position
        /// of every later element in the envelope.
        /// </summary>
        [MessageBodyMember(Order = 1, Namespace = "")]
        public string PayloadType
        {
            get { return payloadTypeField; }
            set { payloadTypeField = value; }
        }

        /// <summary>
        /// Each property in these contracts is a plain pass-through to its backing field, with no
        /// validation or defaulting. A member left unset is null, or 0 for an integer, when the
        /// message is serialized.
        /// </summary>
        private string payloadTypeField;

        [MessageBodyMember(Order = 2, Namespace = "")]
        public string ProcessingMode
        {
            get { return processingModeField; }
            set { processingModeField = value; }
        }

        private string processingModeField;

        [MessageBodyMember(Order = 3, Namespace = "")]
        public string PayloadID
        {
            get { return payloadID; }
            set { payloadID = value; }
        }

        private string payloadID;

        /// <summary>
        /// The timestamp is held as a string, so its format is whatever the caller supplies; no
        /// date conversion happens here.
        /// </summary>
        [MessageBodyMember(Order = 4, Namespace = "")]
        public string TimeStamp
        {
            get { return timeStamp; }
            set { timeStamp = value; }
        }

        private string timeStamp;

        /// <summary>
        /// Sender and receiver identifiers are plain strings. Nothing here checks them against each
        /// other or against a response.
        /// </summary>
        [MessageBodyMember(Order = 5, Namespace = "")]
        public string SenderID
        {
            get { return senderID; }
            set { senderID = value; }
        }

        private string senderID;

        [MessageBodyMember(Order = 6, Namespace = "")]
        public string ReceiverID
        {
            get { return receiverID; }
            set { receiverID = value; }
        }

        private string receiverID;

        /// <summary>
        /// The rule version is sent as its own element and has no effect on the namespace the
        /// wrapper is bound to.
        /// </summary>
        [MessageBodyMember(Order = 7, Namespace = "")]
        public string CORERuleVersion
        {
            get { return coreRuleVersion; }
            set { coreRuleVersion = value; }
        }

        private string coreRuleVersion;

        /// <summary>
        /// The serializer writes the Payload element, and CDataField.WriteXml fills its content. A
        /// CDataField built with a name as well would nest a second element inside Payload.
        /// </summary>
        [MessageBodyMember(Order = 8, Namespace = "")]
        public CDataField Payload
        {
            get { return payload; }
            set { payload = value; }
        }

        private CDataField payload;
    }

    /// <summary>
    /// Repeats the request's first seven members at the same Order positions. The payload comes
    /// back as a plain string, so CDATA content arrives as text, followed by ErrorCode at 9 and
    /// ErrorMessage at 10.
    /// </summary>
    [MessageContract(WrapperName = "COREEnvelopeRealTimeResponse", WrapperNamespace = "http://www.caqh.org/SOAP/WSDL/CORERule2.2.0.xsd")]
    public class RealTimeResponseMessage
    {
        [MessageBodyMember(Order = 1, Namespace = "")]
        public string PayloadType
        {
            get { return payloadType; }
            set { payloadType = value; }
        }

        private string payloadType;

        [MessageBodyMember(Order = 2, Namespace = "")]
        public string ProcessingMode
        {
            get { return processingMode; }
            set { processingMode = value; }
        }

        private string processingMode;

        [MessageBodyMember(Order = 3, Namespace = "")]
        public string PayloadID
        {
            get { return payloadID; }
            set { payloadID = value; }
        }

        private string payloadID;

        [MessageBodyMember(Order = 4, Namespace = "")]
        public string TimeStamp
        {
            get { return timeStamp; }
            set { timeStamp = value; }
        }

        private string timeStamp;

        [MessageBodyMember(Order = 5, Namespace = "")]
        public string SenderID
        {
            get { return senderID; }
            set { senderID = value; }
        }

        private string senderID;

        [MessageBodyMember(Order = 6, Namespace = "")]
        public string ReceiverID
        {
            get { return receiverID; }
            set { receiverID = value; }
        }

        private string receiverID;

        [MessageBodyMember(Order = 7, Namespace = "")]
        public string CORERuleVersion
        {
            get { return coreRuleVersion; }
            set { coreRuleVersion = value; }
        }

        private string coreRuleVersion;

        /// <summary>
        /// A string here rather than a CDataField, because this contract is only read, not built
        /// for sending.
        /// </summary>
        [MessageBodyMember(Order = 8, Namespace = "")]
        public string Payload
        {
            get { return payload; }
            set { payload = value; }
        }

        private string payload;

        [MessageBodyMember(Order = 9, Namespace = "")]
        public string ErrorCode
        {
            get { return errorCode; }
            set { errorCode = value; }
        }

        private string errorCode;

        /// <summary>
        /// ErrorMessage ends the real-time response layout at Order 10.
        /// </summary>
        [MessageBodyMember(Order = 10, Namespace = "")]
        public string ErrorMessage
        {
            get { return errorMessage; }
            set { errorMessage = value; }
        }

        private string errorMessage;
    }

    #endregion

    #region batch

    /// <summary>
    /// Batch contracts carry the payload as a byte array, which the serializer writes as base64
    /// text, along with a declared length and a checksum string. Nothing in these classes computes
    /// or compares either value. Both are whatever the caller sets.
    /// </summary>
    [MessageContract(WrapperName = "COREEnvelopeBatchSubmission", WrapperNamespace = "http://www.caqh.org/SOAP/WSDL/CORERule2.2.0.xsd")]
    public class BatchSubmissionMessage
    {
        [MessageBodyMember(Order = 1, Namespace = "")]
        public string PayloadType
        {
            get { return payloadType; }
            set { payloadType = value; }
        }

        private string payloadType;

        [MessageBodyMember(Order = 2, Namespace = "")]
        public string ProcessingMode
        {
            get { return processingMode; }
            set { processingMode = value; }
        }

        private string processingMode;

        [MessageBodyMember(Order = 3, Namespace = "")]
        public string PayloadID
        {
            get { return payloadID; }
            set { payloadID = value; }
        }

        private string payloadID;

        /// <summary>
        /// PayloadLength takes Order 4, so TimeStamp and the later metadata sit one position
        /// further on than in the real-time messages. As an int it is always written, as 0 when
        /// never set.
        /// </summary>
        [MessageBodyMember(Order = 4, Namespace = "")]
        public int PayloadLength
        {
            get { return payloadLength; }
            set { payloadLength = value; }
        }

        private int payloadLength;

        [MessageBodyMember(Order = 5, Namespace = "")]
        public string TimeStamp
        {
            get { return timeStamp; }
            set { timeStamp = value; }
        }

        private string timeStamp;

        [MessageBodyMember(Order = 6, Namespace = "")]
        public string SenderID
        {
            get { return senderID; }
            set { senderID = value; }
        }

        private string senderID;

        [MessageBodyMember(Order = 7, Namespace = "")]
        public string ReceiverID
        {
            get { return receiverID; }
            set { receiverID = value; }
        }

        private string receiverID;

        [MessageBodyMember(Order = 8, Namespace = "")]
        public string CORERuleVersion
        {
            get { return coreRuleVersion; }
            set { coreRuleVersion = value; }
        }

        private string coreRuleVersion;

        /// <summary>
        /// The checksum is an opaque string here; its algorithm and format are decided by the code
        /// that fills it.
        /// </summary>
        [MessageBodyMember(Order = 9, Namespace = "")]
        public string CheckSum
        {
            get { return checkSum; }
            set { checkSum = value; }
        }

        private string checkSum;

        /// <summary>
        /// Payload comes last at Order 10, after CheckSum, in both this class and
        /// BatchResultsAckSubmissionMessage, which reuses these members.
        /// </summary>
        [MessageBodyMember(Order = 10, Namespace = "")]
        public byte[] Payload
        {
            get { return payload; }
            set { payload = value; }
        }

        private byte[] payload;
    }

    /// <summary>
    /// Has metadata and error fields only, with no payload, length or checksum.
    /// BatchResultsAckSubmissionResponseMessage reuses this layout.
    /// </summary>
    [MessageContract(WrapperName = "COREEnvelopeBatchSubmissionResponse", WrapperNamespace = "http://www.caqh.org/SOAP/WSDL/CORERule2.2.0.xsd")]
    public class BatchSubmissionResponseMessage
    {
        [MessageBodyMember(Order = 1, Namespace = "")]
        public string PayloadType
        {
            get { return payloadType; }
            set { payloadType = value; }
        }

        private string payloadType;

        [MessageBodyMember(Order = 2, Namespace = "")]
        public string ProcessingMode
        {
            get { return processingMode; }
            set { processingMode = value; }
        }

        private string processingMode;

        [MessageBodyMember(Order = 3, Namespace = "")]
        public string PayloadID
        {
            get { return payloadID; }
            set { payloadID = value; }
        }

        private string payloadID;

        [MessageBodyMember(Order = 4, Namespace = "")]
        public string TimeStamp
        {
            get { return timeStamp; }
            set { timeStamp = value; }
        }

        private string timeStamp;

        [MessageBodyMember(Order = 5, Namespace = "")]
        public string SenderID
        {
            get { return senderID; }
            set { senderID = value; }
        }

        private string senderID;

        [MessageBodyMember(Order = 6, Namespace = "")]
        public string ReceiverID
        {
            get { return receiverID; }
            set { receiverID = value; }
        }

        private string receiverID;

        [MessageBodyMember(Order = 7, Namespace = "")]
        public string CORERuleVersion
        {
            get { return coreRuleVersion; }
            set { coreRuleVersion = value; }
        }

        private string coreRuleVersion;

        /// <summary>
        /// With no payload members, the error fields follow CORERuleVersion directly at Orders 8
        /// and 9.
        /// </summary>
        [MessageBodyMember(Order = 8, Namespace = "")]
        public string ErrorCode
        {
            get { return errorCode; }
            set { errorCode = value; }
        }

        private string errorCode;

        [MessageBodyMember(Order = 9, Namespace = "")]
        public string ErrorMessage
        {
            get { return errorMessage; }
            set { errorMessage = value; }
        }

        private string errorMessage;
    }

    /// <summary>
    /// Carries only the seven metadata members and no payload, so the reply is identified by these
    /// fields alone.
    /// </summary>
    [MessageContract(WrapperName = "COREEnvelopeBatchSubmissionAckRetrievalRequest", WrapperNamespace = "http://www.caqh.org/SOAP/WSDL/CORERule2.2.0.xsd")]
    public class BatchSubmissionAckRetrievalRequestMessage
    {
        [MessageBodyMember(Order = 1, Namespace = "")]
        public string PayloadType
        {
            get { return payloadType; }
            set { payloadType = value; }
        }

        private string payloadType;

        [MessageBodyMember(Order = 2, Namespace = "")]
        public string ProcessingMode
        {
            get { return processingMode; }
            set { processingMode = value; }
        }

        private string processingMode;

        [MessageBodyMember(Order = 3, Namespace = "")]
        public string PayloadID
        {
            get { return payloadID; }
            set { payloadID = value; }
        }

        private string payloadID;

        [MessageBodyMember(Order = 4, Namespace = "")]
        public string TimeStamp
        {
            get { return timeStamp; }
            set { timeStamp = value; }
        }

        private string timeStamp;

        [MessageBodyMember(Order = 5, Namespace = "")]
        public string SenderID
        {
            get { return senderID; }
            set { senderID = value; }
        }

        private string senderID;

        [MessageBodyMember(Order = 6, Namespace = "")]
        public string ReceiverID
        {
            get { return receiverID; }
            set { receiverID = value; }
        }

        private string receiverID;

        [MessageBodyMember(Order = 7, Namespace = "")]
        public string CORERuleVersion
        {
            get { return coreRuleVersion; }
            set { coreRuleVersion = value; }
        }

        private string coreRuleVersion;
    }

    /// <summary>
    /// Same layout as BatchSubmissionMessage for Orders 1 to 10, with ErrorCode and ErrorMessage
    /// appended at 11 and 12. BatchResultsRetrievalResponseMessage has the identical twelve-member
    /// shape.
    /// </summary>
    [MessageContract(WrapperName = "COREEnvelopeBatchSubmissionAckRetrievalResponse", WrapperNamespace = "http://www.caqh.org/SOAP/WSDL/CORERule2.2.0.xsd")]
    public class BatchSubmissionAckRetrievalResponseMessage
    {
        [MessageBodyMember(Order = 1, Namespace = "")]
        public string PayloadType
        {
            get { return payloadType; }
            set { payloadType = value; }
        }

        private string payloadType;

        [MessageBodyMember(Order = 2, Namespace = "")]
        public string ProcessingMode
        {
            get { return processingMode; }
            set { processingMode = value; }
        }

        private string processingMode;

        [MessageBodyMember(Order = 3, Namespace = "")]
        public string PayloadID
        {
            get { return payloadID; }
            set { payloadID = value; }
        }

        private string payloadID;

        /// <summary>
        /// The length is taken as received and is not recomputed from Payload.
        /// </summary>
        [MessageBodyMember(Order = 4, Namespace = "")]
        public int PayloadLength
        {
            get { return payloadLength; }
            set { payloadLength = value; }
        }

        private int payloadLength;

        [MessageBodyMember(Order = 5, Namespace = "")]
        public string TimeStamp
        {
            get { return timeStamp; }
            set { timeStamp = value; }
        }

        private string timeStamp;

        [MessageBodyMember(Order = 6, Namespace = "")]
        public string SenderID
        {
            get { return senderID; }
            set { senderID = value; }
        }

        private string senderID;

        [MessageBodyMember(Order = 7, Namespace = "")]
        public string ReceiverID
        {
            get { return receiverID; }
            set { receiverID = value; }
        }

        private string receiverID;

        [MessageBodyMember(Order = 8, Namespace = "")]
        public string CORERuleVersion
        {
            get { return coreRuleVersion; }
            set { coreRuleVersion = value; }
        }

        private string coreRuleVersion;

        [MessageBodyMember(Order = 9, Namespace = "")]
        public string CheckSum
        {
            get { return checkSum; }
            set { checkSum = value; }
        }

        private string checkSum;

        /// <summary>
        /// Bytes are decoded from the base64 element text by the serializer before they reach this
        /// property.
        /// </summary>
        [MessageBodyMember(Order = 10, Namespace = "")]
        public byte[] Payload
        {
            get { return payload; }
            set { payload = value; }
        }

        private byte[] payload;

        /// <summary>
        /// Error fields follow the payload, so one envelope can hold both data and error details.
        /// </summary>
        [MessageBodyMember(Order = 11, Namespace = "")]
        public string ErrorCode
        {
            get { return errorCode; }
            set { errorCode = value; }
        }

        private string errorCode;

        [MessageBodyMember(Order = 12, Namespace = "")]
        public string ErrorMessage
        {
            get { return errorMessage; }
            set { errorMessage = value; }
        }

        private string errorMessage;
    }

    /// <summary>
    /// Same seven-member shape as BatchSubmissionAckRetrievalRequestMessage; only the wrapper
    /// element name differs.
    /// </summary>
    [MessageContract(WrapperName = "COREEnvelopeBatchResultsRetrievalRequest", WrapperNamespace = "http://www.caqh.org/SOAP/WSDL/CORERule2.2.0.xsd")]
    public class BatchResultsRetrievalRequestMessage
    {
        [MessageBodyMember(Order = 1, Namespace = "")]
        public string PayloadType
        {
            get { return payloadType; }
            set { payloadType = value; }
        }

        private string payloadType;

        [MessageBodyMember(Order = 2, Namespace = "")]
        public string ProcessingMode
        {
            get { return processingMode; }
            set { processingMode = value; }
        }

        private string processingMode;

        [MessageBodyMember(Order = 3, Namespace = "")]
        public string PayloadID
        {
            get { return payloadID; }
            set { payloadID = value; }
        }

        private string payloadID;

        [MessageBodyMember(Order = 4, Namespace = "")]
        public string TimeStamp
        {
            get { return timeStamp; }
            set { timeStamp = value; }
        }

        private string timeStamp;

        [MessageBodyMember(Order = 5, Namespace = "")]
        public string SenderID
        {
            get { return senderID; }
            set { senderID = value; }
        }

        private string senderID;

        [MessageBodyMember(Order = 6, Namespace = "")]
        public string ReceiverID
        {
            get { return receiverID; }
            set { receiverID = value; }
        }

        private string receiverID;

        [MessageBodyMember(Order = 7, Namespace = "")]
        public string CORERuleVersion
        {
            get { return coreRuleVersion; }
            set { coreRuleVersion = value; }
        }

        private string coreRuleVersion;
    }

    /// <summary>
    /// Same twelve-member layout as BatchSubmissionAckRetrievalResponseMessage under a different
    /// wrapper name. Code that reads one of the two can read the other field for field.
    /// </summary>
    [MessageContract(WrapperName = "COREEnvelopeBatchResultsRetrievalResponse", WrapperNamespace = "http://www.caqh.org/SOAP/WSDL/CORERule2.2.0.xsd")]
    public class BatchResultsRetrievalResponseMessage
    {
        [MessageBodyMember(Order = 1, Namespace = "")]
        public string PayloadType
        {
            get { return payloadType; }
            set { payloadType = value; }
        }

        private string payloadType;

        [MessageBodyMember(Order = 2, Namespace = "")]
        public string ProcessingMode
        {
            get { return processingMode; }
            set { processingMode = value; }
        }

        private string processingMode;

        [MessageBodyMember(Order = 3, Namespace = "")]
        public string PayloadID
        {
            get { return payloadID; }
            set { payloadID = value; }
        }

        private string payloadID;

        /// <summary>
        /// Declared length as received, kept apart from Payload, which holds the decoded bytes.
        /// </summary>
        [MessageBodyMember(Order = 4, Namespace = "")]
        public int PayloadLength
        {
            get { return payloadLength; }
            set { payloadLength = value; }
        }

        private int payloadLength;

        [MessageBodyMember(Order = 5, Namespace = "")]
        public string TimeStamp
        {
            get { return timeStamp; }
            set { timeStamp = value; }
        }

        private string timeStamp;

        [MessageBodyMember(Order = 6, Namespace = "")]
        public string SenderID
        {
            get { return senderID; }
            set { senderID = value; }
        }

        private string senderID;

        [MessageBodyMember(Order = 7, Namespace = "")]
        public string ReceiverID
        {
            get { return receiverID; }
            set { receiverID = value; }
        }

        private string receiverID;

        [MessageBodyMember(Order = 8, Namespace = "")]
        public string CORERuleVersion
        {
            get { return coreRuleVersion; }
            set { coreRuleVersion = value; }
        }

        private string coreRuleVersion;

        [MessageBodyMember(Order = 9, Namespace = "")]
        public string CheckSum
        {
            get { return checkSum; }
            set { checkSum = value; }
        }

        private string checkSum;

        /// <summary>
        /// Payload stays at Order 10, between CheckSum and the error fields.
        /// </summary>
        [MessageBodyMember(Order = 10, Namespace = "")]
        public byte[] Payload
        {
            get { return payload; }
            set { payload = value; }
        }

        private byte[] payload;

        [MessageBodyMember(Order = 11, Namespace = "")]
        public string ErrorCode
        {
            get { return errorCode; }
            set { errorCode = value; }
        }

        private string errorCode;

        /// <summary>
        /// ErrorMessage closes this twelve-member layout at Order 12.
        /// </summary>
        [MessageBodyMember(Order = 12, Namespace = "")]
        public string ErrorMessage
        {
            get { return errorMessage; }
            set { errorMessage = value; }
        }

        private string errorMessage;
    }

    /// <summary>
    /// Acknowledgement of retrieved batch results; the same fields as a batch submission, under its
    /// own envelope element.
    /// </summary>
    [MessageContract(WrapperName = "COREEnvelopeBatchResultsAckSubmission", WrapperNamespace = "http://www.caqh.org/SOAP/WSDL/CORERule2.2.0.xsd")]
    public class BatchResultsAckSubmissionMessage : BatchSubmissionMessage
    {
    }

    /// <summary>
    /// Response to the results acknowledgement; the same fields as the submission response.
    /// </summary>
    [MessageContract(WrapperName = "COREEnvelopeBatchResultsAckSubmissionResponse", WrapperNamespace = "http://www.caqh.org/SOAP/WSDL/CORERule2.2.0.xsd")]
    public class BatchResultsAckSubmissionResponseMessage : BatchSubmissionResponseMessage
    {
    }

    #endregion
}
