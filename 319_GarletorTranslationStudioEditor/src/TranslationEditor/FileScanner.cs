using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.TranslationMemory;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
    /// <summary>
    /// Looks at a file the user opens from disk: whether it is a file of one of the projects (then it is opened
    /// from there), which project files were made from it before (files opened in place), and which file type takes
    /// it, with the encoding and languages the file type detects in it.
    /// </summary>
    internal class FileScanner
    {
        private readonly IProjectManagementService _projectManagementService;
        private readonly IFileTypeManager _filterManager;
        private readonly string _path;
        private readonly IMessageService _messageService;
        private readonly ITranslationProviderService _translationProviderService;
        private readonly IStudio _studio;
        private readonly IExceptionHandlingService _exceptionHandlingService;

        public FileScanner(IProjectManagementService projectManagementService, IFileTypeManager filterManager, string path,
            IMessageService messageService, ITranslationProviderService translationProviderService, IStudio studio,
            IExceptionHandlingService exceptionHandlingService)
        {
            _projectManagementService = projectManagementService;
            _filterManager = filterManager;
            _path = path;
            _messageService = messageService;
            _translationProviderService = translationProviderService;
            _studio = studio;
            _exceptionHandlingService = exceptionHandlingService;
            MatchingTranslatableFiles = new ITranslatableFile[0];
        }

        /// <summary>
        /// The scan was stopped before it finished.
        /// </summary>
        public bool Canceled { get; private set; }

        /// <summary>
        /// The file can't be opened: it is missing or no file type takes it (the user was told why).
        /// </summary>
        public bool Failed { get; private set; }

        /// <summary>
        /// The project file the path is, when it is one.
        /// </summary>
        public ITranslatableFile TranslatableFile { get; private set; }

        /// <summary>
        /// The project files that were made from the file (its versions opened in place before).
        /// </summary>
        public ITranslatableFile[] MatchingTranslatableFiles { get; private set; }

        /// <summary>
        /// The file type that takes the file.
        /// </summary>
        public IFileTypeDefinition FilterDefinition { get; private set; }

        public Pair<Codepage, DetectionLevel> DetectedEncoding { get; private set; }

        public Pair<Language, DetectionLevel> DetectedSourceLanguage { get; private set; }

        public Pair<Language, DetectionLevel> DetectedTargetLanguage { get; private set; }

        /// <summary>
        /// The file type says nothing about an encoding (a bilingual or binary file).
        /// </summary>
        public bool EncodingNotApplicable { get; private set; }

        public void Scan()
        {
            try
            {
                if (!File.Exists(_path))
                {
                    _messageService.ShowError(string.Format(StringResources.TranslatableDocument_FileTypeNotSupported, _path));
                    Failed = true;
                    return;
                }

                FindProjectFiles();
                if (TranslatableFile != null)
                {
                    return;
                }

                var match = _filterManager.GetBestMatchingFileTypeDefinition(_path, null, null, null);
                if (match == null || match.First == null)
                {
                    _messageService.ShowError(string.Format(StringResources.TranslatableDocument_FileTypeNotSupported, Path.GetFileName(_path)));
                    Failed = true;
                    return;
                }
                FilterDefinition = match.First;
                var sniffInfo = match.Second;
                if (sniffInfo != null)
                {
                    DetectedEncoding = sniffInfo.DetectedEncoding;
                    DetectedSourceLanguage = sniffInfo.DetectedSourceLanguage;
                    DetectedTargetLanguage = sniffInfo.DetectedTargetLanguage;
                    EncodingNotApplicable = sniffInfo.DetectedEncoding == null || sniffInfo.DetectedEncoding.Second == DetectionLevel.Unknown && !sniffInfo.DetectedEncoding.First.IsValid;
                }
                else
                {
                    EncodingNotApplicable = true;
                }
            }
            catch (UserCancelledException)
            {
                Canceled = true;
            }
            catch (Exception exception)
            {
                Failed = true;
                _exceptionHandlingService.HandleException(exception, StringResources.DocumentLoad_FileLoadError);
            }
        }

        private void FindProjectFiles()
        {
            string fullPath = Path.GetFullPath(_path);
            var matching = new List<ITranslatableFile>();
            foreach (var project in _projectManagementService.Projects ?? new IProject[0])
            {
                ITranslatableFile[] files;
                try
                {
                    files = project.GetTranslatableFiles();
                }
                catch (Exception)
                {
                    // A project that can't be read (moved, or being downloaded) holds none of the user's files.
                    continue;
                }
                foreach (var file in files)
                {
                    // A project in place keeps the file opened from disk as its source file, where it is: opened
                    // again, the file is matched to its project's files, not opened as that source file.
                    if (SamePath(file.LocalFilePath, fullPath) && !(project.IsInPlace && file.IsSource))
                    {
                        TranslatableFile = file;
                        return;
                    }
                    if (project.IsInPlace && SamePath(file.GetOriginalFilePath(), fullPath))
                    {
                        matching.Add(file);
                    }
                }
            }
            MatchingTranslatableFiles = matching.ToArray();
        }

        private static bool SamePath(string path, string fullPath)
        {
            return !string.IsNullOrEmpty(path) && string.Equals(Path.GetFullPath(path), fullPath, StringComparison.OrdinalIgnoreCase);
        }
    }
}
