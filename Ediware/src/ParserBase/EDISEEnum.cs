namespace Ediware.ParserBase
{
    /// <summary>
    /// Element positions of the ST/SE pair; index n of the ST array holds element n.
    /// </summary>
    public enum EDISEEnum
    {
        ST_02_ControlNumber = 2
    }
}
