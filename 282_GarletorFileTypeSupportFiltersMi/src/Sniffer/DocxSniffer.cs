/*
 * Decides whether a file is a usable DOCX package. The file must exist and be non-empty. It is
 * then extracted through the file service, and the extracted file list must include the content
 * types part, the package relationships and the main document part. Each failed check sends an
 * error through the base sniffer's reporter and returns false. Before these checks run, common
 * settings are loaded from the settings group.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Settings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Resources.Docx;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Sniffer
{
    internal class DocxSniffer : MicrosoftOfficeSniffer
    {
        private readonly IFileService _fileService;
        private string _archiveContentPath;
        private IList<string> _archiveFiles;

        private CommonSettings _commonSettings;

        /// <summary>
        /// The container is resolved once here, so every sniff uses the same file service.
        /// </summary>
        public DocxSniffer(Func<Container> configuration)
        {
            var container = configuration();            
            _fileService = container.Resolve<IFileService>();
        }

        protected override bool IsFileSupported()
        {
            if (IsEmptyFile())
            {
                ReportInvalidArchiveSize();
                return false;
            }

            // Sets the extraction path and file list that IsValidArchiveStructure reads, so it
            // must run before that check.
            ExtractArchive();

            if (!IsValidArchiveStructure())
            {
                ReportInvalidArchiveStructure();
                return false;
            }

            return true;
        }

        private void ReportInvalidArchiveStructure()
        {
            ReportError(DocxStringResources.InvalidArchiveStructure);
        }

        private void ExtractArchive()
        {
            _archiveContentPath = _fileService.ExtractArchive(FilePath);
            _archiveFiles = _fileService.GetFiles(_archiveContentPath);
        }

        private bool IsValidArchiveStructure()
        {
            var requiredFileNames = new List<string>
            {
                "[Content_Types].xml", "_rels\\.rels", "word\\document.xml"
            };

            // Compares whole path strings with List Contains, so the service's listed paths must
            // equal the extraction path combined with these backslash-separated names. For
            // example, extraction to X requires X\word\document.xml to appear.
            var result = requiredFileNames.All(item => _archiveFiles.Contains(Path.Combine(_archiveContentPath, item)));
            return result;
        }

        private bool IsEmptyFile()
        {
            IFileInfo fileInfo = _fileService.GetFileInfo(FilePath);
            // A missing file is treated the same as a zero-length one.
            return !fileInfo.Exists || fileInfo.Length == 0;
        }
        
        private void ReportInvalidArchiveSize()
        {
            ReportError(DocxStringResources.InvalidArchiveFileSize);
        }

        protected override void InitializeSettings(ISettingsGroup settingsGroup)
        {
            _commonSettings = new CommonSettings();

            // With no group, the new CommonSettings stays as constructed and nothing is loaded.
            if (settingsGroup == null)
            {
                return;
            }

            _commonSettings.PopulateFromSettingsBundle(settingsGroup.SettingsBundle, settingsGroup.Id);
        }
    }    
}
