using System.Collections.Generic;

namespace HIPAABase.License
{
    /// <summary>
    /// A product of the suite and the places where keys for it are stored.
    /// </summary>
    public class ProductLicensingInfo
    {
        public IxreNixProduct Product { get; set; }
        public List<LicensingPath> LicensingPaths { get; set; }
    }
}
