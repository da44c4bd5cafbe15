using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Garletor.Core.PluginFramework.PackageSupport
{
    /// <summary>
    /// The manifest of a plug-in package (pluginpackage.manifest.xml): a root element whose
    /// children are PlugInName, Version, Description, Author, RequiredProduct (with its
    /// minversion and maxversion attributes) and AdditionalFiles, a list of AdditionalFile
    /// elements naming files of the plug-in's output folder that go into the package.
    /// </summary>
    public class PackageManifest
    {
        /// <summary>
        /// The name of the manifest, in the project folder and in the package.
        /// </summary>
        public const string FileName = "pluginpackage.manifest.xml";

        private readonly XDocument _document;

        /// <summary>
        /// Reads the manifest from a file.
        /// </summary>
        public PackageManifest(string manifestFilePath)
            : this(XDocument.Load(manifestFilePath))
        {
        }

        /// <summary>
        /// Reads the manifest from a stream.
        /// </summary>
        public PackageManifest(Stream stream)
            : this(XDocument.Load(stream))
        {
        }

        private PackageManifest(XDocument document)
        {
            if (document.Root == null)
            {
                throw new InvalidDataException("The plug-in package manifest has no root element.");
            }
            _document = document;
        }

        public string PlugInName
        {
            get { return ElementValue("PlugInName"); }
        }

        public string Description
        {
            get { return ElementValue("Description"); }
        }

        public string Author
        {
            get { return ElementValue("Author"); }
        }

        /// <summary>
        /// Gets the version of the package; throws when it is missing or not a version.
        /// </summary>
        public Version Version
        {
            get { return new Version(ElementValue("Version")); }
        }

        /// <summary>
        /// Gets the lowest product version the package runs in, or null.
        /// </summary>
        public Version MinRequiredProductVersion
        {
            get { return RequiredProductVersion("minversion"); }
        }

        /// <summary>
        /// Gets the highest product version the package runs in, or null.
        /// </summary>
        public Version MaxRequiredProductVersion
        {
            get { return RequiredProductVersion("maxversion"); }
        }

        /// <summary>
        /// Gets the files, relative to the plug-in's output folder, that go into the package
        /// besides the assembly and its manifests.
        /// </summary>
        public IEnumerable<string> AdditionalFiles
        {
            get
            {
                XElement list = _document.Root.Element("AdditionalFiles");
                return list == null
                    ? new string[0]
                    : list.Elements("AdditionalFile").Select(element => element.Value.Trim()).ToArray();
            }
        }

        /// <summary>
        /// Writes the manifest to a stream.
        /// </summary>
        public void Save(Stream stream)
        {
            _document.Save(stream);
        }

        private string ElementValue(string name)
        {
            XElement element = _document.Root.Element(name);
            return element == null ? null : element.Value;
        }

        private Version RequiredProductVersion(string attributeName)
        {
            XElement requiredProduct = _document.Root.Element("RequiredProduct");
            string value = requiredProduct == null ? null : (string)requiredProduct.Attribute(attributeName);
            return string.IsNullOrEmpty(value) ? null : new Version(value);
        }
    }
}
