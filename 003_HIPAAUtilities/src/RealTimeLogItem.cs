namespace HIPAAUtilities
{
    /// <summary>
    /// One row of RealTime_Log waiting for DBHelper.BulkWrite.
    /// </summary>
    public class RealTimeLogItem
    {
        public string PayloadId { get; set; }
        public string LogText { get; set; }
        public string WrittenAt { get; set; }
        public string WrittenOn { get; set; }
    }
}
