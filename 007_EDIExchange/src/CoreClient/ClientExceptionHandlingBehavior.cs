using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace EDI_Exchange.CoreClient
{
    /// <summary>
    /// Turns a SOAP fault from the partner into a FaultException whose message holds the fault
    /// code and reason, so the caller's catch can show what the partner answered.
    /// </summary>
    public class ClientExceptionHandlingBehavior : IEndpointBehavior, IClientMessageInspector
    {
        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            clientRuntime.MessageInspectors.Add(this);
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
        }

        public void Validate(ServiceEndpoint endpoint)
        {
        }

        public object BeforeSendRequest(ref Message request, IClientChannel channel)
        {
            return null;
        }

        public void AfterReceiveReply(ref Message reply, object correlationState)
        {
            if (!reply.IsFault)
                return;

            MessageFault fault = MessageFault.CreateFault(reply, int.MaxValue);
            throw new FaultException(fault.Code.Name + ": " + fault.Reason.ToString(), fault.Code);
        }
    }
}
