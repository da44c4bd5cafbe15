namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Bootstrap.Word
{
	using global::Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
	using global::Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
	using global::Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.ContextInformation;
	using global::Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
	using global::Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.ContentControls;
	using global::Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;
	using global::Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

	/// <summary>
	/// Registers one context-information consumer per Word structure, plus the route that receives
	/// all of them.
	/// </summary>
	internal static class ContextInformationRegistrar
	{
		/// <summary>
		/// Every consumer receives ContextInformationService from the container, so that service
		/// must be registered before any consumer or the route is resolved.
		/// </summary>
		public static void Register(Container container)
		{
			// Word
			container.Register(c => new EndnoteContextInformationConsumer(c.Resolve<ContextInformationService>()));
			container.Register(c => new FootnoteContextInformationConsumer(c.Resolve<ContextInformationService>()));
			container.Register(c => new CommentContextInformationConsumer(c.Resolve<ContextInformationService>()));
			container.Register(c => new GroupContextInformationConsumer(c.Resolve<ContextInformationService>()));
			container.Register(c => new HeaderContextInformationConsumer(c.Resolve<ContextInformationService>()));
			container.Register(c => new FooterContextInformationConsumer(c.Resolve<ContextInformationService>()));
			container.Register(c => new ParagraphContextInformationConsumer(c.Resolve<ContextInformationService>()));
			// Content controls also need the parser context that tracks the open control, not just
			// the shared service.
			container.Register(c => new ContentControlContextInformationConsumer(c.Resolve<ContextInformationService>(),
				c.Resolve<ContentControlParserContext>()));
			container.Register(c => new TableCellContextInformationConsumer(c.Resolve<ContextInformationService>()));
			container.Register(c => new TableContextInformationConsumer(c.Resolve<ContextInformationService>()));
			container.Register(c => new TableRowContextInformationConsumer(c.Resolve<ContextInformationService>()));
			container.Register(c => new TextBoxContextInformationConsumer(c.Resolve<ContextInformationService>()));
			// Style context needs both StyleContext and DocxParserContext, which the other
			// consumers do not take.
			container.Register(c => new ParagraphStylesContextInformationConsumer(c.Resolve<StyleContext>(),
				c.Resolve<ContextInformationService>(), c.Resolve<DocxParserContext>()));
			// Numbering also takes the entity scope context and NumberingService, so those must be
			// resolvable too.
			container.Register(c => new NumberingContextInformationConsumer(c.Resolve<ContextInformationService>(),
				c.Resolve<EntityScopeContext>(), c.Resolve<NumberingService>()));
			container.Register(c => new ShapeContextInformationConsumer(c.Resolve<ContextInformationService>()));
			// Arguments follow the route's constructor order, not registration order. Group comes
			// after Footer here, so keep this list matched to the constructor when adding a
			// consumer.
			container.Register(c => new ContextInformationRoute(c.Resolve<EndnoteContextInformationConsumer>(), c.Resolve<FootnoteContextInformationConsumer>(),
				c.Resolve<CommentContextInformationConsumer>(), c.Resolve<HeaderContextInformationConsumer>(), c.Resolve<FooterContextInformationConsumer>(),
				c.Resolve<GroupContextInformationConsumer>(), c.Resolve<ParagraphContextInformationConsumer>(), c.Resolve<ContentControlContextInformationConsumer>(),
				c.Resolve<TableCellContextInformationConsumer>(), c.Resolve<TableContextInformationConsumer>(), c.Resolve<TableRowContextInformationConsumer>(),
				c.Resolve<TextBoxContextInformationConsumer>(), c.Resolve<ParagraphStylesContextInformationConsumer>(), c.Resolve<NumberingContextInformationConsumer>(),
				c.Resolve<ShapeContextInformationConsumer>()));
		}
	}
}
