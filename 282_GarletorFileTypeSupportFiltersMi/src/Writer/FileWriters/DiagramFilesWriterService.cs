/*
 * Writes the package files through the sequenced writer and then copies diagram data-model files
 * within the written "word" folder. The copying uses file-name pairs collected in the diagram
 * writer context. Because the copying runs after the sequenced write, the copied files replace
 * whatever the sequenced write placed at those destinations. CanExecute accepts every
 * configuration and Execute just calls WriteFiles.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Writer;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Writer.FileWriters
{
    internal class DiagramFilesWriterService : IWriterService
    {
        private readonly SequencedFilesWriterService _sequencedFilesWriterService;
        private readonly DiagramWriterContext _diagramWriterContext;
        private readonly IFileService _fileService;

        public DiagramFilesWriterService(SequencedFilesWriterService sequencedFilesWriterService, DiagramWriterContext diagramWriterContext, IFileService fileService)
        {
            _sequencedFilesWriterService = sequencedFilesWriterService;
            _diagramWriterContext = diagramWriterContext;
            _fileService = fileService;
        }

        public void WriteFiles(SequencedFilesWriterServiceConfiguration configuration)
        {
            _sequencedFilesWriterService.WriteFiles(configuration);
            ReplaceDataModelFilesInFallback(configuration.TargetFolderPath);
        }

        private void ReplaceDataModelFilesInFallback(string targetFolderPath)
        {
            // Each pair's key and value are both file names relative to the "word" folder. With no
            // recorded pairs, nothing is copied.
            foreach (KeyValuePair<string, string> pair in _diagramWriterContext.GetOriginalAndFallbackDataModelFilePairs())
            {
                var originalFileName = pair.Key;
                var fallbackFileName = pair.Value;

                // The path built from the key, for example "data1.xml" giving
                // "<target>\word\data1.xml", is passed to CopyTo first. The path built from the
                // value is passed second.
                var fallbackRelativePath = MakeDataModelRelativeFilePath(originalFileName);
                var fallbackFilePath = System.IO.Path.Combine(targetFolderPath, fallbackRelativePath);

                var relativeOriginalFilePath = MakeDataModelRelativeFilePath(fallbackFileName);
                var originalFilePath = System.IO.Path.Combine(targetFolderPath, relativeOriginalFilePath);

                _fileService.CopyTo(fallbackFilePath, originalFilePath);
            }
        }

        private static string MakeDataModelRelativeFilePath(string dataModelFileName)
        {
            // The separator is written as a backslash, so the relative path uses Windows-style
            // separators.
            return System.IO.Path.Combine("word\\", dataModelFileName);
        }

        public bool CanExecute(SequencedFilesWriterServiceConfiguration configuration)
        {
            return true;
        }

        public void Execute(SequencedFilesWriterServiceConfiguration configuration)
        {
            WriteFiles(configuration);
        }
    }
}
