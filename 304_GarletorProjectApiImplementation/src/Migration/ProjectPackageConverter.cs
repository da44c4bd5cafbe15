/*
 * Downgrades an extracted project package in place so that an older project format can open it.
 * Each public entry point first rewrites the project XML and saves it over the original file. The
 * rewrite finds the outer settings bundle, runs it through SettingsConverter, serializes it back
 * into the same element and stamps a lower Version attribute. The entry point then makes sure a
 * "File Types" folder sits beside the project file. That folder is filled from the package itself,
 * else from the project's local data folder, else from an embedded default archive. The
 * return-package path also strips every CascadeItem element before saving.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using log4net;
using Garletor.Core.Settings;
using Garletor.ProjectApi.Helpers;
using Garletor.ProjectApi.ProjectConversion;
using Garletor.ProjectApi.ProjectConversion.Studio1_SP3FileTypes;

namespace Garletor.ProjectApi.Implementation.Migration
{
    /// <summary>
    /// Helper class for converting project packages
    /// </summary>
    public static class ProjectPackageConverter
    {
        #region Private constants
        /// <summary>
        /// Looked up with XName.Get and no namespace, so only elements in no namespace match.
        /// </summary>
        private const string SettingsBundlesElementName = "SettingsBundles";
        private const string SettingsBundleElementName = "SettingsBundle";

        /// <summary>
        /// The same folder name is used under the package folder and under the local data folder.
        /// </summary>
        private const string FileTypesFolderName = "File Types";
        /// <summary>
        /// In the package folder this archive is only a temporary file: it is unzipped there and
        /// then deleted.
        /// </summary>
        private const string FileTypesArchiveFileName = "GarletorFileTypes.zip";
        private const string FilterFramework2ConfigurationXmlFile = "FilterFramework2Configuration.xml";
        #endregion

        #region Private variables
        private static ILog _log = LogManager.GetLogger("ProjectApi.ProjectPackageConverter");
        #endregion

        #region Public methods
        /// <summary>
        /// Converts a package project file to be compatible with Studio 1 SP3 (9.2.0.0).
        /// </summary>
        /// <param name="packageProjectFilePath">The path to the project file in the extracted package.</param>
        /// <param name="projectLocalDataFolder">The path to the project's local data folder.</param>
        public static void ConvertProjectPackage2011To2009Sp3(string packageProjectFilePath, string projectLocalDataFolder)
        {
            // The project file is converted and saved first; the file type step uses only the
            // file's directory, not its content.
            ConvertProjectFile(packageProjectFilePath);
            CheckFileTypeConfigurationFiles(packageProjectFilePath, projectLocalDataFolder);
        }

        private static void CheckFileTypeConfigurationFiles(string packageProjectFilePath, string projectLocalDataFolder)
        {
            string projectFolder = Path.GetDirectoryName(packageProjectFilePath);
            string packageFileTypesFolder = Path.Combine(projectFolder, FileTypesFolderName);
            if (!Directory.Exists(packageFileTypesFolder))
            {
                Directory.CreateDirectory(packageFileTypesFolder);
            }
            // Checked again after creation so that a folder that still does not exist stops the
            // conversion with an exception.
            if (!Directory.Exists(packageFileTypesFolder))
            {
                throw new ProjectApiException(ErrorMessages.ProjectPackageConverter_UnableToCreatePackageFileTypesFolder);
            }
            // If the package already has this configuration file, nothing is copied or extracted,
            // even if the folder is otherwise incomplete.
            if (File.Exists(Path.Combine(packageFileTypesFolder, FilterFramework2ConfigurationXmlFile)))
            {
                // Package uses the file types configuration from the project
                return;
            }

            string projectFileTypesFolder = Path.Combine(projectLocalDataFolder, FileTypesFolderName);
            // Target for either a copied archive or the embedded defaults; it is unzipped and
            // removed below.
            string projectFileTypesArchivePath = Path.Combine(packageFileTypesFolder, FileTypesArchiveFileName);
            if (Directory.Exists(projectFileTypesFolder))
            {
                string[] fileTypeFiles = Directory.GetFiles(projectFileTypesFolder);
                if (fileTypeFiles.Length > 0)
                {
                    string archivePath = Path.Combine(projectFileTypesFolder, FileTypesArchiveFileName);
                    // Case-insensitive match against the full path; Array.Find returns null when
                    // no archive is present.
                    var archive = Array.Find(fileTypeFiles, file => file.Equals(archivePath, StringComparison.OrdinalIgnoreCase));
                    if (!string.IsNullOrEmpty(archive))
                    {
                        // File.Copy without overwrite throws if an archive with this name is
                        // already in the package folder.
                        File.Copy(archivePath, projectFileTypesArchivePath);
                    }
                    else
                    {
                        // Without an archive, loose files with the two accepted extensions are
                        // copied instead.
                        CopyFileTypeFiles(projectFileTypesFolder, packageFileTypesFolder);
                    }
                }
            }

            // Use default file type configurations
            string[] fileTypes = Directory.GetFiles(packageFileTypesFolder);
            // Defaults are used only when the folder is still empty. That happens when there is no
            // local folder, it has no files, or none matched the copied extensions. A copied
            // archive makes the folder non-empty, so defaults are skipped.
            if (fileTypes.Length == 0)
            {
                GarletorFileTypesUtil.ExtractEmbeddedGarletorFileTypes(projectFileTypesArchivePath);
            }
            // Whichever archive ended up here, copied or embedded, is expanded into the package
            // folder and then deleted.
            if (File.Exists(projectFileTypesArchivePath))
            {
                ZipUtil.UnZip(projectFileTypesArchivePath, packageFileTypesFolder);
                File.Delete(projectFileTypesArchivePath);
            }
        }

        private static void CopyFileTypeFiles(string sourceFolder, string destinationFolder)
        {
            // Directory.GetFiles takes one pattern, so the alternatives are split and each one is
            // searched in turn.
            const string searchPattern = "*.sdlfiletype|*.xml";
            var files = searchPattern.Split('|')
                                 .SelectMany(filter => Directory.GetFiles(sourceFolder, filter, SearchOption.TopDirectoryOnly))
                                 .ToArray();

            foreach (var file in files)
            {
                // The destination keeps the file name and swaps the folder path. Copy does not
                // overwrite, so an existing file throws.
                File.Copy(file, file.Replace(sourceFolder, destinationFolder));
            }
        }

        private static void ConvertProjectFile(string packageProjectFilePath)
        {
            XDocument projectFileDocument = XDocument.Load(packageProjectFilePath);
            ConvertProjectFile(projectFileDocument);
            // Format version for the SP3-compatible package. It has no effect when the root lacks
            // a Version attribute.
            UpdateVersionNumber(projectFileDocument, "3.1.0.0");
            projectFileDocument.Save(packageProjectFilePath);
        }

        /// <summary>
        /// A missing root throws. A missing bundle or a failed deserialization only logs and leaves
        /// the document unchanged.
        /// </summary>
        private static void ConvertProjectFile(XDocument projectFileDocument)
        {
            if (projectFileDocument.Root == null)
            {
                throw new ProjectApiException(StringResources.ProjectConverter_InvalidProjectFileXml);
            }

            XElement settingsBundleElement = GetOuterSettingsBundle(projectFileDocument);
            if (settingsBundleElement == null)
            {
                return;
            }

            ISettingsBundle settingsBundle;
            try
            {
                // Reads from the outer element's first child node, which is expected to be the
                // inner SettingsBundle.
                using (XmlReader reader = settingsBundleElement.FirstNode.CreateReader())
                {
                    settingsBundle = SettingsUtil.DeserializeSettingsBundle(reader, null);
                }
            }
            catch (Exception ex)
            {
                _log.Error("Failed to deserialize settings bundle.", ex);
                return;
            }

            //convert Project settings
            SettingsConverter.Convert2011To2009Sp3(settingsBundle);

            // create settings bundle node from converted bundle
            try
            {
                // Serializes into a scratch document. ReplaceNodes then makes its root the outer
                // element's only child, discarding previous children. If serialization throws, the
                // element keeps its old content.
                var document = new XDocument();
                using (XmlWriter writer = document.CreateWriter())
                {
                    SettingsUtil.SerializeSettingsBundle(writer, settingsBundle);
                }
                settingsBundleElement.ReplaceNodes(document.Root);
            }
            catch (Exception ex)
            {
                _log.Error("Failed to serialize settings bundle and replace in project file.", ex);
            }
        }

        /// <summary>
        /// Follows Root/SettingsBundles/SettingsBundle/SettingsBundle, taking the first match at
        /// each level. It returns the middle element, but only when it has an inner bundle, so any
        /// later bundles are not converted.
        /// </summary>
        private static XElement GetOuterSettingsBundle(XDocument document)
        {
            if (document == null || document.Root == null)
            {
                return null;
            }

            // get settings bundles node
            var settingsBundlesElement = document.Root.Element(XName.Get(SettingsBundlesElementName));
            if (settingsBundlesElement == null)
            {
                return null;
            }

            // get outer settings bundle element
            var fileSettingsBundleElement = settingsBundlesElement.Element(XName.Get(SettingsBundleElementName));
            if (fileSettingsBundleElement == null)
            {
                return null;
            }

            var settingsBundleElement = fileSettingsBundleElement.Element(XName.Get(SettingsBundleElementName));
            if (settingsBundleElement == null)
            {
                return null;
            }

            return fileSettingsBundleElement;
        }

        private static void UpdateVersionNumber(XDocument document, string version)
        {
            // Without a root or a Version attribute this is a no-op.
            var root = document.Root;
            if (root != null)
            {
                var versionAttribute = root.Attribute("Version");
                if (versionAttribute != null)
                {
                    // Set the Project File format's version
                    versionAttribute.SetValue(version);
                }
            }
        }

        /// <summary>
        /// Converts a package project file to be compatible with Studio 1 SP2 (9.1.0.0).
        /// </summary>
        /// <param name="packageProjectFilePath">The path to the project file in the extracted package.</param>
        /// <param name="projectLocalDataFolder">The path to the project's local data folder.</param>
        public static void ConvertReturnProjectPackage2011To2009Sp2(string packageProjectFilePath, string projectLocalDataFolder)
        {
            // Same order as the SP3 path: rewrite and save the project file, then prepare the file
            // types folder.
            ConvertReturnProjectFile(packageProjectFilePath);
            CheckFileTypeConfigurationFiles(packageProjectFilePath, projectLocalDataFolder);
        }

        private static void ConvertReturnProjectFile(string packageProjectFilePath)
        {
            XDocument projectFileDocument = XDocument.Load(packageProjectFilePath);
            ConvertProjectFile(projectFileDocument);
            // Cascade items are removed after settings conversion, so the serialized bundle is
            // searched too.
            RemoveCascadeItems(projectFileDocument.Root);

            // Lower format version used for return packages.
            UpdateVersionNumber(projectFileDocument, "3.0.0.0");
            projectFileDocument.Save(packageProjectFilePath);
        }

        /// <summary>
        /// Depth-first walk that removes each CascadeItem with its whole subtree, so nested items
        /// need no separate visit.
        /// </summary>
        private static void RemoveCascadeItems(XElement element)
        {
            if (element == null)
            {
                return;
            }

            // LocalName ignores namespaces, so CascadeItem elements in any namespace are removed.
            if (object.Equals(element.Name.LocalName, "CascadeItem"))
            {
                element.Remove();
                return;
            }

            // ToList takes a snapshot, because removing a child during live enumeration of
            // Elements() would disturb the loop.
            foreach (XElement childElement in element.Elements().ToList())
            {
                RemoveCascadeItems(childElement);
            }
        }
        #endregion
    }
}
