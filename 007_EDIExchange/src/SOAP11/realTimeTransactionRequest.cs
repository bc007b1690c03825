/*
 * Wraps a CORERealTimeRequest in a realTimeTransaction element, so the SOAP body has the wrapped
 * shape the contract declares. The empty constructor is there for the serializer.
 */
using System.ServiceModel;

namespace EDI_Exchange.SOAP11
{
    [MessageContract(WrapperName = "realTimeTransaction", WrapperNamespace = "http://www.caqh.org/SOAP/WSDL/", IsWrapped = true)]
    public class realTimeTransactionRequest
    {
        [MessageBodyMember(Namespace = "http://www.caqh.org/SOAP/WSDL/", Order = 0)]
        public CORERealTimeRequest request;

        public realTimeTransactionRequest()
        {
        }

        public realTimeTransactionRequest(CORERealTimeRequest request)
        {
            this.request = request;
        }
    }
}
