/*
 * Sets up paragraph registration for the writer side. Each context route is registered with a
 * factory that resolves the writer context it needs from the container. A ProcessParagraphRoute is
 * then registered with a list that pairs string keys with those routes' Handle methods. The
 * factories take the container as c, so their dependencies are looked up when the factories run,
 * not during Register. Several keys share one handler, so one route instance can serve more than
 * one key.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Writer;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Bootstrap
{
    internal class ProcessParagraphRegistrar
    {
        /// <summary>
        /// Adds registrations only and returns nothing. The container must be able to resolve every
        /// writer context type named below, and ActiveContentParagraphService, for the routes built
        /// from them to be constructed.
        /// </summary>
        public static void Register(Container container)
        {
            // Each route takes the writer context that matches its kind of paragraph; the field
            // route, for example, gets FieldWriterProcessingContext.
            container.Register(c => new RegisterParagraphInFieldContextRoute(c.Resolve<FieldWriterProcessingContext>()));
            container.Register(c => new RegisterParagraphInCommentContextRoute(c.Resolve<CommentWriterProcessingContext>()));
            container.Register(c => new RegisterParagraphInHyperlinkContextRoute(c.Resolve<HyperlinkWriterProcessingContext>()));
            container.Register(c => new RegisterParagraphInIllustrationContextRoute(c.Resolve<IllustrationWriterContext>()));
            container.Register(c => new RegisterParagraphInSignatureLineContextRoute(c.Resolve<SignatureLineWriterContext>()));
            // This route serves the "document" key in the list below.
            container.Register(c => new RegisterParagraphInDocumentContextRoute(c.Resolve<DocxWriterProcessingContext>()));
            container.Register(c => new RegisterParagraphInFootnoteContextRoute(c.Resolve<FootnoteWriterProcessingContext>()));
            container.Register(c => new RegisterParagraphInEndnoteContextRoute(c.Resolve<EndnoteWriterProcessingContext>()));
            container.Register(c => new RegisterParagraphInHeaderAndFooterContextRoute(c.Resolve<HeaderAndFooterWriterProcessingContext>()));
            // This is one of two routes here with two dependencies: besides its context it takes
            // ActiveContentParagraphService.
            container.Register(c => new RegisterParagraphInCorePropertiesContextRoute(c.Resolve<CorePropertiesWriterProcessingContext>(), c.Resolve<ActiveContentParagraphService>()));
            // The diagram route needs both the diagram context and the diagram-points context, and
            // both are resolved when it is constructed.
            container.Register(c => new RegisterParagraphInDiagramContextRoute(c.Resolve<DiagramWriterContext>(), c.Resolve<DiagramPointsWriterContext>()));
            container.Register(c => new RegisterParagraphInContentControlContextRoute(c.Resolve<ContentControlWriterContext>()));
            container.Register(c => new RegisterParagraphInListContentControlContextRoute(c.Resolve<ListContentControlWriterContext>()));

            // The list keeps insertion order and, unlike a dictionary, would not reject a repeated
            // key. Shared handlers: "relationship" and "IllustrationHyperlinkKey" both go to the
            // hyperlink route, "ContentControlTitle" and
            // "PlaceholderIdAssociatedToContentParagraph" both go to the content-control route,
            // and "header" and "footer" both go to the header-and-footer route. Each Handle is
            // bound to the route instance that the container returns while this factory runs.
            container.Register(c => new ProcessParagraphRoute(
                new List<KeyValuePair<string, Action<Framework.BilingualApi.IParagraphUnit>>>
                {
                    new KeyValuePair<string, Action<Framework.BilingualApi.IParagraphUnit>>("FieldParagraph", c.Resolve<RegisterParagraphInFieldContextRoute>().Handle),
                    new KeyValuePair<string, Action<Framework.BilingualApi.IParagraphUnit>>("relationship", c.Resolve<RegisterParagraphInHyperlinkContextRoute>().Handle),
                    new KeyValuePair<string, Action<Framework.BilingualApi.IParagraphUnit>>("IllustrationHyperlinkKey", c.Resolve<RegisterParagraphInHyperlinkContextRoute>().Handle),
                    new KeyValuePair<string, Action<Framework.BilingualApi.IParagraphUnit>>("DiagramParagraphId", c.Resolve<RegisterParagraphInDiagramContextRoute>().Handle),
                    new KeyValuePair<string, Action<Framework.BilingualApi.IParagraphUnit>>("ContentControlTitle", c.Resolve<RegisterParagraphInContentControlContextRoute>().Handle),
                    new KeyValuePair<string, Action<Framework.BilingualApi.IParagraphUnit>>("ComboBoxContentControl", c.Resolve<RegisterParagraphInListContentControlContextRoute>().Handle),
                    new KeyValuePair<string, Action<Framework.BilingualApi.IParagraphUnit>>("PlaceholderIdAssociatedToContentParagraph", c.Resolve<RegisterParagraphInContentControlContextRoute>().Handle),
                    new KeyValuePair<string, Action<Framework.BilingualApi.IParagraphUnit>>("IllustrationParagraph", c.Resolve<RegisterParagraphInIllustrationContextRoute>().Handle),
                    new KeyValuePair<string, Action<Framework.BilingualApi.IParagraphUnit>>("SignatureLineParagraph", c.Resolve<RegisterParagraphInSignatureLineContextRoute>().Handle),
                    new KeyValuePair<string, Action<Framework.BilingualApi.IParagraphUnit>>("CommentId", c.Resolve<RegisterParagraphInCommentContextRoute>().Handle),
                    new KeyValuePair<string, Action<Framework.BilingualApi.IParagraphUnit>>("document", c.Resolve<RegisterParagraphInDocumentContextRoute>().Handle),
                    new KeyValuePair<string, Action<Framework.BilingualApi.IParagraphUnit>>("FootnoteReferenceId", c.Resolve<RegisterParagraphInFootnoteContextRoute>().Handle),
                    new KeyValuePair<string, Action<Framework.BilingualApi.IParagraphUnit>>("EndnoteReferenceId", c.Resolve<RegisterParagraphInEndnoteContextRoute>().Handle),
                    new KeyValuePair<string, Action<Framework.BilingualApi.IParagraphUnit>>("header", c.Resolve<RegisterParagraphInHeaderAndFooterContextRoute>().Handle),
                    new KeyValuePair<string, Action<Framework.BilingualApi.IParagraphUnit>>("footer", c.Resolve<RegisterParagraphInHeaderAndFooterContextRoute>().Handle),
                    new KeyValuePair<string, Action<Framework.BilingualApi.IParagraphUnit>>("CorePropertyType", c.Resolve<RegisterParagraphInCorePropertiesContextRoute>().Handle),
                }));
        }
    }
}
