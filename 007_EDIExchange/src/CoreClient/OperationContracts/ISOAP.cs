using System.ServiceModel;
using EDI_Exchange.CoreClient.MessageContracts;

namespace EDI_Exchange.CoreClient.OperationContracts
{
    /// <summary>
    /// CORE real-time operation of the CAQH CORE 2.2.0 WSDL; the action is the operation name the
    /// WSDL gives, and any reply action is accepted.
    /// </summary>
    [ServiceContract(Namespace = "http://www.caqh.org/SOAP/WSDL/")]
    public interface ISOAP
    {
        [OperationContract(Action = "RealTimeTransaction", ReplyAction = "*")]
        RealTimeResponseMessage RealTimeTransaction(RealTimeRequestMessage request);
    }
}
