/*
 * Lists and deletes the license keys of the suite's products. The product list comes from an
 * embedded CSV resource converted by CsvToIxrenixProductConverter. Each product is probed in the
 * registry and file stores, and only the stores whose read succeeds are kept as LicensingPaths.
 * Deletion walks those paths, then empties the list so the info object matches the stores. Every
 * QLM call goes through a fresh QlmLicense from LicenseFor, which defines the product and selects
 * the store first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using QlmLicenseLib;

namespace HIPAABase.License
{
    /// <summary>
    /// Lists the keys stored for the products of the suite (Products.csv, embedded) in every key
    /// store, and deletes them.
    /// </summary>
    public static class ProductsLicensingControlPanel
    {
        /// <summary>
        /// The registry is probed before the file, and LicensingPaths keeps that order.
        /// </summary>
        private static readonly EStoreKeysTo[] KeyStores = { EStoreKeysTo.Registry, EStoreKeysTo.File };

        public static IEnumerable<ProductLicensingInfo> GetProductsLicensingInfo()
        {
            // The name must match the embedded resource exactly; when it does not,
            // GetManifestResourceStream returns null and the StreamReader constructor throws.
            using (var stream = typeof(ProductsLicensingControlPanel).Assembly.GetManifestResourceStream("HIPAABase.License.Products.csv"))
            using (var reader = new StreamReader(stream))
            {
                // The ToList calls run every key read here, once, rather than again on each
                // enumeration of the result.
                return CsvToIxrenixProductConverter.Convert(reader.ReadToEnd()).Select(product => new ProductLicensingInfo
                {
                    Product = product,
                    LicensingPaths = KeyStores.Select(store => ReadKeys(product, store)).Where(path => path != null).ToList()
                }).ToList();
            }
        }

        public static void DeleteProductLicensingInformation(ProductLicensingInfo info)
        {
            foreach (var path in info.LicensingPaths)
                LicenseFor(info.Product, path.Location).DeleteKeys();
            // Reached only after every DeleteKeys call returns; if one throws, the list keeps all
            // of its paths.
            info.LicensingPaths.Clear();
        }

        private static LicensingPath ReadKeys(IxreNixProduct product, EStoreKeysTo store)
        {
            string activationKey = "", computerKey = "";
            try
            {
                // Both a false result and any exception count as no keys in that store, so one
                // failing store does not stop the listing.
                if (!LicenseFor(product, store).ReadKeys(ref activationKey, ref computerKey))
                    return null;
            }
            catch (Exception)
            {
                return null;
            }
            return new LicensingPath { Location = store, ActivationKey = activationKey, ComputerKey = computerKey };
        }

        private static QlmLicense LicenseFor(IxreNixProduct product, EStoreKeysTo store)
        {
            var license = new QlmLicense();
            // Only the product name and persistency key vary; the other arguments are the same for
            // every product.
            license.DefineProduct(0, product.ProductName, 1, 0, "", product.PersistencyKey);
            license.StoreKeysLocation = store;
            return license;
        }
    }
}
