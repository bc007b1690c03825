// Stand-in for the Edidev FREDI SEF framework (commercial, not served): one event of a document.
// Severity carries the event id (an EventIDConstants value); ErrorCode and ErrorDescription are
// set for error and warning events and stay 0 / "" for the envelope header and trailer events.
namespace Edidev.FrameworkEDI
{
    public class ediEventNotify
    {
        internal ediEventNotify(EventIDConstants eventId, int errorCode, string errorDescription)
        {
            Severity = (int)eventId;
            ErrorCode = errorCode;
            ErrorDescription = errorDescription ?? "";
        }

        public int Severity { get; }

        public int ErrorCode { get; }

        public string ErrorDescription { get; }
    }
}
