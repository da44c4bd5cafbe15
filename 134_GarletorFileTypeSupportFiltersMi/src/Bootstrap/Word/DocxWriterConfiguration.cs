/*
 * Wires the DOCX writer's message routes into a dispatcher. The constructor only stores the
 * container. Configure resolves each route from that container and registers it against the
 * message type it handles. Several message types, such as FileParagraphUnitFound and
 * ParagraphUnitFound, get more than one route. A helper call registers further entity-handled
 * routes between the paragraph-unit routes and the text routes.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer;
using TextFoundRoutes = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer.TextFoundRoutes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Bootstrap.Word
{
	internal partial class DocxWriterConfiguration : IDispatcherConfiguration
	{
		/// <summary>
		/// Held so that route resolution waits until Configure runs, since the constructor resolves
		/// nothing.
		/// </summary>
		private readonly Container _container;

		public DocxWriterConfiguration(Container container)
		{
			_container = container;
		}
		public void Configure(IDispatcher dispatcher)
		{
			// Three routes share FileParagraphUnitFound and are registered in a fixed sequence,
			// with table-structure collection first.
			dispatcher.RegisterRoute<FileParagraphUnitFound>(_container.Resolve<CollectTableStructureParagraphUnitsRoute>());
			dispatcher.RegisterRoute<FileParagraphUnitFound>(_container.Resolve<ProcessParagraphRoute>());
			// Fully qualified because the Illustrations namespace is not imported above.
			dispatcher.RegisterRoute<FileParagraphUnitFound>(_container.Resolve<Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer.Illustrations.IllustrationPlaceholderReviewerRoute>());

			RegisterEntityHandledRoutes(dispatcher);

			dispatcher.RegisterRoute<TextFound>(_container.Resolve<TextFoundRoutes.TextFoundRoute>());
			dispatcher.RegisterRoute<MathTextFound>(_container.Resolve<TextFoundRoutes.MathTextFoundRoute>());
			dispatcher.RegisterRoute<ReferenceContentSymbolFound>(_container.Resolve<ReferenceContentSymbolFoundRoute>());
			dispatcher.RegisterRoute<PlaceholderFound>(_container.Resolve<PlaceholderFoundRoute>());
			dispatcher.RegisterRoute<FieldPlaceholderFound>(_container.Resolve<FieldPlaceholderFoundRoute>());
			dispatcher.RegisterRoute<SimpleFieldPlaceholderFound>(_container.Resolve<SimpleFieldPlaceholderRoute>());
			dispatcher.RegisterRoute<ComplexFieldPlaceholderFound>(_container.Resolve<ComplexFieldPlaceholderFoundRoute>());
			dispatcher.RegisterRoute<TagPairFound>(_container.Resolve<TagPairFoundRoute>());
			dispatcher.RegisterRoute<SegmentFound>(_container.Resolve<SegmentFoundRoute>());
			dispatcher.RegisterRoute<CommentMarkerFound>(_container.Resolve<CommentMarkerFoundRoute>());
			dispatcher.RegisterRoute<RevisionMarkerFound>(_container.Resolve<RevisionMarkerFoundRoute>());
			// Five routes share ParagraphUnitFound, and each is resolved separately from the
			// container.
			dispatcher.RegisterRoute<ParagraphUnitFound>(_container.Resolve<DiagramStructureParagraphContentRoute>());
			dispatcher.RegisterRoute<ParagraphUnitFound>(_container.Resolve<ParagraphPropertiesContentRoute>());
			dispatcher.RegisterRoute<ParagraphUnitFound>(_container.Resolve<ParagraphPropertiesReferenceContentWriterRoute>());
			dispatcher.RegisterRoute<ParagraphUnitFound>(_container.Resolve<TableAlternativeTextWriterRoute>());
			dispatcher.RegisterRoute<ParagraphUnitFound>(_container.Resolve<TableStructureParagraphUnitRoute>());
			// Field paragraph units, with and without a content control, have their own message
			// types and a single route each.
			dispatcher.RegisterRoute<FieldParagraphUnitFound>(_container.Resolve<FieldContentRoute>());
			dispatcher.RegisterRoute<FieldWithContentControlParagraphUnitFound>(_container.Resolve<FieldWithContentControlRoute>());
		}
	}
}
