/*
 * Four batch exchanges form one WCF contract, each taking and returning a message contract type.
 * Because the reply action is "*", a reply with any action is matched to the call.
 */
using System.ServiceModel;
using EDI_Exchange.CoreClient.MessageContracts;

namespace EDI_Exchange.CoreClient.OperationContracts
{
    /// <summary>
    /// CORE batch operations of the CAQH CORE 2.2.0 WSDL, sent MTOM encoded; each method carries the
    /// WSDL's operation name and action.
    /// </summary>
    [ServiceContract(Namespace = "http://www.caqh.org/SOAP/WSDL/")]
    public interface IMTOM
    {
        [OperationContract(Name = "BatchSubmitTransaction", Action = "BatchSubmitTransaction", ReplyAction = "*")]
        BatchSubmissionResponseMessage BatchSubmitTransaction(BatchSubmissionMessage request);

        /// <summary>
        /// The method name differs from the operation on the wire; Name and Action send
        /// BatchSubmitAckRetrievalTransaction.
        /// </summary>
        [OperationContract(Name = "BatchSubmitAckRetrievalTransaction", Action = "BatchSubmitAckRetrievalTransaction", ReplyAction = "*")]
        BatchSubmissionAckRetrievalResponseMessage BatchResultsAckRetrieval(BatchSubmissionAckRetrievalRequestMessage request);

        /// <summary>
        /// The method name drops "Transaction", and Name restores it for the wire.
        /// </summary>
        [OperationContract(Name = "BatchResultsRetrievalTransaction", Action = "BatchResultsRetrievalTransaction", ReplyAction = "*")]
        BatchResultsRetrievalResponseMessage BatchResultsRetrieval(BatchResultsRetrievalRequestMessage request);

        /// <summary>
        /// Name and Action carry the full operation name, which the method name shortens.
        /// </summary>
        [OperationContract(Name = "BatchResultsAckSubmitTransaction", Action = "BatchResultsAckSubmitTransaction", ReplyAction = "*")]
        BatchResultsAckSubmissionResponseMessage BatchResultsAckSubmit(BatchResultsAckSubmissionMessage request);
    }
}
