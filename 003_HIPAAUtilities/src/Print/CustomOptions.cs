using System.Collections.Generic;

namespace HIPAAUtilities.Print
{
    /// <summary>
    /// The options a program offers for naming its output, kept under one registry value.
    /// </summary>
    public abstract class CustomOptions
    {
        protected readonly RegistryUtil _reg;
        protected readonly string _regKey;

        protected CustomOptions(RegistryUtil reg, string regKey)
        {
            _reg = reg;
            _regKey = regKey;
        }

        protected abstract List<CustomOption> SetOptions();
    }
}
