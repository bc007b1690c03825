/*
 * Unwraps the realTimeTransactionResponse body element, whose single member carries the
 * CORERealTimeResponse with its payload type and payload. The empty constructor lets the
 * serializer create the object before it fills that member.
 */
using System.ServiceModel;

namespace EDI_Exchange.SOAP11
{
    [MessageContract(WrapperName = "realTimeTransactionResponse", WrapperNamespace = "http://www.caqh.org/SOAP/WSDL/", IsWrapped = true)]
    public class realTimeTransactionResponse
    {
        [MessageBodyMember(Namespace = "http://www.caqh.org/SOAP/WSDL/", Order = 0)]
        public CORERealTimeResponse realTimeTransactionReturn;

        public realTimeTransactionResponse()
        {
        }

        public realTimeTransactionResponse(CORERealTimeResponse realTimeTransactionReturn)
        {
            this.realTimeTransactionReturn = realTimeTransactionReturn;
        }
    }
}
