using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace EDI_Exchange.CoreClient
{
    /// <summary>
    /// An endpoint behaviour that adds itself to the client as a message inspector; the inspector
    /// methods do nothing until a behaviour overrides them.
    /// </summary>
    public abstract class ClientInspectorBehavior : IEndpointBehavior, IClientMessageInspector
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

        public virtual object BeforeSendRequest(ref Message request, IClientChannel channel)
        {
            return null;
        }

        public virtual void AfterReceiveReply(ref Message reply, object correlationState)
        {
        }
    }
}
