/*
 * Segment id strings for the envelope pairs ISA/IEA, GS/GE and ST/SE and for the 999 segments AK1,
 * AK2, IK3, IK4, CTX, IK5 and AK9; each constant's value equals its own name.
 */
namespace Ediware.ParserBase
{
    /// <summary>
    /// Segment ids of the envelope and of the 999 acknowledgment.
    /// </summary>
    public static class EDISegmentName
    {
        public const string ISA = "ISA";
        public const string GS = "GS";
        public const string ST = "ST";
        public const string SE = "SE";
        public const string GE = "GE";
        public const string IEA = "IEA";
        public const string AK1 = "AK1";
        public const string AK2 = "AK2";
        public const string IK3 = "IK3";
        public const string IK4 = "IK4";
        public const string CTX = "CTX";
        public const string IK5 = "IK5";
        public const string AK9 = "AK9";
    }
}
