/*
 * Copies the settings part of the document to the target folder. The copy has its proof state
 * marked dirty, so spelling and grammar are rechecked for the translated text. The content types
 * context locates the settings file. The file is loaded as XML, and its proofState element is
 * updated. It is saved only when that element was found.
 */
using System;
using System.IO;
using System.Xml.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Writer.FileWriters
{
    internal class SettingsWriterService : IWriterService
    {
        private readonly ContentTypesContext _contentTypesContext;
        private readonly IXmlDocumentService _xmlDocumentService;

        public SettingsWriterService(ContentTypesContext contentTypesContext,
            IXmlDocumentService xmlDocumentService)
        {
            _contentTypesContext = contentTypesContext;
            _xmlDocumentService = xmlDocumentService;
        }
        /// <summary>
        /// The settings part is recognised only through the content types entry; the file on disk
        /// is not checked here.
        /// </summary>
        public bool CanExecute(SequencedFilesWriterServiceConfiguration configuration)
        {
            var settingsFilePath = _contentTypesContext.GetSettingsFileRelativePath();

            return !string.IsNullOrEmpty(settingsFilePath);
        }

        public void Execute(SequencedFilesWriterServiceConfiguration configuration)
        {
            WriteSettingsFile(configuration.ExtractedArchivePath, configuration.TargetFolderPath);
        }
        
        private void WriteSettingsFile(string extractedArchivePath, string targetFolderPath)
        {
            var settingsRelativeFilePath = _contentTypesContext.GetSettingsFileRelativePath();
            var settingsFilePath = Path.Combine(extractedArchivePath, settingsRelativeFilePath);

            var settingsXml = LoadXDocument(settingsFilePath);
            
            var xmlUpdated = UpdateProofStateInXml(settingsXml);

            // When the settings root or its proofState child is missing, nothing is saved, and
            // this service leaves no settings file in the target folder.
            if (!xmlUpdated) return;
                

            var targetFilePath = Path.Combine(targetFolderPath, settingsRelativeFilePath);
            SaveXDocument(settingsXml, targetFilePath);
        }

        /// <summary>
        /// Returns true once proofState is found, even if neither attribute exists on it and
        /// nothing actually changed.
        /// </summary>
        private static bool UpdateProofStateInXml(XDocument settingsXml)
        {
            var settingsElementName = XName.Get("settings", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            var proofStateName = XName.Get("proofState", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");

            var settingsElement = settingsXml.Element(settingsElementName);
            if (settingsElement == null) return false;

            var proofStateElement = settingsElement.Element(proofStateName);
            if (proofStateElement == null) return false;

            MakeAttributeDirty(proofStateElement, "spelling");
            MakeAttributeDirty(proofStateElement, "grammar");
            return true;
        }

        private static void MakeAttributeDirty(XElement element, string attributeName)
        {
            // The attributes are looked up in the wordprocessingml namespace, so only the prefixed
            // w:spelling and w:grammar attributes match. An attribute that is absent is left
            // absent, not added.
            var attribute = element.Attribute(XName.Get(attributeName, "http://schemas.openxmlformats.org/wordprocessingml/2006/main"));
            if (attribute == null) return;
            // For example, w:spelling="clean" becomes w:spelling="dirty", which in
            // WordprocessingML marks the spelling check as not yet done.
            attribute.Value = "dirty";
        }

        private XDocument LoadXDocument(string filePath)
        {
            return _xmlDocumentService.Load(filePath, false);
        }

        private void SaveXDocument(XDocument xmlDocument, string targetFilePath)
        {
            _xmlDocumentService.Save(xmlDocument, targetFilePath);
        }
    }
}
