/*
 * Collects the preview dependency files listed in a custom file type definition and saves them as
 * preview settings. GetDependencyFiles reads each object in the PreviewSettings constructor list
 * through GetDependencyFile. ExtractSettings then sorts them: a file whose type is "transform"
 * becomes the base transform and sets the base directory, and every other file is appended to
 * DependencyFiles. Settings are saved only when GetFileTypeConfigurationId returns non-null.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;

using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;
using System.IO;

namespace Garletor.ProjectApi.ProjectConversion.CustomGarletorFileType
{
    internal class PreviewSettingsExtractor : AbstractSettingsExtractor
    {
        public override void ExtractSettings(XDocument inputCustomGarletorFileType, ISettingsBundle outputSettingsBundle)
        {
            #region Public methods.
            var xmlNamespaceManager = CreateXmlNamespaceManager(inputCustomGarletorFileType);
            var previewSettings = new PreviewSettings();

            // Dependency files.
            var dependencyFiles = GetDependencyFiles(inputCustomGarletorFileType, xmlNamespaceManager);
            if (dependencyFiles != null)
            {
                foreach (var dependencyFile in dependencyFiles)
                {
                    // The comparison is exact and case-sensitive, so a type of "Transform" is
                    // treated as an ordinary dependency. If several entries are transforms, each
                    // overwrites the previous one, so the last in the list wins.
                    if (object.Equals(dependencyFile.FileType, "transform"))
                    {
                        // Path.GetDirectoryName strips the file name: "styles/preview.xsl" gives
                        // "styles", a bare "preview.xsl" gives an empty string, and a null
                        // Filename gives null.
                        previewSettings.BaseDirectory = Path.GetDirectoryName(dependencyFile.Filename);
                        previewSettings.BaseTransform = dependencyFile;
                    }
                    else
                    {
                        previewSettings.DependencyFiles.Add(dependencyFile);
                    }
                }
            }

            // Document file type configuration identifier.
            var fileTypeConfigurationIdentifier = GetFileTypeConfigurationId(inputCustomGarletorFileType);
            if (fileTypeConfigurationIdentifier != null)
            {
                // The identifier ties these settings to their configuration in the bundle. Without
                // it, the collected files are dropped.
                previewSettings.SaveToSettingsBundle(outputSettingsBundle, fileTypeConfigurationIdentifier);
            }
            #endregion
        }

        #region Private methods
        private IList<DependencyFile> GetDependencyFiles(XDocument customGarletorFileType, XmlNamespaceManager xmlNamespaceManager)
        {
            // Only object elements that are direct children of the list count, in document order.
            var dependencyFilesElements = customGarletorFileType.XPathSelectElements("s:objects/s:object[@id='PreviewSettings']/s:constructor-arg/s:list/s:object", xmlNamespaceManager);
            if (dependencyFilesElements != null)
            {
                IList<DependencyFile> dependencyFiles = new List<DependencyFile>();
                foreach (var dependencyFileElement in dependencyFilesElements)
                {
                    dependencyFiles.Add(GetDependencyFile(dependencyFileElement, xmlNamespaceManager));
                }
                return dependencyFiles;
            }
            return null;
        }

        /// <summary>
        /// Builds one DependencyFile, copying each of the four texts only when its value element
        /// exists. Nothing is validated, so an entry without a Filename is still returned and
        /// added.
        /// </summary>
        private DependencyFile GetDependencyFile(XElement dependencyFileElement, XmlNamespaceManager xmlNamespaceManager)
        {

            var dependencyFile = new DependencyFile();

            // Filename.
            var filenameElement = dependencyFileElement.XPathSelectElement("s:property[@name='Filename']/s:value", xmlNamespaceManager);
            if (filenameElement != null)
            {
                dependencyFile.Filename = filenameElement.Value;
            }

            // FileType.
            var fileTypeElement = dependencyFileElement.XPathSelectElement("s:property[@name='FileType']/s:value", xmlNamespaceManager);
            if (fileTypeElement != null)
            {
                dependencyFile.FileType = fileTypeElement.Value;
            }

            // File content.
            var fileContentElement = dependencyFileElement.XPathSelectElement("s:property[@name='File']/s:value", xmlNamespaceManager);
            if (fileContentElement != null)
            {
                dependencyFile.File = fileContentElement.Value;
            }

            // Relative path.
            var relativePathElement = dependencyFileElement.XPathSelectElement("s:property[@name='RelativePath']/s:value", xmlNamespaceManager);
            if (relativePathElement != null)
            {
                dependencyFile.RelativePath = relativePathElement.Value;
            }

            return dependencyFile;
        }
        #endregion
    }
}
