/*
 * Named element positions for the envelope and for 999 acknowledgment segments. The same numbers
 * recur across segments, so a member is only meaningful against the array of its own segment.
 */
namespace Ediware.ParserBase
{
    /// <summary>
    /// Element positions of a 999. ISA and GS members index the envelope arrays, where index n holds
    /// element n; the other members index a segment's element list, where element 01 is at 0.
    /// </summary>
    public enum EDIAckEnum
    {
        /// <summary>
        /// ISA and GS members equal the element number itself, so ISA13 is read at index 13 and
        /// GS04 at index 4.
        /// </summary>
        ISA_01_AuthInfoType = 1,
        ISA_02_AuthInfo = 2,
        ISA_03_SecurityInfoType = 3,
        ISA_04_SecurityInfo = 4,
        ISA_07_ReceiverIDType = 7,
        ISA_08_ReceiverID = 8,
        ISA_09_Date = 9,
        ISA_10_Time = 10,
        ISA_13_ControlNumber = 13,
        ISA_14_AcknledgmentRequested = 14,

        GS_02_ApplicationSenderCode = 2,
        GS_03_ApplicationReceiversCode = 3,
        GS_04_Date = 4,
        GS_05_Time = 5,
        GS_08_VersionIdentifierCode = 8,

        /// <summary>
        /// From here on each member is the element number minus one, as in a SegmentReadArray
        /// element list: AK1_02 is 1 and AK9_04 is 3.
        /// </summary>
        AK1_01_FunctionalIdentifierCode = 0,
        AK1_02_GroupControlNumber = 1,
        AK1_03_VersionIdentifierCode = 2,

        AK2_01_TransactionSetIdentifierCode = 0,
        AK2_02_TransactionSetControlNumber = 1,

        IK3_01_SegmentIDCode = 0,
        IK3_02_SegmentPositionInTransactionSet = 1,
        IK3_03_LoopIdentifierCode = 2,
        IK3_04_SegmentSyntaxErrorCode = 3,

        IK4_01_PositionInSegment = 0,
        IK4_02_ReferenceNumberInSegmentDefinition = 1,
        IK4_03_DataElementSyntaxErrorCode = 2,
        IK4_04_CopyOfBadDataElement = 3,

        CTX_01_ContextName = 0,
        CTX_02_SegmentIDCode = 1,
        CTX_03_SegmentPositionInTransactionSet = 2,
        CTX_04_LoopIdentifierCode = 3,
        CTX_05_FirstChoiceOfPositions = 4,
        CTX_06_FirstChoiceOfElementReference = 5,

        IK5_01_ImplementationTransactionSetAcknowledgmentCode = 0,

        AK9_01_FunctionalGroupAcknowledgmentCode = 0,
        AK9_02_NumberOfTransactionSetIncluded = 1,
        AK9_03_NumberOfReceivedTransactionSets = 2,
        AK9_04_NumberOfAcceptedTransactionSets = 3
    }
}
