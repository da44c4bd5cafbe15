/*
 * Decides whether several translatable files can be merged by checking that each file's conversion
 * properties carry a file type definition id. FileTypeDefinitionInitialized builds a document
 * descriptor, gets file paths from DetermineFilePaths, and parses those files through a bilingual
 * converter into a collector of file properties. If any collected id is empty, it shows an error
 * and returns false. Selections of zero or one file, and projects of the read-only task final
 * result type, skip the check and return true.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.Utilities.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.Editor.TranslationEditor;

namespace Garletor.TranslationStudio.Editor.Util
{
	/// <summary>
	/// Allows to check if the project contains a non initialized FileType Definition Id file attribute.
	/// If true then a warning message is shown, as editing a token should only be possible when fileType Definitions have been initialized.
	/// </summary>
    public class FileTypeDefinitionChecker : IFileTypeDefinitionChecker
    {
        private readonly IMessageService _messageService;
        private readonly Microsoft.Extensions.Logging.ILoggerFactory _loggerFactory;
        private const string GarletorXliffExtension = ".sdlxliff";

        public FileTypeDefinitionChecker(IMessageService messageService, ILoggerFactory loggerFactory)
        {
            _messageService = messageService;
            _loggerFactory = loggerFactory;
        }

        public bool FileTypeDefinitionInitialized(IDefaultFilterManagerProvider filterManagerProvider,
            Garletor.ProjectApi.ITranslatableFile[] translatableFiles, Garletor.ProjectApi.WorkflowStage stage)
        {
            // The first file's project stands for the whole selection; indexing [0] is reached
            // only when more than one file exists.
            if (translatableFiles.Length > 1 &&
                translatableFiles[0].Project.ProjectType != Garletor.ProjectApi.ProjectType.ReadOnlyTaskFinalResult)
            {
                var documentDescriptor = new TranslatableDocumentDescriptor(filterManagerProvider,
                    translatableFiles, stage, _loggerFactory.CreateLogger<TranslatableDocumentDescriptor>());
                // The path list can be shorter than the file array, because files found nowhere on
                // disk are dropped.
                var filePaths = DetermineFilePaths(documentDescriptor);

                var resultDocument = new BilingualDocument();
                // All paths go to one converter. resultDocument is only a sink for the parsed
                // content, and nothing reads it afterwards.
                var mergeConverter = documentDescriptor.FilterManager.GetConverterToBilingual(
                    filePaths.ToArray(),
                    resultDocument.ContentInput,
                    null,
                    documentDescriptor.SourceLanguage.CultureInfo,
                    documentDescriptor.OriginalCodepage,
                    null);

                var filePropertiesCollector = new FilePropertiesCollector();
                // The collector must be attached before Parse, or it would see no file properties.
                mergeConverter
                    .AddBilingualProcessor(
                        new BilingualContentHandlerAdapter(filePropertiesCollector));

                mergeConverter.Parse();

                var fileProperties = filePropertiesCollector.FileProperties;

                // An empty id string marks a file whose type definition was never initialized, and
                // one such file is enough to block the merge.
                if (fileProperties.Any(fp =>
                    fp.FileConversionProperties.FileTypeDefinitionId.Id.Equals(string.Empty)))
                {
                    _messageService.ShowError(
                        StringResources.EditorService_CannotMergeFiles);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns a list of paths to files that should be used for merging
        /// </summary>
        private static List<string> DetermineFilePaths(ITranslatableDocumentDescriptor descriptor)
        {
            var filePaths = new List<string>();
            // The auto-save folder is keyed by project guid, and each file sits in a subfolder
            // named by its own guid.
            var autoSaveProjectLocation = Path.Combine(CommonPaths.DefaultAutoSaveLocation, descriptor.Project.Guid.ToString());

            foreach (var file in descriptor.TranslatableFiles)
            {
                // First check if a .sdlxliff file exists on disk (for no view files or files that were edited but not yet converted)
                if (File.Exists(Path.Combine(autoSaveProjectLocation, file.Guid.ToString(), $"{GarletorXliffExtension}")))
                {
                    // The path is the auto-save folder, then the file guid, then a file named only
                    // by the extension constant.
                    filePaths.Add(Path.Combine(autoSaveProjectLocation, file.Guid.ToString(), $"{GarletorXliffExtension}"));
                }
                else if (File.Exists(file.LocalFilePath))
                {
                    // This is the fallback when there is no auto-save copy. A file missing in both
                    // places is silently skipped.
                    filePaths.Add(file.LocalFilePath);
                }
            }

            return filePaths;
        }
    }
}
