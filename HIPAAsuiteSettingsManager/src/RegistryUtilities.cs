using Microsoft.Win32;

namespace HIPAAsuiteSettingsManager
{
    public class RegistryUtilities
    {
        /// <summary>
        /// Copies the key at subKeyPath with all its values and sub-keys from one root to another.
        /// </summary>
        public void CopyKeys(RegistryKey fromRoot, RegistryKey toRoot, string subKeyPath)
        {
            using (var from = fromRoot.OpenSubKey(subKeyPath))
            using (var to = toRoot.CreateSubKey(subKeyPath))
            {
                if (from == null)
                    return;
                foreach (var name in from.GetValueNames())
                    to.SetValue(name, from.GetValue(name), from.GetValueKind(name));
                foreach (var subKeyName in from.GetSubKeyNames())
                    CopyKeys(fromRoot, toRoot, subKeyPath.TrimEnd('\\') + "\\" + subKeyName);
            }
        }
    }
}
