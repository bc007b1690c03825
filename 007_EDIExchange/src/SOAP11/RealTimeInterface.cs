using System.ServiceModel;

namespace EDI_Exchange.SOAP11
{
    /// <summary>
    /// SOAP 1.1 service reference of a partner's CORE real-time service (document/literal, wrapped).
    /// </summary>
    [ServiceContract(Namespace = "http://www.caqh.org/SOAP/WSDL/", ConfigurationName = "SOAP11.RealTimeInterface")]
    public interface RealTimeInterface
    {
        [OperationContract(Action = "RealTimeTransaction", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        realTimeTransactionResponse realTimeTransaction(realTimeTransactionRequest request);
    }
}
