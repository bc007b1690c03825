/*
 * Tests RegistryBase through TestRegistry for one test product. A value written by one store
 * instance is read by a new one. Encrypted values do not appear as plain text in the registry.
 * Unknown or repeated names throw. A saved JSON settings file is used instead of the registry.
 * EncryptionUtil returns long text unchanged. Dispose deletes both the registry key and any
 * settings file.
 */
using System;
using System.IO;
using HIPAABase;
using HIPAAsuiteSettingsManager;
using Microsoft.Win32;
using Xunit;

namespace Security.Tests.HIPAABase
{
    public class SettingsTests : IDisposable
    {
        private const string Product = "Security Tests";
        private const string ProductKey = @"Software\HIPAAsuite\SecurityTests";

        public void Dispose()
        {
            Registry.CurrentUser.DeleteSubKeyTree(ProductKey, false);
            var file = new RegistryKeyJson(Product);
            if (file.FileSettingsExists)
                file.DeleteFileSettings();
        }

        [Fact]
        public void ValuesWrittenByOneStoreAreReadByTheNextAndSecretsAreStoredEncrypted()
        {
            var settings = new TestRegistry(Product);
            settings.AddItem("OutputFolder", "Setup");
            // A name must be registered with AddItem before the indexer accepts it.
            settings["OutputFolder"] = @"C:\Out";
            settings.SetEncryptedValue("ProxyPass", "p@ss wörd");

            // The encrypted value is stored under the QLM subkey, and what is stored there must
            // differ from the plain text.
            using (var key = Registry.CurrentUser.OpenSubKey(ProductKey + @"\QLM"))
                Assert.NotEqual("p@ss wörd", key.GetValue("ProxyPass"));

            var next = new TestRegistry(Product);
            next.AddItem("OutputFolder", "Setup");
            Assert.Equal(@"C:\Out", next.StringValue("OutputFolder"));
            Assert.Equal("p@ss wörd", next.GetEncryptedValue("ProxyPass"));
            // An encrypted value that was never set reads back as an empty string.
            Assert.Equal("", next.GetEncryptedValue("LastV"));
        }

        [Fact]
        public void UnknownAndRepeatedNamesAreRefused()
        {
            var settings = new TestRegistry(Product);

            // Assert.Throws needs exactly System.Exception, so both reading and writing an
            // unregistered name throw that base type.
            Assert.Throws<Exception>(() => settings["NotRegistered"]);
            Assert.Throws<Exception>(() => settings["NotRegistered"] = "x");
            // ProxyHost is already registered by the base store, so registering it again throws.
            Assert.Throws<Exception>(() => settings.AddItem("ProxyHost", "QLM"));
            Assert.False(settings.Exists("NotRegistered"));
        }

        [Fact]
        public void ASettingsFileTakesThePlaceOfTheRegistry()
        {
            new RegistryKeyJson(Product).SaveToJsonFile();

            var settings = new TestRegistry(Product);
            settings.AddItem("OutputFolder", "Setup", @"C:\Out");
            settings["DatabaseFeature"] = "0";

            // Once a settings file exists, writes go to it and the product's registry key is never
            // created.
            Assert.Null(Registry.CurrentUser.OpenSubKey(ProductKey));
            var next = new TestRegistry(Product);
            Assert.Equal(@"C:\Out", next.StringValue("OutputFolder"));
            Assert.Equal("0", next.StringValue("DatabaseFeature"));
            Assert.True(next.Exists("ProxyHost"));
        }

        [Fact]
        public void EncryptedTextComesBackWhole()
        {
            // "Zürich 12345 " is 13 characters, so the text is 2,600 characters long and includes
            // a non-ASCII letter.
            var text = string.Concat(System.Linq.Enumerable.Repeat("Zürich 12345 ", 200));

            var encrypted = EncryptionUtil.SetEncryptedString(text);

            // The encrypted form ends with a ":PBKDF2" marker, and both decoders must turn it back
            // into the same text; an empty input decodes to an empty string.
            Assert.EndsWith(":PBKDF2", encrypted);
            Assert.DoesNotContain("Zürich", encrypted);
            Assert.Equal(text, EncryptionUtil.GetEncryptedString(encrypted));
            Assert.Equal(text, EncryptionUtil.GetEncryptedStringAlt(encrypted));
            Assert.Equal("", EncryptionUtil.GetEncryptedString(""));
        }
    }
}
