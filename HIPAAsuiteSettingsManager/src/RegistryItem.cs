namespace HIPAAsuiteSettingsManager
{
    /// <summary>
    /// One setting: its value, its value name and the key path it sits under.
    /// </summary>
    public struct RegistryItem
    {
        public RegistryItem(object valueOfItem, string valueName, string registryPath)
        {
            ValueOfItem = valueOfItem;
            ValueName = valueName;
            RegistryPath = registryPath;
        }

        public object ValueOfItem { get; set; }
        public string ValueName { get; }
        public string RegistryPath { get; }
    }
}
