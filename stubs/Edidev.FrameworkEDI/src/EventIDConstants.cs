// Stand-in for the Edidev FREDI SEF framework (commercial, not served): the ids of the events a document raises.
namespace Edidev.FrameworkEDI
{
    public enum EventIDConstants
    {
        EV_DocumentError = 1,
        EV_DocumentWarning = 2,
        EV_InterchangeHeader = 3,
        EV_ACK_TA1End = 4,
        EV_FunctionalHeader = 5,
        EV_TransactionHeader = 6,
        EV_DataSegmentWarning = 7,
        EV_DataSegmentError = 8,
        EV_DataElementWarning = 9,
        EV_SchemaError = 10,
        EV_SchemaWarning = 11,
        EV_TransactionSetSchemaError = 12,
        EV_TransactionSetSchemaWarning = 13
    }
}
