/*
 * Registers the Excel filter's shared services in the dependency container. Each registration is a
 * factory lambda that takes its dependencies from the container passed in as c. Some registrations
 * feed others: the plain tag pair builder is an input to the richer one, and the text conversion
 * interface is routed to the concrete service. In the code shown here, only the entity scope
 * context is marked single-instance.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common.Caching;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Formatting;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.SharedStrings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Strings.InlineFormatting;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Styles;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Text;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common
{
    internal static class CommonRegistrar
    {
        public static void Register(Container container)
        {
            container.Register(c =>
                new CellRangeVisibilityChecker(c.Resolve<ExcelParserContext>()));

            // Resolving Func<Entity, string> yields a selector that returns an entity's local
            // name.
            container.Register(c =>
                new System.Func<Entity, string>(e => e.LocalName) );

            container.Register(c => new XlsxTextConversionService(c.Resolve<EntityConversionService>()));

                // The interface has no factory of its own. It resolves through the
                // XlsxTextConversionService registration, so both requests build the service the
                // same way.
                container.Register<ITextConversionService>(c => c.Resolve<XlsxTextConversionService>());

                container.Register(c => new TextToAbstractMarkupDataConverter(
                c.Resolve<SymbolFontContext>(),
                c.Resolve<StringsSpecialCharactersConvertor>(),
                c.Resolve<SymbolFontConverter>(),
                c.Resolve<FormattingMapper>()));

            container.Register(c =>
                new FileFinder(c.Resolve<IFileService>()));

            // This plain builder is registered separately because the CfTagPairBuilder factory
            // below resolves it as one of its dependencies.
            container.Register(c => new PlainCfTagPairBuilder(c.Resolve<GarletorFrameworkService>()));
            container.Register(c => new CssParsingService());
            // The spreadsheet routes read an element's start and end tags inside its own scope.
            container.Register<EntityScopeContext>(c => new ExcelEntityScopeContext()).AsSingleInstance();
            // Drawing text (DrawingML) holds no escaped hyphens, so its runs take the plain conversion.
            container.Register<ISpecialCharactersConvertor>(c => new SpecialCharactersConvertor(c.Resolve<ICommonSettingsProvider>(), c.Resolve<GarletorFrameworkService>()));

            container.Register(c => new CfTagPairBuilder(
                c.Resolve<TagPairContentDisplayFormatterService>(),
                c.Resolve<FormattingMapper>(),
                c.Resolve<PlainCfTagPairBuilder>()));

            // Shared-string paragraph items are cached by string key in an LfuCache constructed
            // with 10000. Consumers depend only on the ICache interface.
            container.Register<ICache<string, SharedStringParagraphItem>>(c => new LfuCache<string, SharedStringParagraphItem> (10000));
        }
    }
}
