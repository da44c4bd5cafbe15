/*
 * Registers container factories for the paragraph-unit routes used when Word content is written
 * back, each route built from the writer contexts it resolves. It also registers one
 * ProcessParagraphRoute, which is given an ordered list of pairs. Each pair links a context key
 * string to the Handle method of one of those routes, passed as an Action<IParagraphUnit>
 * delegate. Some routes answer to more than one key: the two list content control keys, the
 * content control title and placeholder keys, and header and footer. The table-structure route is
 * registered here but is not given a key.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.DocumentProperties;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.Field;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer.Numbering;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Bootstrap.Word
{
	/// <summary>
	/// Static and without state of its own; all it does is add registrations to the container it is
	/// given.
	/// </summary>
	internal static class ProcessParagraphRegistrar
	{
		/// <summary>
		/// Every registration is a lambda over the container, so contexts and routes are resolved
		/// through c only when a factory runs, not while Register executes. The writer contexts are
		/// not registered here and must be resolvable from the container at that point.
		/// </summary>
		public static void Register(Container container)
		{
			// Besides the field context, the field route gets the content control, list content
			// control and illustration contexts, so it can reach all four.
			container.Register((c) => new RegisterParagraphInFieldContextRoute(c.Resolve<FieldWriterContext>(), c.Resolve<ContentControlWriterContext>(), c.Resolve<ListContentControlWriterContext>(), c.Resolve<IllustrationWriterContext>()));
			container.Register((c) => new RegisterParagraphInLegacyFormFieldContextRoute(c.Resolve<LegacyFormFieldWriterContext>()));
			container.Register((c) => new RegisterParagraphInCommentContextRoute(c.Resolve<CommentWriterContext>()));
			container.Register((c) => new RegisterParagraphInHyperlinkContextRoute(c.Resolve<HyperlinkWriterContext>()));
			container.Register((c) => new RegisterParagraphInIllustrationContextRoute(c.Resolve<IllustrationWriterContext>()));
			container.Register((c) => new RegisterParagraphInSignatureLineContextRoute(c.Resolve<SignatureLineWriterContext>()));
			// Bound to the "document" key, the last pair in the list below.
			container.Register((c) => new RegisterParagraphInDocumentContextRoute(c.Resolve<DocxWriterContext>()));
			container.Register((c) => new RegisterParagraphInFootnoteContextRoute(c.Resolve<FootnoteWriterContext>()));
			container.Register((c) => new RegisterParagraphInEndnoteContextRoute(c.Resolve<EndnoteWriterContext>()));
			// One route type serves both the "header" and the "footer" keys in the list below.
			container.Register((c) => new RegisterParagraphInHeaderAndFooterContextRoute(c.Resolve<HeaderAndFooterWriterContext>()));
			container.Register((c) => new RegisterParagraphInCorePropertyContextRoute(c.Resolve<CorePropertyWriterContext>()));
			container.Register((c) => new RegisterParagraphInCustomPropertyContextRoute(c.Resolve<CustomPropertyWriterContext>()));
			container.Register((c) => new RegisterParagraphInExtendedPropertyContextRoute(c.Resolve<ExtendedPropertyWriterContext>()));
			// Diagram paragraphs need two contexts: the diagram context and the diagram points
			// context.
			container.Register((c) => new RegisterParagraphInDiagramContextRoute(c.Resolve<DiagramWriterContext>(), c.Resolve<DiagramPointsWriterContext>()));
			container.Register((c) => new RegisterParagraphInChartContextRoute(c.Resolve<ChartWriterContext>()));
			container.Register((c) => new RegisterParagraphInContentControlContextRoute(c.Resolve<ContentControlWriterContext>()));
			// Bound to two keys below: "ListItemType" and "ComboBoxContentControl".
			container.Register((c) => new RegisterParagraphInListContentControlContextRoute(c.Resolve<ListContentControlWriterContext>()));
			// This route resolves the same list content control context as the route above, but it
			// has its own key in the list below,
			// "SelectedListItemAndContentControlContentMetadata". That key sits ahead of the two
			// list content control keys.
			container.Register((c) => new RegisterParagraphUnitForSelectedItemRoute(c.Resolve<ListContentControlWriterContext>(), c.Resolve<ContentControlWriterContext>(), c.Resolve<IllustrationWriterContext>()));
			container.Register((c) => new RegisterParagraphUnitInNumberingContextRoute(c.Resolve<NumberingWriterContext>()));
			// Bound to the "DefaultTextParagraph" key below, it combines the glossary document
			// context with the content control context.
			container.Register((c) => new RegisterParagraphInGlossaryAndContentControlContextRoute(c.Resolve<GlossaryDocumentWriterContext>(), c.Resolve<ContentControlWriterContext>()));
			// Bound to "EquationTranslatedText" below, placed after the content control keys and
			// before the illustration key.
			container.Register((c) => new ProcessEquationTranslatableTextRoute(c.Resolve<EquationWriterContext>()));
			// Each unit goes to the first route whose key its default context holds, so the keys of
			// the units read inside others (fields, hyperlinks, diagrams, content controls,
			// illustrations...) come before the key of the part they are in.
			container.Register((c) => new ProcessParagraphRoute(new List<KeyValuePair<string, Action<IParagraphUnit>>>
			{
				new KeyValuePair<string, Action<IParagraphUnit>>("FieldParagraph", c.Resolve<RegisterParagraphInFieldContextRoute>().Handle),
				new KeyValuePair<string, Action<IParagraphUnit>>("HyperlinkSubParagraph", c.Resolve<RegisterParagraphInHyperlinkContextRoute>().Handle),
				new KeyValuePair<string, Action<IParagraphUnit>>("DiagramParagraphId", c.Resolve<RegisterParagraphInDiagramContextRoute>().Handle),
				new KeyValuePair<string, Action<IParagraphUnit>>("ChartFile", c.Resolve<RegisterParagraphInChartContextRoute>().Handle),
				new KeyValuePair<string, Action<IParagraphUnit>>("ContentControlTitle", c.Resolve<RegisterParagraphInContentControlContextRoute>().Handle),
				new KeyValuePair<string, Action<IParagraphUnit>>("SelectedListItemAndContentControlContentMetadata", c.Resolve<RegisterParagraphUnitForSelectedItemRoute>().Handle),
				new KeyValuePair<string, Action<IParagraphUnit>>("ListItemType", c.Resolve<RegisterParagraphInListContentControlContextRoute>().Handle),
				new KeyValuePair<string, Action<IParagraphUnit>>("ComboBoxContentControl", c.Resolve<RegisterParagraphInListContentControlContextRoute>().Handle),
				new KeyValuePair<string, Action<IParagraphUnit>>("PlaceholderIdAssociatedToContentParagraph", c.Resolve<RegisterParagraphInContentControlContextRoute>().Handle),
				new KeyValuePair<string, Action<IParagraphUnit>>("DefaultTextParagraph", c.Resolve<RegisterParagraphInGlossaryAndContentControlContextRoute>().Handle),
				new KeyValuePair<string, Action<IParagraphUnit>>("EquationTranslatedText", c.Resolve<ProcessEquationTranslatableTextRoute>().Handle),
				new KeyValuePair<string, Action<IParagraphUnit>>("IllustrationParagraph", c.Resolve<RegisterParagraphInIllustrationContextRoute>().Handle),
				new KeyValuePair<string, Action<IParagraphUnit>>("SignatureLineParagraph", c.Resolve<RegisterParagraphInSignatureLineContextRoute>().Handle),
				new KeyValuePair<string, Action<IParagraphUnit>>("CommentId", c.Resolve<RegisterParagraphInCommentContextRoute>().Handle),
				new KeyValuePair<string, Action<IParagraphUnit>>("numbering", c.Resolve<RegisterParagraphUnitInNumberingContextRoute>().Handle),
				new KeyValuePair<string, Action<IParagraphUnit>>("CorePropertyType", c.Resolve<RegisterParagraphInCorePropertyContextRoute>().Handle),
				new KeyValuePair<string, Action<IParagraphUnit>>("ExtendedPropertyName", c.Resolve<RegisterParagraphInExtendedPropertyContextRoute>().Handle),
				new KeyValuePair<string, Action<IParagraphUnit>>("CustomPropertyName", c.Resolve<RegisterParagraphInCustomPropertyContextRoute>().Handle),
				new KeyValuePair<string, Action<IParagraphUnit>>("footnote", c.Resolve<RegisterParagraphInFootnoteContextRoute>().Handle),
				new KeyValuePair<string, Action<IParagraphUnit>>("endnote", c.Resolve<RegisterParagraphInEndnoteContextRoute>().Handle),
				new KeyValuePair<string, Action<IParagraphUnit>>("header", c.Resolve<RegisterParagraphInHeaderAndFooterContextRoute>().Handle),
				new KeyValuePair<string, Action<IParagraphUnit>>("footer", c.Resolve<RegisterParagraphInHeaderAndFooterContextRoute>().Handle),
				new KeyValuePair<string, Action<IParagraphUnit>>("document", c.Resolve<RegisterParagraphInDocumentContextRoute>().Handle),
			}));
			// This route is not among the pairs given to ProcessParagraphRoute above. It is
			// resolved on its own and works with the table writer context.
			container.Register((c) => new CollectTableStructureParagraphUnitsRoute(c.Resolve<TableWriterContext>()));
		}
	}
}
