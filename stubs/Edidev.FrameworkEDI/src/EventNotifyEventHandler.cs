// Stand-in for the Edidev FREDI SEF framework (commercial, not served): the handler of a document's EventNotify.
namespace Edidev.FrameworkEDI
{
    public delegate void EventNotifyEventHandler(ediEventNotify EventNotify);
}
