/*
 * Holds one key and value pair as two settable strings.
 */
namespace HIPAAUtilities.Database
{
    public class EssentialField
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }
}
