/*
 * Writes the styles part of an extracted Word archive. The constructor builds a dispatcher
 * configuration from the container, then clears the container's dispatcher routes and registers
 * them again. CanExecute checks whether any extracted file path contains word\\styles.xml. Execute
 * creates a fresh document writer, initializes it with the archive path, the target folder and
 * that part, processes it, and disposes it.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Writer
{
    using System;
    using System.Linq;
    using Services;
    using Infrastructure;
    using FileWriters;

    internal class StylesWriter :
        IWriterService
    {
        private readonly Func<DocumentWriter> _documentFactory;
        private readonly IFileService _fileService;
        private readonly Container _container;
        private readonly IDispatcherConfiguration _dispatcherConfiguration;

        public StylesWriter(Container container,
            Func<DocumentWriter> documentFactory,
            Func<Container, IDispatcherConfiguration> dispatcherConfiguration,
            IFileService fileService)
        {
            _container = container;
            _documentFactory = documentFactory;
            _fileService = fileService;

            // This must run before ResetDispatcherRoutes, which calls Configure on this field.
            _dispatcherConfiguration = dispatcherConfiguration.Invoke(_container);
            
            ResetDispatcherRoutes();
        }

        public bool CanExecute(SequencedFilesWriterServiceConfiguration configuration)
        {
            // This is a substring match, so a path such as C:\\tmp\\x\\word\\styles.xml qualifies;
            // an empty file list gives false.
            return _fileService.GetFiles(configuration.ExtractedArchivePath).Any(x => x.Contains("word\\styles.xml"));
        }

        public void Execute(SequencedFilesWriterServiceConfiguration configuration)
        {
            // The using block disposes the writer even when Initialize or Process throws.
            using (var writerService = _documentFactory())
            {
                writerService.Initialize(configuration.ExtractedArchivePath,
                    configuration.TargetFolderPath,
                    "word\\styles.xml");
                writerService.Process();
            }
        }

        private void ResetDispatcherRoutes()
        {
            var innerDispatcher = _container.Resolve<IDispatcher>();

            // Clearing first means the only routes left are those added by the Configure call that
            // follows.
            innerDispatcher.ClearRoutes();
            _dispatcherConfiguration.Configure(innerDispatcher);
        }
    }
}
