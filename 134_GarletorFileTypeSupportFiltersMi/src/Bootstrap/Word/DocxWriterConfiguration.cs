using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Bootstrap.Word
{
	internal partial class DocxWriterConfiguration : IDispatcherConfiguration
	{
		/// <summary>
		/// Every route is resolved from this container once, when Configure runs, and each handler
		/// is bound at that time.
		/// </summary>
		private readonly Container _container;

		public DocxWriterConfiguration(Container container)
		{
			_container = container;
		}
		/// <summary>
		/// Several routes are registered for the same message type (FileParagraphUnitFound,
		/// ParagraphUnitFound), so their registration order here is the order they are added to the
		/// dispatcher; moving a line can change which handler sees a paragraph first.
		/// </summary>
		public void Configure(IDispatcher dispatcher)
		{
			// The table-structure collector is registered ahead of the paragraph processor so it
			// is the first route added for file paragraph units.
			dispatcher.RegisterRoute<FileParagraphUnitFound>(_container.Resolve<CollectTableStructureParagraphUnitsRoute>().Handle);
			dispatcher.RegisterRoute<FileParagraphUnitFound>(_container.Resolve<ProcessParagraphRoute>().Handle);
			dispatcher.RegisterRoute<FileParagraphUnitFound>(_container.Resolve<Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer.Illustrations.IllustrationPlaceholderReviewerRoute>().Handle);

			// Entity-handled routes go in between the file paragraph routes and the content
			// routes, keeping their place in the registration sequence.
			RegisterEntityHandledRoutes(dispatcher);

			dispatcher.RegisterRoute<TextFound>(_container.Resolve<TextFoundRoutes.TextFoundRoute>().Handle);
			dispatcher.RegisterRoute<MathTextFound>(_container.Resolve<TextFoundRoutes.MathTextFoundRoute>().Handle);
			dispatcher.RegisterRoute<ReferenceContentSymbolFound>(_container.Resolve<ReferenceContentSymbolFoundRoute>().Handle);
			dispatcher.RegisterRoute<PlaceholderFound>(_container.Resolve<PlaceholderFoundRoute>().Handle);
			dispatcher.RegisterRoute<FieldPlaceholderFound>(_container.Resolve<FieldPlaceholderFoundRoute>().Handle);
			dispatcher.RegisterRoute<SimpleFieldPlaceholderFound>(_container.Resolve<SimpleFieldPlaceholderRoute>().Handle);
			dispatcher.RegisterRoute<ComplexFieldPlaceholderFound>(_container.Resolve<ComplexFieldPlaceholderFoundRoute>().Handle);
			dispatcher.RegisterRoute<TagPairFound>(_container.Resolve<TagPairFoundRoute>().Handle);
			dispatcher.RegisterRoute<SegmentFound>(_container.Resolve<SegmentFoundRoute>().Handle);
			dispatcher.RegisterRoute<CommentMarkerFound>(_container.Resolve<CommentMarkerFoundRoute>().Handle);
			dispatcher.RegisterRoute<RevisionMarkerFound>(_container.Resolve<RevisionMarkerFoundRoute>().Handle);
			dispatcher.RegisterRoute<ParagraphUnitFound>(_container.Resolve<DiagramStructureParagraphContentRoute>().Handle);
			dispatcher.RegisterRoute<ParagraphUnitFound>(_container.Resolve<ParagraphPropertiesContentRoute>().Handle);
			dispatcher.RegisterRoute<ParagraphUnitFound>(_container.Resolve<ParagraphPropertiesReferenceContentWriterRoute>().Handle);
			dispatcher.RegisterRoute<ParagraphUnitFound>(_container.Resolve<TableAlternativeTextWriterRoute>().Handle);
			dispatcher.RegisterRoute<ParagraphUnitFound>(_container.Resolve<TableStructureParagraphUnitRoute>().Handle);
			dispatcher.RegisterRoute<FieldParagraphUnitFound>(_container.Resolve<FieldContentRoute>().Handle);
			dispatcher.RegisterRoute<FieldWithContentControlParagraphUnitFound>(_container.Resolve<FieldWithContentControlRoute>().Handle);
		}
	}
}
