// Stand-in for the Edidev FREDI SEF framework (commercial, not served): the kinds of schema LoadSchema takes.
namespace Edidev.FrameworkEDI
{
    public enum SchemaTypeIDConstants
    {
        SEFFileSchema = 1
    }
}
