/*
 * Plain holder of a trading partner's envelope values: receiver and sender codes, source entity
 * data, and the ISA authorization and security elements. Nothing here checks or fills them, and
 * each starts null.
 */
namespace HIPAAUtilities
{
    /// <summary>
    /// The EDI envelope identifiers of a trading partner.
    /// </summary>
    public class EDIIdentification
    {
        public string ReceiverID { get; set; }
        public string ReceiverIDQualifier { get; set; }
        public string ReceiverAppCode { get; set; }
        public string SenderAppCode { get; set; }
        public string EDINo { get; set; }
        public string AssignedID { get; set; }
        public string Version4010or5010 { get; set; }
        public string SourceEntityID { get; set; }
        public string SourceIDQualifier { get; set; }
        public string SourceID { get; set; }
        public string SourceName { get; set; }
        /// <summary>
        /// Values for ISA01 to ISA04, the first four interchange header elements.
        /// </summary>
        public string ISA01AuthInfoQualifier { get; set; }
        public string ISA02AuthInfo { get; set; }
        public string ISA03SecurityInfoQualifier { get; set; }
        public string ISA04SecurityInfo { get; set; }
    }
}
