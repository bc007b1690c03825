// Stand-in for the Edidev FREDI SEF framework (commercial, not served): the handler of a document's ProgressNotify.
namespace Edidev.FrameworkEDI
{
    public delegate void ProgressNotifyEventHandler(ediProgressNotify ProgressNotify);
}
