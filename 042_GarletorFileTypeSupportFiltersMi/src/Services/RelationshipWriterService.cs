using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Writer;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
    /// <summary>
    /// Writes one relationships part with the translated hyperlink addresses: the part is read
    /// again through the relationship writer routes (which put in the translated targets and copy
    /// the rest), on the shared dispatcher, whose routes are replaced by those first.
    /// </summary>
    internal class RelationshipWriterService : IRelationshipWriterService
    {
        private readonly HyperlinkWriterContext _hyperlinkWriterContext;
        private readonly Container _container;
        private readonly Func<DocumentWriter> _documentWriterFactory;
        private readonly IDispatcherConfiguration _dispatcherConfiguration;
        private DocumentWriter _documentWriter;

        public RelationshipWriterService(HyperlinkWriterContext hyperlinkWriterContext, Container container,
            Func<DocumentWriter> documentWriterFactory, Func<Container, IDispatcherConfiguration> dispatcherConfiguration)
        {
            _hyperlinkWriterContext = hyperlinkWriterContext;
            _container = container;
            _documentWriterFactory = documentWriterFactory;
            _dispatcherConfiguration = dispatcherConfiguration(container);
        }

        /// <summary>
        /// The relationships file is named relative to the package root ("word/_rels/document.xml.rels").
        /// </summary>
        public virtual void Initialize(string extractedArchivePath, string targetFolderPath, string relationshipFileName)
        {
            _hyperlinkWriterContext.CurrentProcessedFile = relationshipFileName;

            var dispatcher = _container.Resolve<IDispatcher>();
            dispatcher.ClearRoutes();
            _dispatcherConfiguration.Configure(dispatcher);

            _documentWriter = _documentWriterFactory();
            _documentWriter.Initialize(extractedArchivePath, targetFolderPath, relationshipFileName);
        }

        public virtual void Process()
        {
            _documentWriter.Process();
        }

        public void Dispose()
        {
            _documentWriter?.Dispose();
            _documentWriter = null;
        }
    }
}
