/*
 * Lets one channel object both call the service and be opened or closed.
 */
using System.ServiceModel;

namespace EDI_Exchange.SOAP11
{
    public interface RealTimeInterfaceChannel : RealTimeInterface, IClientChannel
    {
    }
}
