using System.ServiceModel;
using System.ServiceModel.Channels;

namespace EDI_Exchange.CoreClient
{
    /// <summary>
    /// Turns a SOAP fault from the partner into a FaultException whose message holds the fault
    /// code and reason, so the caller's catch can show what the partner answered.
    /// </summary>
    public class ClientExceptionHandlingBehavior : ClientInspectorBehavior
    {
        public override void AfterReceiveReply(ref Message reply, object correlationState)
        {
            if (!reply.IsFault)
                return;

            MessageFault fault = MessageFault.CreateFault(reply, int.MaxValue);
            throw new FaultException(fault.Code.Name + ": " + fault.Reason.ToString(), fault.Code);
        }
    }
}
