/*
 * Rewrites the styles part of an extracted archive into the target folder. The constructor builds
 * the dispatcher configuration from the container, clears the dispatcher's routes and applies that
 * configuration again, so only its routes are set up when construction ends. CanExecute checks
 * whether any extracted file path contains the styles path. Execute points the shared context at
 * the styles path, then initializes one fresh DocumentWriter, processes it once and disposes it.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using System;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Writer.FileWriters;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Writer
{
    internal class StylesWriter: IWriterService
    {
        private readonly DocxWriterContext _docxWriterContext;
        private readonly Func<DocumentWriter> _documentFactory;
        private readonly IFileService _fileService;
        private readonly Container _container;
        private readonly IDispatcherConfiguration _dispatcherConfiguration;

        public StylesWriter(
            DocxWriterContext docxWriterContext,
            Container container,
            Func<DocumentWriter> documentFactory,
            Func<Container, IDispatcherConfiguration> dispatcherConfiguration,
            IFileService fileService)
        {
            _docxWriterContext = docxWriterContext;
            _container = container;
            _documentFactory = documentFactory;
            _fileService = fileService;
            // The factory receives this same container, so the configuration and the dispatcher
            // reset below come from one container.
            _dispatcherConfiguration = dispatcherConfiguration(_container);
            // Routes are reset only here, once for each instance; Execute does not reset them
            // again.
            ResetDispatcherRoutes();
        }

        public bool CanExecute(SequencedFilesWriterServiceConfiguration configuration)
        {
            // This is a substring match on full recursive paths, not an exact comparison, so it
            // also matches paths that begin with the extraction root.
            return _fileService.GetFiles(configuration.ExtractedArchivePath, true).Any(x => x.Contains(ArchiveStructureConstants.StylesPath));
        }

        public void Execute(SequencedFilesWriterServiceConfiguration configuration)
        {
            using var writer = _documentFactory();
            _docxWriterContext.CurrentFilePath = ArchiveStructureConstants.StylesPath;
            writer.Initialize(
                configuration.ExtractedArchivePath,
                configuration.TargetFolderPath,
                ArchiveStructureConstants.StylesPath);
            // Unlike the comments writer, this runs Process exactly once, with no loop over
            // paragraph units.
            writer.Process();
        }

        private void ResetDispatcherRoutes()
        {
            var dispatcher = _container.Resolve<IDispatcher>();
            // Clearing first means Configure starts from an empty route table, so earlier routes
            // are dropped instead of being kept alongside the new ones.
            dispatcher.ClearRoutes();
            _dispatcherConfiguration.Configure(dispatcher);
        }
    }
}
