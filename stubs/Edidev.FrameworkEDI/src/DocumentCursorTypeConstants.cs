// Stand-in for the Edidev FREDI SEF framework (commercial, not served): the cursor kinds of a document;
// every document here is read whole, whatever the cursor.
namespace Edidev.FrameworkEDI
{
    public enum DocumentCursorTypeConstants
    {
        DocumentCursorStrict = 1
    }
}
