/*
 * Registers the header and footer parsing factories with the container. These are the route that
 * stores raw header and footer strings, the two visitors over marginal content, the header/footer
 * dispatch configuration and route, and the parsers. Each object's dependencies are resolved from
 * the container when it is built.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Marginals
{
    internal static class MarginalsRegistrar
    {
        public static void Register(Container container)
        {
            container.Register(c => new StoreMarginalsRoute(c.Resolve<Core.Context.EntityScopeContext>(), c.Resolve<Context.ExcelParserContext>()));
            container.Register(c => new IntermediateContentVisitor(c.Resolve<Core.Services.GarletorFrameworkService>(), c.Resolve<Core.Services.PlainCfTagPairBuilder>(), c.Resolve<Common.Text.TextToAbstractMarkupDataConverter>(), c.Resolve<Styles.FormattingMapper>(), c.Resolve<Strings.InlineFormatting.TagPairContentDisplayFormatterService>()));
            container.Register(c => new IntermediateContent.MarginalElementsVisitor());
            container.Register(c => new HeaderFooterDispatchConfiguration(c));
            container.Register(c => new HeaderFooterDispatchRoute(c.Resolve<Core.Context.DispatchContext>(), c.Resolve<Core.Services.ActiveDispatchRoutesService>(), c.Resolve<HeaderFooterDispatchConfiguration>()));
            container.Register(c => new MarginalContentParser());
            // MarginalParser is built on top of the registered MarginalContentParser.
            container.Register(c => new MarginalParser(c.Resolve<MarginalContentParser>()));
        }
    }
}
