/*
 * Wires the context-information part of the parser into the dependency container: first one
 * factory per consumer, then a route that hands markup entities to those consumers by element
 * name. Every consumer gets the resolved ContextInformationService, and a few also take a parser,
 * style or scope context or the numbering service. All resolving happens inside the lambdas, so
 * nothing is built until the container is asked for it, and the route's dictionary resolves each
 * mapped consumer only when the route itself is built.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser.ContextInformation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Bootstrap
{
	internal class ContextInformationRegistrar
	{
		/// <summary>
		/// Only adds registrations. The factories resolve services and contexts that are registered
		/// elsewhere, so those must be in the container by the time a consumer or the route is
		/// resolved.
		/// </summary>
		public static void Register(Container container)
		{
			container.Register(c => new EndnoteContextInformationConsumer(c.Resolve<Services.ContextInformationService>()));
			container.Register(c => new FootnoteContextInformationConsumer(c.Resolve<Services.ContextInformationService>()));
			container.Register(c => new CommentContextInformationConsumer(c.Resolve<Services.ContextInformationService>()));
			container.Register(c => new GroupContextInformationConsumer(c.Resolve<Services.ContextInformationService>()));
			container.Register(c => new HeaderContextInformationConsumer(c.Resolve<Services.ContextInformationService>()));
			container.Register(c => new FooterContextInformationConsumer(c.Resolve<Services.ContextInformationService>()));
			container.Register(c => new ParagraphContextInformationConsumer(c.Resolve<Services.ContextInformationService>()));
			// Unlike most consumers, the content-control one also needs the
			// ContentControlParserContext besides the shared service.
			container.Register(c => new ContentControlContextInformationConsumer(c.Resolve<Services.ContextInformationService>(), c.Resolve<ContentControlParserContext>()));
			container.Register(c => new TableCellContextInformationConsumer(c.Resolve<Services.ContextInformationService>()));
			container.Register(c => new TableContextInformationConsumer(c.Resolve<Services.ContextInformationService>()));
			container.Register(c => new TableRowContextInformationConsumer(c.Resolve<Services.ContextInformationService>()));
			container.Register(c => new TextBoxContextInformationConsumer(c.Resolve<Services.ContextInformationService>()));
			// The paragraph-styles and numbering consumers also depend on StyleProcessingContext,
			// EntityScopeContext and NumberingService, so all three must be resolvable too.
			container.Register(c => new ParagraphStylesContextInformationConsumer(c.Resolve<Services.ContextInformationService>(), c.Resolve<StyleProcessingContext>()));
			container.Register(c => new NumberingContextInformationConsumer(c.Resolve<Services.ContextInformationService>(), c.Resolve<EntityScopeContext>(), c.Resolve<Services.NumberingService>()));
			container.Register(c => new ShapeContextInformationConsumer(c.Resolve<Services.ContextInformationService>()));
			container.Register(c => new DocumentPropertiesContextInformationConsumer(c.Resolve<Services.ContextInformationService>()));

			// Keys are prefixed element names, and each Consume method group is bound to the
			// consumer instance resolved while this dictionary is built. The collection
			// initializer calls Add, which throws ArgumentException on a repeated key, so each
			// name may appear only once. One consumer may still serve several names: the group
			// consumer handles "wpc:wpc", "wpg:wgp" and "v:group", and the shape consumer handles
			// "wps:wsp" and "v:shape".
			container.Register(c => new ContextInformationRoute(new Dictionary<string, Action<MarkupReader.Entity>>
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
				{ "cp:coreProperties", c.Resolve<DocumentPropertiesContextInformationConsumer>().Consume },
			}, c.Resolve<DocxParserProcessingContext>()));
		}
	}
}
