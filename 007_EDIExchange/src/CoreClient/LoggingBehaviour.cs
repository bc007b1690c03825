using System.ServiceModel;
using System.ServiceModel.Channels;
using HIPAAUtilities;

namespace EDI_Exchange.CoreClient
{
    /// <summary>
    /// Writes each CORE request and reply of a channel to the real-time log under the payload ID.
    /// Without a DBHelper nothing is written.
    /// </summary>
    public class LoggingBehaviour : ClientInspectorBehavior
    {
        private readonly DBHelper helper;
        private readonly string payloadID;

        public LoggingBehaviour(DBHelper helper, string payloadID)
        {
            this.helper = helper;
            this.payloadID = payloadID;
        }

        public override object BeforeSendRequest(ref Message request, IClientChannel channel)
        {
            request = WriteToLog(request, "CORE Request");
            return null;
        }

        public override void AfterReceiveReply(ref Message reply, object correlationState)
        {
            reply = WriteToLog(reply, "CORE Reply");
        }

        /// <summary>
        /// A message can be read once, so the log reads a buffered copy and the channel goes on with
        /// another copy of the same buffer.
        /// </summary>
        private Message WriteToLog(Message message, string writtenAt)
        {
            if (helper == null)
                return message;

            MessageBuffer buffer = message.CreateBufferedCopy(int.MaxValue);
            helper.SaveToRealTimeLog(payloadID, writtenAt, buffer.CreateMessage().ToString());
            return buffer.CreateMessage();
        }
    }
}
