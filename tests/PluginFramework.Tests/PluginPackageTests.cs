/*
 * Round-trips a plug-in package file and reads the package manager's configuration section. The
 * first test packs one file under three folder paths, saves, and reopens the package read-only to
 * read the manifest and parts. It then builds the folder tree from the parts alone. The second
 * test maps a standalone config file and reads its products, versions and scanner locations.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using Garletor.Core.PluginFramework.PackageSupport;
using PluginPackageManager;
using Xunit;

namespace Garletor.Core.PluginFramework.Tests
{
    public class PluginPackageTests
    {
        [Fact]
        public void PluginPackage_KeepsItsFilesInFoldersThatThePackageManagerShowsAsATree()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "Plugin.dll");
            File.WriteAllText(file, "assembly");
            string manifestFile = Path.Combine(folder, PackageManifest.FileName);
            File.WriteAllText(manifestFile, "<PluginPackage><PlugInName>Sample</PlugInName><Version>1.2.0.0</Version><Author>Me</Author></PluginPackage>");
            string packageFile = Path.Combine(folder, "Sample.sdlplugin");

            // ReadWrite creates the package file; Save is called inside the using block, before
            // the package is disposed.
            using (var package = new PluginPackage(packageFile, FileAccess.ReadWrite))
            {
                package.PackageManifest = new PackageManifest(manifestFile);
                package.AddPart(file, "");
                package.AddPart(file, "fr");
                package.AddPart(file, "a\\b");
                package.Save();
            }

            PluginPackagePart[] parts;
            using (var package = new PluginPackage(packageFile, FileAccess.Read))
            {
                Assert.Equal("Sample", package.PackageManifest.PlugInName);
                Assert.Equal(new Version(1, 2, 0, 0), package.PackageManifest.Version);
                // The parts are kept after the package is closed, and the folder tree below is
                // built from that array alone.
                parts = package.Parts;
            }

            PluginPackageFolder root = PluginPackageFolder.CreateFolderHierarchy(parts);
            Assert.Equal("Plugin.dll", root.Parts.Single().Name);
            // The root holds the part added with an empty folder and two child folders, "a" and
            // "fr"; "b" sits under "a".
            Assert.Equal(new[] { "a", "fr" }, root.ChildFolders.Select(f => f.Name).OrderBy(n => n));
            // The lookup with "A" and "B" finds the folder created as "a\\b", so segment names
            // match regardless of case. With create set to false, nothing is added.
            PluginPackageFolder b = root.GetSubFolder(new[] { "A", "B" }, create: false);
            Assert.Equal("a\\b", b.RelativePath);
            // Counts parts in every folder: one at the root, one in fr and one in a\b, making 3.
            Assert.Equal(3, root.GetAllParts().Count());
        }

        [Fact]
        public void PluginConfigurationSection_ReadsProductsVersionsAndScannerLocations()
        {
            string configFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".config");
            // The section's type is declared in configSections, which is what lets GetSection
            // return a PluginConfigurationSection.
            File.WriteAllText(configFile,
                "<configuration><configSections><section name=\"packagemanager\" type=\"PluginPackageManager.PluginConfigurationSection, PluginPackageManager\"/></configSections>" +
                "<packagemanager><products><product name=\"Studio\"><versions>" +
                "<version number=\"2012\"><scannerlocations><scannerlocation directory=\"one\"/><scannerlocation directory=\"two\"/></scannerlocations></version>" +
                "<version number=\"2013\"><scannerlocations/></version>" +
                "</versions></product></products></packagemanager></configuration>");

            // Reads the temp file in place of the test process's own configuration file.
            Configuration configuration = ConfigurationManager.OpenMappedExeConfiguration(
                new ExeConfigurationFileMap { ExeConfigFilename = configFile }, ConfigurationUserLevel.None);
            var section = (PluginConfigurationSection)configuration.GetSection("packagemanager");

            ProductConfigElement product = section.Products.Cast<ProductConfigElement>().Single();
            Assert.Equal("Studio", product.Name);
            // Versions come back in document order; 2013 has an empty scannerlocations list.
            Assert.Equal(new[] { "2012", "2013" }, product.Versions.Cast<ProductVersionConfigElement>().Select(v => v.Name));
            Assert.Equal(new[] { "one", "two" }, product.Versions.Cast<ProductVersionConfigElement>().First().ScannerLocations.Cast<ScannerLocationConfigElement>().Select(l => l.Directory));
        }
    }
}
