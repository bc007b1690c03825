namespace HIPAAUtilities.Database
{
    /// <summary>
    /// Names of the registry values that hold the connection settings.
    /// </summary>
    public class DbRegNames
    {
        public string RegType { get; set; } = "Type";
        public string RegDsn { get; set; } = "DSN";
        public string RegDatabase { get; set; } = "Database";
        public string RegUser { get; set; } = "Username";
        public string RegPswd { get; set; } = "Password";
        public string RegPort { get; set; } = "Port";
        public string RegDirectCon { get; set; } = "DirectConnection";
        public string RegTested { get; set; } = "Tested";
    }
}
