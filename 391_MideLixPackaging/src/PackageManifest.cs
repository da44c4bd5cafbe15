/*
 * Parses a package's manifest.xml stream once, in the constructor, into read-only values, and
 * serves as its own IRequiredProduct so that the manifest and its product range come from one
 * object. A root other than Package throws InvalidDataException.
 */
using System.IO;
using System.Xml.Linq;

namespace MideLix.Packaging
{
    /// <summary>
    /// A package's manifest, read from the package's manifest.xml:
    /// &lt;Package Name="" Version="" Author="" EntryAssembly=""&gt;&lt;RequiredProduct Name="" MinVersion="" MaxVersion=""/&gt;&lt;/Package&gt;.
    /// </summary>
    internal class PackageManifest : IPackageManifest, IRequiredProduct
    {
        public const string EntryName = "manifest.xml";

        private readonly string _productName;
        private readonly string _minVersion;
        private readonly string _maxVersion;

        public PackageManifest(string location, Stream manifest)
        {
            Location = location;
            // XDocument.Load reads the whole stream here, so the caller may close the stream once
            // the constructor returns, as ZipPacker.ReadPackage does.
            var package = XDocument.Load(manifest).Root;
            // Only the local name is compared, so a Package root in any XML namespace passes this
            // check.
            if (package == null || package.Name.LocalName != "Package")
            {
                throw new InvalidDataException($"The manifest of {location} has no Package element.");
            }

            // Casting a missing attribute to string gives null, so an absent Name, Version, Author
            // or EntryAssembly leaves that property null instead of throwing.
            PluginName = (string)package.Attribute("Name");
            Version = (string)package.Attribute("Version");
            Author = (string)package.Attribute("Author");
            EntryAssembly = (string)package.Attribute("EntryAssembly");
            var product = package.Element("RequiredProduct");
            // With no RequiredProduct element, product is null, so the name becomes an empty
            // string and both bounds become "*".
            _productName = (string)product?.Attribute("Name") ?? string.Empty;
            // A missing bound allows every version on that side.
            _minVersion = (string)product?.Attribute("MinVersion") ?? "*";
            _maxVersion = (string)product?.Attribute("MaxVersion") ?? "*";
        }

        public string Location { get; }

        public string PluginName { get; }

        public string Version { get; }

        public string Author { get; }

        public string EntryAssembly { get; }

        /// <summary>
        /// Returns this object; the product members below are explicit implementations, so they are
        /// reached only through this property.
        /// </summary>
        public IRequiredProduct RequiredProduct => this;

        string IRequiredProduct.Name => _productName;

        string IRequiredProduct.MinVersion => _minVersion;

        string IRequiredProduct.MaxVersion => _maxVersion;
    }
}
