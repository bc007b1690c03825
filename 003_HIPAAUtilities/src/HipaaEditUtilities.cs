/*
 * Two enums: the EDI versions 4010 and 5010 as 0 and 1, and four horizontal ruler styles.
 */
namespace HIPAAUtilities
{

    public enum EdiVersions
    {
        v4010 = 0,
        v5010 = 1
    }

    public enum HorizontalRulerStyle
    {
        Diamonds = 0,
        BoldLine = 1,
        DoubleLine = 2,
        SingleLine = 3,
    }



}
