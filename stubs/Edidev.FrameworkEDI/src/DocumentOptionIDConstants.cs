// Stand-in for the Edidev FREDI SEF framework (commercial, not served): the document options (kept, not acted on).
namespace Edidev.FrameworkEDI
{
    public enum DocumentOptionIDConstants
    {
        OP_UseInterchangeNoteProcessing = 1,
        OP_LoadEDIDocument = 2
    }
}
