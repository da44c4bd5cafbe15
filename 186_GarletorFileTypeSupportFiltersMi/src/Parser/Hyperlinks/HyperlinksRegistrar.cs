/*
 * Registers the hyperlink parsing types in the container as factory lambdas that resolve their
 * dependencies from the container they are given. IllustrationHyperlinksContext and
 * IllustrationHyperlinkLocator are marked AsSingleInstance, so every HyperlinkExtractor and route
 * that resolves them shares one hyperlink list and one location stack; the other registrations
 * carry no such marker.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.Hyperlinks;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Charts;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Diagrams;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideContentLocation;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Hyperlinks
{
    internal static class HyperlinksRegistrar
    {
        public static void Register(Container container)
        {
            // This context is shared across extractors, because the duplicate checks in
            // HyperlinkExtractor only work if all of them see the same list.
            container.Register(c => new IllustrationHyperlinksContext()).AsSingleInstance();

            container.Register(c => new HyperlinkRoute(c.Resolve<HyperlinkExtractor>()));

            container.Register(c => new HyperlinkInsideTextBodyRoute(
                c.Resolve<HyperlinkExtractor>(),
                c.Resolve<EntityScopeContext>()));

            container.Register(c => new IllustrationHyperlinkProcessor(
                c.Resolve<IllustrationHyperlinkParagraphUnitService>()));

            container.Register(c => new HyperlinkExtractor(
                c.Resolve<IllustrationHyperlinksContext>(),
                c.Resolve<RelationshipsFileProcessor>(),
                c.Resolve<PptxTextConversionService>(),
                c.Resolve<IllustrationHyperlinkLocator>()));

            // The locator takes the drawing, slide, diagram and chart contexts because each of its
            // location states forwards to one of them.
            container.Register(c => new IllustrationHyperlinkLocator(
                c.Resolve<DrawingContext>(),
                c.Resolve<SlideContentLocator>(),
                c.Resolve<DiagramParserContext>(),
                c.Resolve<ChartsContext>())).AsSingleInstance();
        }
    }
}
