using HIPAABase;

namespace Security.Tests.HIPAABase
{
    /// <summary>A fresh settings store for one product, as the programs' registry wrappers build it.</summary>
    public class TestRegistry : RegistryBase
    {
        public TestRegistry(string productName) : base(productName)
        {
        }
    }
}
