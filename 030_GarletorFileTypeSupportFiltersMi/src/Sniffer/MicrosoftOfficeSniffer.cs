/*
 * Decides whether a native file is a supported Office package. It checks that the file exists and
 * is not empty, extracts it to a folder, and confirms that each path prefix listed by the derived
 * class matches at least one extracted file. Sniff stores its inputs in protected properties
 * before running IsFileSupported, so derived overrides and ReportError can use them. Failures are
 * reported as errors through the message reporter when one was given.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Framework.Core.Utilities;
using Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Sniffer
{
    internal abstract class MicrosoftOfficeSniffer : INativeFileSniffer
    {
        private readonly IFileService _fileService;
        /// <summary>
        /// ExtractArchive sets this folder path, and the structure check and folder deletion use
        /// it, so both depend on extraction having run first.
        /// </summary>
        private string _archiveContentPath;
        private List<string> _archiveFiles;

        protected INativeTextLocationMessageReporter MessageReporter { get; private set; }
        protected string FilePath { get; private set; }
        protected Garletor.Core.Globalization.Language SuggestedSourceLanguage { get; private set; }
        protected Garletor.Core.Globalization.Codepage SuggestedCodePage { get; private set; }

        protected abstract IEnumerable<string> RequiredFilePrefixes { get; }

        protected MicrosoftOfficeSniffer(IFileService fileService)
        {
            _fileService = fileService;
        }

        public SniffInfo Sniff(string nativeFilePath, Garletor.Core.Globalization.Language suggestedSourceLanguage, Garletor.Core.Globalization.Codepage suggestedCodepage, INativeTextLocationMessageReporter messageReporter, Garletor.Core.Settings.ISettingsGroup settingsGroup)
        {
            FilePath = nativeFilePath;
            SuggestedSourceLanguage = suggestedSourceLanguage;
            SuggestedCodePage = suggestedCodepage;
            MessageReporter = messageReporter;

            SniffInfo sniffInfo = new SniffInfo();
            sniffInfo.IsSupported = IsFileSupported();

            return sniffInfo;
        }

        protected void ReportError(string snifferMessage, string snifferLocation = null)
        {
            // Without a reporter, the failure shows only in the returned sniff result.
            if (MessageReporter != null)
            {
                MessageReporter.ReportMessage(this, FilePath, ErrorLevel.Error, snifferMessage, snifferLocation);
            }
        }

        protected virtual bool IsFileSupported()
        {
            // A missing file is treated like a zero-length one, and no extraction is attempted.
            if (IsEmptyFile())
            {
                ReportInvalidArchiveSize();
                
                return false;
            }

            ExtractArchive();

            if (!IsValidArchiveStructure())
            {
                ReportInvalidArchiveStructure();
                // The extracted folder is removed on both the failing and the passing path, once
                // the structure has been checked.
                DeleteArchiveFolder();
                return false;
            }

            DeleteArchiveFolder();
            
            return true;
        }

        private void ReportInvalidArchiveStructure()
        {
            ReportError(Resources.CommonStrings.InvalidArchiveStructure);
        }

        private void ExtractArchive()
        {
            _archiveContentPath = _fileService.ExtractArchive(FilePath);
            _archiveFiles = _fileService.GetFiles(_archiveContentPath, true);
        }

        private bool IsValidArchiveStructure()
        {
            // Each required prefix is joined to the extraction folder and compared ordinally, so
            // case-sensitively, with the start of each full file path. With folder F and prefix
            // "x", any file whose path begins with Path.Combine(F, "x") satisfies it. An empty
            // prefix list passes.
            return RequiredFilePrefixes.All(item => _archiveFiles.Any(x => x.StartsWith(Path.Combine(_archiveContentPath, item), StringComparison.Ordinal)));
        }

        private bool IsEmptyFile()
        {
            var fileInfo = _fileService.GetFileInfo(FilePath);
            return !fileInfo.Exists || fileInfo.Length == 0;
        }

        private void ReportInvalidArchiveSize()
        {
            ReportError(Resources.CommonStrings.InvalidArchiveFileSize);
        }

        private void DeleteArchiveFolder()
        {
            _fileService.DeleteFolder(_archiveContentPath);
        }
    }
}
