/*
 * Builds a PluginPackageInfo from a plugin package file on disk. It opens the file as an Open
 * Packaging Conventions package and reads the manifest part at its root as text. It then parses
 * that XML and copies the plugin name, version, description, author and maximum required product
 * version into the result. Path is set from the argument first. The other fields keep their
 * defaults when the manifest text is empty or an element is absent.
 */
using System;
using System.IO;
using System.IO.Packaging;
using System.Xml;
using Microsoft.Extensions.Logging;
using Garletor.AppStoreIntegration.Model;

namespace Garletor.AppStoreIntegration.Helpers
{
    public class PluginPackageInfoFactory
    {
        private readonly ILogger<PluginPackageInfoFactory> _log;
        public PluginPackageInfoFactory(ILogger<PluginPackageInfoFactory> log)
        {
            _log = log;
        }

        /// <summary>
        /// Errors from opening the package or finding the manifest part are not caught here, so a
        /// missing file or a package without the manifest throws to the caller.
        /// </summary>
        public PluginPackageInfo CreatePluginPackageInfo(string pluginPackagePath)
        {
            var packageInfo = new PluginPackageInfo
            {
                Path = pluginPackagePath
            };

            var manifestContent = GetManifestContent(pluginPackagePath);
            if (!string.IsNullOrEmpty(manifestContent))
            {
                SetPluginInfo(manifestContent, packageInfo, _log);
            }

            return packageInfo;
        }

        private static string GetManifestContent(string manifestFilePath)
        {
            // Package part URIs are relative to the package root, so the leading slash addresses
            // the manifest at the top level.
            const string relativePath = "/pluginpackage.manifest.xml";
            string manifest;
            using (var package = Package.Open(manifestFilePath, FileMode.Open))
            {
                var partUri = new Uri(relativePath, UriKind.Relative);
                var part = package.GetPart(partUri);
                using (var reader = new StreamReader(part.GetStream()))
                {
                    manifest = reader.ReadToEnd();
                }
            }

            return manifest;
        }

        private static void SetPluginInfo(string manifestContent, PluginPackageInfo packageInfo, ILogger<PluginPackageInfoFactory> log)
        {
            var doc = new XmlDocument();
            // LoadXml runs outside the try block, so malformed manifest XML throws to the caller
            // instead of being logged.
            doc.LoadXml(manifestContent);
            try
            {
                var nodes = doc.DocumentElement?.ChildNodes;

                if (nodes != null)
                {
                    // Only direct children of the root element are checked, and names match
                    // case-sensitively. A repeated element overwrites the earlier value.
                    foreach (XmlNode node in nodes)
                    {
                        if (node.Name.Equals("PlugInName"))
                        {
                            packageInfo.PluginName = node.InnerText;
                        }

                        if (node.Name.Equals("Version"))
                        {
                            // Version needs at least major and minor parts. For example, "2.1.0"
                            // parses, but "2" or "abc" throws and is caught below, leaving any
                            // later elements unread.
                            packageInfo.Version = new Version(node.InnerText);
                        }

                        if (node.Name.Equals("Description"))
                        {
                            packageInfo.Description = node.InnerText;
                        }

                        if (node.Name.Equals("Author"))
                        {
                            packageInfo.Author = node.InnerText;
                        }

                        if (node.Name.Equals("RequiredProduct"))
                        {
                            if (node.Attributes != null)
                                foreach (XmlAttribute attr in node.Attributes)
                                {
                                    // Only the maxversion attribute is read, and it follows the
                                    // same Version parsing rules as the Version element.
                                    if (attr.Name.Equals("maxversion"))
                                    {
                                        packageInfo.MaxRequiredProductVersion = new Version(attr.Value);
                                    }
                                }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged with the method name as its message. The info object
                // keeps whatever fields were set before the failure and is still returned.
                log.LogError(ex, nameof(SetPluginInfo));
            }
        }
    }
}
