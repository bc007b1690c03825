namespace HIPAAUtilities
{
    /// <summary>
    /// A message with a link, shown to the user by CheckForUpdate.
    /// </summary>
    public class LinkMessage
    {
        public string Message { get; set; }
        public string Link { get; set; }
        public string LinkText { get; set; }
    }
}
