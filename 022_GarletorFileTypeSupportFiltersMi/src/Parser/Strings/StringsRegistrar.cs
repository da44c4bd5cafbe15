/*
 * Wires the shared-strings parsing pieces into the container: two shared contexts, the routes that
 * handle r, rPr and t entities, the string item container builder, and the formatting and special
 * character helpers. Each entry is a factory lambda, so a type's dependencies are resolved from
 * the container only when that type is itself resolved.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Formatting;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Formatting;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Strings.InlineFormatting;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Styles;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.QuickTags;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Strings
{
    internal static class StringsRegistrar
    {
        public static void Register(Core.Infrastructure.Container container)
        {
            // These are single instances, so every route that resolves StringItemContext shares
            // one current string item; this is how the start, properties and text routes build the
            // same runs.
            container.Register(c => new StringItemContext()).AsSingleInstance();
            container.Register(c => new SymbolFontContext()).AsSingleInstance();

            //String item
            container.Register(c => new StringItemRunPropertiesRoute(c.Resolve<EntityScopeContext>(), c.Resolve<StringItemContext>(), c.Resolve<RunPropertiesExtractor>()));
            // The configuration receives the container and resolves its routes only on the first
            // Routes() call. That list includes StringItemRunDispatchRoute, which in turn needs
            // this configuration, so resolving the routes in the constructor would loop.
            container.Register(c => new StringItemRunDispatchConfiguration(c));
            container.Register(c => new StringItemRunDispatchRoute(c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<StringItemRunDispatchConfiguration>()));
            container.Register(c => new StringItemTextRoute(c.Resolve<StringItemContext>(), c.Resolve<EntityScopeContext>(), c.Resolve<XlsxTextConversionService>()));
            container.Register(c => new StringItemRunStartRoute(c.Resolve<StringItemContext>()));

            container.Register(c => new TagPairContentDisplayFormatterService());
            // The builder gets the SymbolFontContext instance shared above, along with the tag
            // pair, colour and cell formatting services.
            container.Register(c => new StringItemContainerBuilder(
                c.Resolve<SymbolFontContext>(),
               c.Resolve<GarletorFrameworkService>(),
               c.Resolve<CfTagPairBuilder>(),
               c.Resolve<RunPropertiesTagPairMerger>(),
               c.Resolve<RunColorsTracker>(),
               c.Resolve<TextToAbstractMarkupDataConverter>(),
               c.Resolve<CellParagraphFormattingService>(),
               c.Resolve<CellFormattingService>()));

            //Text formatting
            container.Register(c => new TagPairContentDisplayFormatterService());
            container.Register(c => new RunPropertiesExtractor());
            // The merger is registered as a single instance, unlike the extractor and tracker
            // around it, so one merger is reused on every resolution.
            container.Register(c => new RunPropertiesTagPairMerger(c.Resolve<CfTagPairBuilder>())).AsSingleInstance();
            container.Register(c => new RunColorsTracker(c.Resolve<ExcelParserContext>(),
                c.Resolve<FontColorMapper>()));

            container.Register(c => new FormattingEntityEqualityComparer());

            container.Register(c => new StringsSpecialCharactersConvertor(
               c.Resolve<ICommonSettingsProvider>(),
               c.Resolve<GarletorFrameworkService>(),
                   c.Resolve<XlsxQuickTagBuilder>()));
        }
    }
}
