// Stand-in for the Edidev FREDI SEF framework (commercial, not served): the schema collection options (kept, not acted on).
namespace Edidev.FrameworkEDI
{
    public enum SchemasOptionIDConstants
    {
        OP_SetAsDefaultSEF = 1
    }
}
