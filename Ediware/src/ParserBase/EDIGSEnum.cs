namespace Ediware.ParserBase
{
    /// <summary>
    /// Element positions of GS; index n of the GS array holds element n.
    /// </summary>
    public enum EDIGSEnum
    {
        GS_06_GroupControlNumber = 6
    }
}
