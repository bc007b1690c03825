/*
 * Holds one interchange's ISA and GS text. The constructor derives the interchange and group IDs
 * from a single timestamp.
 */
using System;
using DynamicArrayNamespace;

namespace HIPAAUtilities.CreateFiles
{
    public class EDIEnvelope
    {
        public string ISA { get; set; }
        public string GS { get; set; }
        public DateTime DateToUse { get; }
        public string InterchangeID { get; }
        public string GroupID { get; set; }

        public bool IsCorrect
        {
            get
            {
                // A well-formed ISA with single-character delimiters is 105 characters plus the
                // terminator, which gives 106.
                return ISA != null && GS != null && ISA.Length == 106 && GS.Length > 0;
            }
        }

        public DynamicArray ISASegment { get; set; }

        public DynamicArray GSSegment { get; set; }

        public EDIVersion FileVersion { get; set; }

        public EDIEnvelope(DateTime dateToUse, string predefinedGroupID = null)
        {
            DateToUse = dateToUse;
            // Day-of-year plus HHmmss, padded to nine digits. Day 32 at 09:05:07 gives
            // "032090507", and GroupID becomes "32090507".
            InterchangeID = (dateToUse.DayOfYear.ToString() + dateToUse.ToString("HHmmss")).PadLeft(9, '0');
            GroupID = string.IsNullOrEmpty(predefinedGroupID) ? InterchangeID?.TrimStart('0') : predefinedGroupID;
        }
    }
}
