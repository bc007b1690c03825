using System;
using HIPAAUtilities;
using Microsoft.Win32;

namespace Security.Tests.Utilities
{
    /// <summary>
    /// The settings of a program, made the current RegistryUtil as a program's own wrapper makes
    /// itself; Dispose removes them.
    /// </summary>
    public sealed class TestSettings : RegistryUtil, IDisposable
    {
        private const string ProductKey = @"Software\HIPAAsuite\SecurityTestsUtilities";

        public TestSettings() : base("Security Tests Utilities")
        {
            CommonDatabaseKeys();
            AddItem("LastDirectory", "Setup");
            _childInstance = this;
        }

        public void Dispose()
        {
            _childInstance = null;
            Registry.CurrentUser.DeleteSubKeyTree(ProductKey, false);
        }
    }
}
