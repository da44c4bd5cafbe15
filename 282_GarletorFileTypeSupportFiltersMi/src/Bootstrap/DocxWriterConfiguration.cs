/*
 * Builds the DOCX writer's message routing the same way the parser does: each route is resolved
 * from the container and its Handle method is registered for one message type.
 * FileParagraphUnitFound gets two routes, Entity four and ParagraphUnitFound three. Text,
 * placeholder, tag-pair, segment, comment-marker and revision-marker messages get one route each.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Writer;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Bootstrap
{
    internal class DocxWriterConfiguration : IDispatcherConfiguration
    {
        /// <summary>
        /// Kept only to resolve routes later, inside Configure.
        /// </summary>
        private readonly Container _container;

        public DocxWriterConfiguration(Container container)
        {
            _container = container;
        }

        /// <summary>
        /// Routes resolved here are bound as delegates, so the route objects live as long as the
        /// dispatcher keeps its registrations.
        /// </summary>
        public void Configure(IDispatcher dispatcher)
        {
            // Two routes share FileParagraphUnitFound. Paragraph processing is registered before
            // the route that adds count metadata to cloned complex-field tag pairs.
            dispatcher.RegisterRoute<FileParagraphUnitFound>(_container.Resolve<ProcessParagraphRoute>().Handle);
            dispatcher.RegisterRoute<FileParagraphUnitFound>(_container.Resolve<AddCountMetadataToClonedComplexFieldTagPairsRoute>().Handle);
            // The Entity routes cover scope context, pausing the writer, replacing target content
            // and structured document tags.
            dispatcher.RegisterRoute<Entity>(_container.Resolve<ScopeContextRoute>().Handle);
            dispatcher.RegisterRoute<Entity>(_container.Resolve<PauseWriterRoute>().Handle);
            dispatcher.RegisterRoute<Entity>(_container.Resolve<ReplaceTargetContentRoute>().Handle);
            dispatcher.RegisterRoute<Entity>(_container.Resolve<StructuredDocumentTagRoute>().Handle);

            // Each content item found in a paragraph unit has its own message type and its own
            // route.
            dispatcher.RegisterRoute<TextFound>(_container.Resolve<TextFoundRoute>().Handle);
            dispatcher.RegisterRoute<PlaceholderFound>(_container.Resolve<PlaceholderFoundRoute>().Handle);
            dispatcher.RegisterRoute<TagPairFound>(_container.Resolve<TagPairFoundRoute>().Handle);
            dispatcher.RegisterRoute<SegmentFound>(_container.Resolve<SegmentFoundRoute>().Handle);
            dispatcher.RegisterRoute<CommentMarkerFound>(_container.Resolve<CommentMarkerFoundRoute>().Handle);
            dispatcher.RegisterRoute<RevisionMarkerFound>(_container.Resolve<RevisionMarkerFoundRoute>().Handle);
            // Three routes share ParagraphUnitFound: diagram structure content, paragraph
            // properties, and paragraph-properties reference content.
            dispatcher.RegisterRoute<ParagraphUnitFound>(_container.Resolve<DiagramStructureParagraphContentRoute>().Handle);
            dispatcher.RegisterRoute<ParagraphUnitFound>(_container.Resolve<ParagraphPropertiesContentRoute>().Handle);
            dispatcher.RegisterRoute<ParagraphUnitFound>(_container.Resolve<ParagraphPropertiesReferenceContentWriterRoute>().Handle);
        }
    }
}
