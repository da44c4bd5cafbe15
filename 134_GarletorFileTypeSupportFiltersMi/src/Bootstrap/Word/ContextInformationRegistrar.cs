/*
 * Registers the Word consumers that gather context information, and a route that dispatches parsed
 * markup entities to them through a table keyed by element names. Most consumers take only the
 * context information service; the content-control, paragraph-style and numbering consumers also
 * take parser, style, scope or numbering state. The route's factory resolves every consumer it
 * maps, so all of them must be registered before the route is first resolved.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Bootstrap.Word
{
	using System;
	using System.Collections.Generic;
	using global::Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
	using global::Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
	using global::Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
	using global::Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.ContextInformation;
	using global::Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
	using global::Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.ContentControls;
	using global::Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;
	using global::Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

	internal static class ContextInformationRegistrar
	{
		/// <summary>
		/// ContextInformationService, StyleContext, DocxParserContext, EntityScopeContext,
		/// NumberingService and ContentControlParserContext are resolved here but not registered,
		/// so the container must already provide them when any of these factories runs.
		/// </summary>
		public static void Register(Container container)
		{
			// Word
			container.Register(c => new EndnoteContextInformationConsumer(c.Resolve<ContextInformationService>()));
			container.Register(c => new FootnoteContextInformationConsumer(c.Resolve<ContextInformationService>()));
			container.Register(c => new CommentContextInformationConsumer(c.Resolve<ContextInformationService>()));
			// A single group consumer registration backs three route keys: wpc:wpc, wpg:wgp and
			// v:group.
			container.Register(c => new GroupContextInformationConsumer(c.Resolve<ContextInformationService>()));
			container.Register(c => new HeaderContextInformationConsumer(c.Resolve<ContextInformationService>()));
			container.Register(c => new FooterContextInformationConsumer(c.Resolve<ContextInformationService>()));
			container.Register(c => new ParagraphContextInformationConsumer(c.Resolve<ContextInformationService>()));
			// Besides the shared service, this consumer gets the content-control parser context;
			// the route sends it w:sdtContent entities.
			container.Register(c => new ContentControlContextInformationConsumer(c.Resolve<ContextInformationService>(),
				c.Resolve<ContentControlParserContext>()));
			container.Register(c => new TableCellContextInformationConsumer(c.Resolve<ContextInformationService>()));
			container.Register(c => new TableContextInformationConsumer(c.Resolve<ContextInformationService>()));
			container.Register(c => new TableRowContextInformationConsumer(c.Resolve<ContextInformationService>()));
			container.Register(c => new TextBoxContextInformationConsumer(c.Resolve<ContextInformationService>()));
			// Reached through the w:pStyle key, which is separate from the w:p key that goes to
			// the paragraph consumer; it also reads the style and parser contexts.
			container.Register(c => new ParagraphStylesContextInformationConsumer(c.Resolve<StyleContext>(),
				c.Resolve<ContextInformationService>(), c.Resolve<DocxParserContext>()));
			// Reached through the w:numId key, and given the entity scope context and the
			// numbering service alongside the shared service.
			container.Register(c => new NumberingContextInformationConsumer(c.Resolve<ContextInformationService>(),
				c.Resolve<EntityScopeContext>(), c.Resolve<NumberingService>()));
			// Serves both the wps:wsp and v:shape keys. The dictionary uses the default string
			// comparer, which is ordinal and case-sensitive, so a key's prefix and casing must
			// match the element name exactly.
			container.Register(c => new ShapeContextInformationConsumer(c.Resolve<ContextInformationService>()));
			// The route looks the consumer up by the element's name; the names must be unique, since a
			// repeated key makes the collection initializer throw when the route is first resolved.
			container.Register(c => new ContextInformationRoute(new Dictionary<string, Action<Entity>>
			{
				{ "w:hdr", c.Resolve<HeaderContextInformationConsumer>().Consume },
				{ "w:ftr", c.Resolve<FooterContextInformationConsumer>().Consume },
				{ "w:endnote", c.Resolve<EndnoteContextInformationConsumer>().Consume },
				{ "w:footnote", c.Resolve<FootnoteContextInformationConsumer>().Consume },
				{ "w:numId", c.Resolve<NumberingContextInformationConsumer>().Consume },
				{ "wpc:wpc", c.Resolve<GroupContextInformationConsumer>().Consume },
				{ "wpg:wgp", c.Resolve<GroupContextInformationConsumer>().Consume },
				{ "v:group", c.Resolve<GroupContextInformationConsumer>().Consume },
				{ "w:p", c.Resolve<ParagraphContextInformationConsumer>().Consume },
				{ "w:tc", c.Resolve<TableCellContextInformationConsumer>().Consume },
				{ "w:tbl", c.Resolve<TableContextInformationConsumer>().Consume },
				{ "w:tr", c.Resolve<TableRowContextInformationConsumer>().Consume },
				{ "w:txbxContent", c.Resolve<TextBoxContextInformationConsumer>().Consume },
				{ "w:pStyle", c.Resolve<ParagraphStylesContextInformationConsumer>().Consume },
				{ "w:sdtContent", c.Resolve<ContentControlContextInformationConsumer>().Consume },
				{ "w:comment", c.Resolve<CommentContextInformationConsumer>().Consume },
				{ "wps:wsp", c.Resolve<ShapeContextInformationConsumer>().Consume },
				{ "v:shape", c.Resolve<ShapeContextInformationConsumer>().Consume },
			}, c.Resolve<DocxParserContext>()));
		}
	}
}
